/*
 * Platformer entities built on GameElement2D. PlatformerWorldElement is a static element that is
 * shown on creation and whose RockTheGravity returns 0. PlatformerMovingElement falls under
 * gravity, moves by MoveX, wraps horizontally and, in RockTheGravity, settles collisions against
 * an array of elements using the position from before its last Update. PlatformerPlayer turns a
 * GpadState into walking, jumping, animation sets and a collision box that depends on facing. The
 * expected order each frame is the player's Update(GpadState), then the movement in
 * PlatformerMovingElement.Update, then RockTheGravity to push the element back out of anything it
 * moved into.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

using BelvoMex.XD_Game2D;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Storage;

namespace BelvoMex.XD_Platformer2D
{
    public class PlatformerWorldElement : GameElement2D
    {
        public int armadaNumTrigger;
        public int shipsLeftTrigger;
        /// <summary>
        /// Added to the X position of a moving element each time it lands on this element.
        /// </summary>
        public int conveyor;

        public PlatformerWorldElement(CalnoNorGame game, GameObj2D gameObj)
            : base(game, gameObj)
        {
            Show();
        }

        public PlatformerWorldElement(CalnoNorGame game, GameObj2D gameObj, Vector2 pos)
            : base(game, gameObj, pos)
        {
            Show();
        }

        /// <summary>
        /// Returns -1 if nothing colliding is saved to the stack. Otherwise it returns
        /// the element colliding (-1+)
        /// </summary>
        /// <returns></returns>
        public virtual int RockTheGravity(PlatformerWorldElement[] el, int els)
        {
            // Static elements report no collision index.
            return 0;
        }

        public override void Update()
        {
            base.Update();
        }
    }

    public class PlatformerMovingElement : PlatformerWorldElement
    {
        /// <summary>
        /// MoveX is added to X on every Update. faceX is 1 or -1 and picks between paired animation
        /// sets. bounce, when positive, is the upward speed given back on a hard landing.
        /// </summary>
        public float MoveX;
        public float faceX;
        public float bounce;

        /// <summary>
        /// Position before the latest Update move; RockTheGravity compares it with pos to tell
        /// which axis caused a collision.
        /// </summary>
        public Vector2 oldpos;

        public float initialDropSpeed;
        public float dropSpeed;
        public float gravity;
        public float terminalDropSpeed;
        public float jumpStrength;

        public bool landed;
        public bool hitCeiling;

        /// <summary>
        /// Defaults: the fall starts at 1 per update and grows by 0.5 up to 16; a jump sets the
        /// speed to -14.
        /// </summary>
        public PlatformerMovingElement(CalnoNorGame game, GameObj2D gameObj, Vector2 pos) : base(game, gameObj, pos)
        {
            oldpos = pos;
            initialDropSpeed = 1;
            dropSpeed = 1;
            gravity = 0.5f;
            terminalDropSpeed = 16;
            jumpStrength = 14;
        }

        public PlatformerMovingElement(CalnoNorGame game, GameObj2D gameObj, Vector2 pos, System.Random rn)
            : base(game, gameObj, pos)
        {
            oldpos = pos;
            initialDropSpeed = 1;
            dropSpeed = 1;
            gravity = 0.5f;
            terminalDropSpeed = 16;
            jumpStrength = 14;
        }

        /// <summary>
        /// Only acts while falling (dropSpeed &gt; 0), so an element moving up passes through
        /// solids. For each overlap it tests the new X at the old Y: if that is clear, the vertical
        /// move caused the hit, so it lands on top. If instead the old X at the new Y is clear, it
        /// is pushed out sideways. If both are blocked, it lands only if it was above the top
        /// before.
        /// </summary>
        public override int RockTheGravity(PlatformerWorldElement[] el, int els)
        {
            hitCeiling = false;
            int retval = -1;

            if (Enabled)
            {
                // First, push present object into the stack if it is hitting a 'no dropsies' object
                for (int i = 0; i < els; i++)
                {
                    PlatformerWorldElement eli = el[i];
                    if (eli.Enabled && eli != this && !eli.destroying)
                    {
                        if (eli.Collided(this))
                        {
                            // retval keeps updating while it is -1 or 0 and then stays fixed: hits
                            // at indexes 0, 2 and 5 return 2, a hit only at 0 returns 0, and no
                            // hit returns -1.
                            if (eli.colResult != 0 && retval < 1) retval = i;
                            if (eli.collisionType != CollisionType2D.none)
                            {
                                // Elements marked nonPlayerOnly are resolved only against
                                // PlatformerPlayer instances; all other collision settings apply
                                // to every moving element.
                                if ((eli.collisionAffects != CollisionAffects.nonPlayerOnly) || (this is PlatformerPlayer))
                                {
                                    if (dropSpeed > 0)
                                    {
                                        if (!eli.Collided(new Vector2(pos.X, oldpos.Y), this))
                                        {
                                            // Landing needs the old bottom edge to be above the
                                            // solid's top plus 5. With the top at 400 and height
                                            // 32, an old Y of 370 (bottom 402) lands and is set to
                                            // Y 368.
                                            if (oldpos.Y + gameObj2D.size.Y < eli.pos.Y + 5)
                                            {
                                                pos.Y = eli.pos.Y - gameObj2D.size.Y;
                                                // Example with bounce 4: landing at dropSpeed 8
                                                // (more than 5) sends it up at -4; a later landing
                                                // at 4 or less settles.
                                                if (bounce > 0 && dropSpeed > bounce + 1)
                                                {
                                                    dropSpeed = -bounce;
                                                }
                                                else
                                                {
                                                    landed = true;
                                                    stopDropping();
                                                    // The conveyor shift is applied on every update the
                                                    // element rests on this solid, since each resting
                                                    // frame collides again.
                                                    pos.X += eli.conveyor;
                                                }
                                            }
                                        }
                                        else if (!eli.Collided(new Vector2(oldpos.X, pos.Y), this))
                                        {
                                            // Pushes it to the solid's left or right side
                                            // depending on which way it moved from oldpos.
                                            if (pos.X > oldpos.X)
                                            {
                                                pos.X = eli.pos.X - gameObj2D.size.X;
                                            }
                                            else
                                            {
                                                pos.X = eli.pos.X + eli.gameObj2D.size.X;
                                            }

                                        }
                                        else if (oldpos.Y + gameObj2D.size.Y < eli.pos.Y + 5)
                                        {
                                            pos.Y = eli.pos.Y - gameObj2D.size.Y;
                                            landed = true;
                                            stopDropping();
                                            pos.X += eli.conveyor;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Resets to initialDropSpeed rather than zero, so a resting element still sinks by 1 on
        /// each update, collides again and keeps being set to landed.
        /// </summary>
        public void stopDropping()
        {
            dropSpeed = initialDropSpeed;
        }

        public override void Update()
        {
            if (Enabled)
            {
                // oldpos must be saved before moving, or RockTheGravity cannot tell which axis
                // caused a collision.
                oldpos = pos;
                pos.Y += dropSpeed;
                pos.X += MoveX;
                //lacrosse ball effect
                dropSpeed += gravity;

                // The speed is applied before gravity is added, so a fall moves 1, 1.5, 2 ... per
                // update and never more than 16.
                if (dropSpeed > terminalDropSpeed) dropSpeed = terminalDropSpeed;

                // Wrap around screen
                if (pos.X < 0) pos.X = 1280 - gameObj2D.size.X;
                else if (pos.X > 1280 - gameObj2D.size.X) pos.X = 0;
 
                // The base Update runs only while Enabled, the same as the movement above.
                base.Update();
            }
        }
    }

    public class PlatformerPlayer : PlatformerMovingElement
    {
        private int walkSpeed;
        /// <summary>
        /// Needs A to be seen up between jumps, so holding A gives only one jump; it starts false,
        /// so A must be seen up once before the first jump.
        /// </summary>
        public bool jumpButtonReleased;

        public PlatformerPlayer(
            CalnoNorGame game,
            GameObj2D GameObj2D,
            Vector2 pos,
            int walkSpeed)
            : base(game, GameObj2D, pos)
        {
            this.walkSpeed = walkSpeed;
            MoveX = 0;
            faceX = 1;
        }

        /// <summary>
        /// Overload that reads input first and then calls the movement Update; use it in place of
        /// the parameterless Update, which skips input.
        /// </summary>
        public void Update(GpadState gps)
        {
            if (landed)
            {

                if (gps.A == ButtonState.Pressed)
                {
                    if (jumpButtonReleased)
                    {
                        // With jumpStrength 14 and gravity 0.5, the element rises for 28 updates,
                        // 203 units in total, before dropSpeed reaches zero.
                        dropSpeed = -jumpStrength;
                        jumpButtonReleased = false;
                        setAnimationFrameSet(faceX == 1 ? 6 : 5);
                        landed = false;
                    }
                }
                else
                {
                    jumpButtonReleased = true;
                }

            }
            else
            {
                if (gps.A != ButtonState.Pressed)
                {
                    jumpButtonReleased = true;
                }

                // Switches the airborne animation when dropSpeed is above 2 or between -2 and 1:
                // from the jump sets 5 and 6 to 9 or 10, and from anything outside 7 to 10 to 7 or
                // 8.
                if (dropSpeed > 2 || (dropSpeed > -2 && dropSpeed < 1))
                {
                    if (currentAnimationFrameSet == 5 || currentAnimationFrameSet == 6)
                    {
                        setAnimationFrameSet(faceX == 1 ? 10 : 9);
                    }
                    else if (!(currentAnimationFrameSet >= 7 && currentAnimationFrameSet <= 10))
                    {
                        setAnimationFrameSet(faceX == 1 ? 8 : 7);
                    }
                }
            }

            // The stick threshold here is 0.2, separate from Gpad's menu deadzone; right is tested
            // first, so it wins if both directions read as pressed.
            if (gps.ThumbStickLeft.X > 0.2f || gps.DPadRight == ButtonState.Pressed)
            {
                MoveX = walkSpeed;
                faceX = 1;
                if (landed)
                {
                    setAnimationFrameSet(2);
                }
                else
                {
                    if (currentAnimationFrameSet == 5)
                    {
                        // Turning in mid-air assigns the matching set directly and moves
                        // animFrame.X by 5, rather than calling setAnimationFrameSet; even sets go
                        // with faceX 1 and odd sets with faceX -1.
                        this.currentAnimationFrameSet = 6;
                        this.animFrame = new Vector2(this.animFrame.X - 5, this.animFrame.Y);
                    }
                    else if (currentAnimationFrameSet == 7)
                    {
                        this.currentAnimationFrameSet = 8;
                        this.animFrame = new Vector2(this.animFrame.X - 5, this.animFrame.Y);
                    }
                    else if (currentAnimationFrameSet == 9)
                    {
                        this.currentAnimationFrameSet = 10;
                        this.animFrame = new Vector2(this.animFrame.X - 5, this.animFrame.Y);
                    }
                }
            }
            else if (gps.ThumbStickLeft.X < -0.2f || gps.DPadLeft == ButtonState.Pressed)
            {
                MoveX = -walkSpeed;
                faceX = -1;
                if (landed)
                {
                    setAnimationFrameSet(1);
                }
                else
                {
                    if (currentAnimationFrameSet == 6)
                    {
                        this.currentAnimationFrameSet = 5;
                        this.animFrame = new Vector2(this.animFrame.X + 5, this.animFrame.Y);
                    }
                    else if (currentAnimationFrameSet == 8)
                    {
                        this.currentAnimationFrameSet = 7;
                        this.animFrame = new Vector2(this.animFrame.X + 5, this.animFrame.Y);
                    }
                    else if (currentAnimationFrameSet == 10)
                    {
                        this.currentAnimationFrameSet = 9;
                        this.animFrame = new Vector2(this.animFrame.X + 5, this.animFrame.Y);
                    }
                }
            }
            else
            {
                // With no horizontal input, movement stops but faceX keeps its last value, which
                // picks the standing set 4 or 3.
                MoveX = 0;
                if (landed)
                {
                    setAnimationFrameSet(faceX == 1 ? 4 : 3);
                }
            }
            // The collision box's X span moves with facing: 36 to 68 when faceX is 1, and 12 to 44
            // otherwise, both 32 wide. It assumes collisionHandler has an entry at index 0.
            gameObj2D.collisionHandler[0].topLeft.X = faceX == 1 ? 36 : 12;
            gameObj2D.collisionHandler[0].bottomRight.X = faceX == 1 ? 68 : 44;
             
            base.Update();
        }
    }
}
