/*
 * Declares the game's enumerations for camera, control, collision, movement, trigger and text
 * alignment; several add names that share one value so different spellings resolve alike.
 */
namespace BelvoMex
{
    public enum CamType
    {
        fps,
        follow,
        leftside,
        rightside,
        backside,
        backlook,
        topdown,
        mousecam,
        smart
    }

    public enum CollisionAffects
    {
        playerOnly,
        nonPlayerOnly,
        playerAndNonPlayer,
        /// <summary>
        /// NONE shares value 2 with playerAndNonPlayer, so it selects both kinds rather than
        /// neither.
        /// </summary>
        NONE = playerAndNonPlayer
    }

    public enum CollisionType2D
    {
        none,
        square,
        // other spellings used by the levels: pass-through objects are none, solid ones square
        NONE = none, None = none, ignore = none, noCollision = none, temporarily_disabled = none,
        /// <summary>
        /// Every alias equals 0 or 1, so Enum.Parse of any spelling gives none or square, while
        /// ToString on these values may return any of the shared names.
        /// </summary>
        ButtonTakesSpace = none, SoftNoDamage = none, noCollisionButNoTouch = none, triggerOnce = none,
        NotOnCollision = none, Solid = square, Soft = square
    }

    public enum ControlType
    {
        fps,
        fourway,
        eightway,
        eightstrafe,
        leftside,
        rightside,
        leftfly,
        rightfly,
        keyturn,
        maze,
        grid,
        gridstrafe,
        mousecam,
        smart,
        custom
    }

    public enum Direction
    {
        north,
        east,
        south,
        west
    }

    public enum MoveType
    {
        reverse,
        noreverse,
        once,
        vanish
    }

    public enum ReactType
    {
        none,
        vanish,
        notsolid,
        movecam
    }

    public enum RampDir
    {
        /// <summary>
        /// Here none takes 0, so north is 1, not 0 as in Direction, and casting between the two
        /// shifts by one.
        /// </summary>
        none,
        north,
        east,
        south,
        west
    }

    public enum FromDirection
    {
        south,
        west,
        north,
        east
    }

    public enum TextJustify
    {
        left,
        right,
        center,
        Center = center, CENTER = center
    }

    public enum TriggerType
    {
        spawn,
        move,
        rotate,
        transport,
        bouncepad,
        goal
    }
}
