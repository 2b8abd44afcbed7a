/*
 * Moves a 2D element on a top-down plane and resolves collisions by reverting part or all of the
 * frame's step. The collision pass uses moveSpeed only for its direction and relies on oldpos
 * holding last frame's position.
 */
using System;
using Microsoft.Xna.Framework;
using BelvoMex.XD_Game2D;

namespace BelvoMex.XD_TopDown2D
{
    public class TopDownMovingElement: GameElement2D
    {
        public Vector2 moveSpeed;
        public Vector2 moveTargetSpeed;
        public float moveTopSpeed;
        public float moveAcceleration;
        public Vector2 oldpos;

        public TopDownMovingElement(CalnoNorGame game, GameObj2D gameObj2D)
            : base(game, gameObj2D)
        {
            this.moveSpeed = new Vector2(0,0);
            this.moveTargetSpeed = new Vector2(0, 0);
            this.moveTopSpeed = 5;
            this.moveAcceleration = 0.5f;
            this.pos = new Vector2(0, 0);
            this.oldpos = this.pos;
        }

        /// <summary>
        /// Returns the index of the first element touched, solid or not, or -1. For solid hits it
        /// keeps the dominant axis of moveSpeed. If reverting only the other axis clears the
        /// obstacle, just that axis reverts, sliding along it; otherwise the element stops at
        /// oldpos.
        /// </summary>
        public virtual int rockThePhysics(GameElement2D[] el, int els)
        {
            int ret = -1;
            for (int i = 0; i < els; i++)
            {
                if (this.Collided(el[i]))
                {
                    if (ret == -1) ret = i;
                    if (el[i].collisionType != CollisionType2D.none)
                    {
                        if (Math.Abs(this.moveSpeed.X) >= Math.Abs(this.moveSpeed.Y) &&
                            !el[i].Collided(new Vector2(this.pos.X, this.oldpos.Y), this))
                        {
                            this.pos.Y = oldpos.Y;
                        }
                        else if (Math.Abs(this.moveSpeed.X) <= Math.Abs(this.moveSpeed.Y) &&
                            !el[i].Collided(new Vector2(oldpos.X, this.pos.Y), this))
                        {
                            this.pos.X = this.oldpos.X;
                        }
                        else
                        {
                            this.moveSpeed = Vector2.Zero;
                            this.pos = this.oldpos;
                        }
                    }
                }
            }
            // Saving pos here makes it the fallback for the next call, so run this once per frame
            // after moving.
            this.oldpos = this.pos;
            return ret;
        }
    }
}
