/*
 * FallBall is a moving platformer element that falls under the settings initFallBall gives it.
 * From its second Update on, it jumps back to wherever its first Update found it once it falls too
 * far.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Particles2D;
using BelvoMex.XD_Platformer2D;
using BelvoMex;
using BelvoMex.Menu;

namespace HostileHustle
{
    /// <summary>
    /// creates a falling projectile
    /// </summary>
    class FallBall : PlatformerMovingElement
    {
        private Vector2 startPos;

        public FallBall(CalnoNorGame game, GameObj2D gameObj, int moveX)
            : base(game, gameObj, Vector2.Zero)
        {
            initFallBall(gameObj, Vector2.Zero, moveX);
        }
        public FallBall(CalnoNorGame game, GameObj2D gameObj, Vector2 pos, int moveX)
            : base(game, gameObj, pos)
        {
            initFallBall(gameObj, pos, moveX);
        }

        /// <summary>
        /// Both constructors route here, so every FallBall starts with a drop speed of 1, gravity
        /// 0.5, a terminal speed of 16 and bounce 4.
        /// </summary>
        public void initFallBall(GameObj2D gameObj, Vector2 pos, int moveX)
        {

            this.MoveX = moveX;
            bounce = 4;
            oldpos = pos;
            initialDropSpeed = 1;
            dropSpeed = 1;
            gravity = 0.5f;
            terminalDropSpeed = 16;
            jumpStrength = 14;

        }

        public sealed override void Update()
        {
            // The first call only records the position. A position of exactly (0, 0) reads as
            // unrecorded, so it is captured again on the next call.
            if(startPos == Vector2.Zero)
            {
                startPos = pos;
            }
            else if(pos.Y > startPos.Y + 1400 || pos.Y > -50)
            {
                // The reset happens once Y passes 1400 beyond the start or exceeds -50, whichever
                // comes first. Starting at Y = -2000, that happens past -600.
                dropSpeed = 1;
                pos = startPos;
            }
            base.Update();
        }
    }
}
