/*
 * Tests rectangular overlap between one shape and another element's list of collision shapes, each
 * stored as an offset from its element's position. Collided first uses the other element's entry 0
 * as a coarse box. If that list has more entries, it also requires a hit on one of the rest
 * through the overridable Check.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using BelvoMex.XD_Game2D;

namespace BelvoMex
{
    public class CollisionHandler2D
    {
        public Vector2 topLeft;
        public Vector2 bottomRight;
        public Vector2 size;
        public Vector2 halfSize;
        public Vector2 center;
        public float radius;

        public CollisionHandler2D()
        {
            topLeft = Vector2.Zero;
            bottomRight = Vector2.Zero;
            size = Vector2.Zero;
            halfSize = Vector2.Zero;
            center = Vector2.Zero;
            radius = 0;
        }
        
        public CollisionHandler2D(Vector2 topLeft, Vector2 size)
        {
            Set(topLeft, size);
        }

        public CollisionHandler2D(Vector2 center, float radius)
        {
            Set(center, radius);
         }


        public void Set(Vector2 topLeft, Vector2 size)
        {
            this.topLeft = topLeft;
            this.bottomRight = topLeft + size;
            this.size = size;
            // halfSize is set to topLeft plus half the size, which is the same point stored as
            // center.
            this.halfSize = topLeft + new Vector2(size.X * 0.5f, size.Y * 0.5f);
            center = halfSize;
            radius = 0;
        }

        /// <summary>
        /// Stores the circle as its bounding square: center (10, 10) with radius 5 gives topLeft
        /// (5, 5) and size (10, 10). The radius is kept, but the base Check tests only boxes.
        /// </summary>
        public void Set(Vector2 center, float radius)
        {
            this.center = center;
            this.halfSize = new Vector2(radius, radius);
            this.topLeft = new Vector2(center.X - radius, center.Y - radius);
            this.bottomRight = new Vector2(center.X + radius, center.Y + radius);
            this.size = new Vector2(radius * 2.0f, radius * 2.0f);
            this.radius = radius;
        }
        public bool Collided(Vector2 pos, GameElement2D el)
        {
            return (Collided(pos, el.pos, el));
        }

        public bool Collided(Vector2 pos, Vector2 otherPos, GameElement2D otherEl)
        {
            bool collided = false;

            // With a single entry, the coarse box is the whole test. Entries from index 1 on are
            // checked only after it hits, and setting i to Count ends the loop at the first hit.
            if (CheckBox(pos, otherPos, otherEl, 0))
            {
                if (otherEl.gameObj2D.collisionHandler.Count < 2)
                    collided = true;
                else
                {
                    for (int i = 1; i < otherEl.gameObj2D.collisionHandler.Count; i++)
                    {
                        if (Check(pos, otherPos, otherEl, i))
                        {
                            collided = true;
                            i = otherEl.gameObj2D.collisionHandler.Count;
                        }
                    }
                }
            }
            return (collided);
        }
        protected bool CheckBox(Vector2 pos, Vector2 otherPos, GameElement2D otherEl, int index)
        {
            Vector2 otherTopLeft = otherPos + otherEl.gameObj2D.collisionHandler[index].topLeft;
            Vector2 otherBottomRight = otherPos + otherEl.gameObj2D.collisionHandler[index].bottomRight;

            // The comparisons are strict, so boxes that only touch along an edge do not collide.
            return (pos.X + bottomRight.X > otherTopLeft.X && pos.X + topLeft.X < otherBottomRight.X && pos.Y + bottomRight.Y > otherTopLeft.Y && pos.Y + topLeft.Y < otherBottomRight.Y);
        }

        protected virtual bool Check(Vector2 pos, Vector2 otherPos, GameElement2D otherEl, int index)
        {
            return (CheckBox(pos, otherPos, otherEl, index));
        }
    }
}
