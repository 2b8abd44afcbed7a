/*
 * Declares the enumerations for menu layout, scrolling, spacing and animation slots; the alias
 * members reuse existing values, so alternate names parse to the same settings.
 */
namespace BelvoMex.Menu
{
    public enum MenuAnimationSet
    {
        /// <summary>
        /// Values start at 1, so a default of 0 matches no named slot.
        /// </summary>
        spawn = 1,
        gainfocus = 2,
        losefocus = 3,
        selected = 4,
        notselected = 5,
        // other spellings of slots 2..5
        activated = gainfocus, deselected = losefocus, chosen = selected, deactivated = notselected,
        RIGHT = gainfocus, RETURNING_FROM_DIFFERENT_MENU = losefocus, RETURNING_FROM_SUBSCREEN = selected, ENTERING_SUBSCREEN = notselected,
        PopUpNoirFromBottom = gainfocus, MoveNoirToLeft = losefocus, MoveNoirToBottom = selected, MoveNoirToToRightBottom = notselected
    }

    public enum MenuOriginX
    {
        left,
        center,
        right,
        LEFT = left
    }

    public enum MenuOriginY
    {
        top,
        center,
        bottom
    }

    public enum MenuPosition
    {
        absolute,
        relative
    }

    public enum MenuScrollType
    {
        none,
        selectedInCenter,
        screenBoundary,
        /// <summary>
        /// VERT is another name for screenBoundary, value 2.
        /// </summary>
        VERT = screenBoundary
    }

    public enum MenuSpacing
    {
        absolute,
        staticSpaced,
        dynamicSpaced,
        /// <summary>
        /// absoluteSpaced equals absolute, value 0.
        /// </summary>
        absoluteSpaced = absolute
    }
}
