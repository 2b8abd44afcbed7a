/*
 * While enabled, this platform toggles its visibility every 101 updates and sets its collision
 * type to match: Soft while shown, SoftNoDamage while hidden. The optional start delay moves where
 * in that cycle the platform begins.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.Menu;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Particles2D;

namespace HostileHustle
{
    class VanishingPlatform : PlatformerWorldElement
    {
        private int delay;
        private int delaycount;

        public VanishingPlatform(CalnoNorGame game, GameObj2D gameObj)
            : base(game, gameObj, Vector2.Zero)
        {
            delay = 100;
            delaycount = 0;
        }

        public VanishingPlatform(CalnoNorGame game, GameObj2D gameObj, int startdelay)
            : base(game, gameObj, Vector2.Zero)
        {
            delay = 100;
            // A startdelay of 50 makes the first toggle come after 51 updates instead of 101.
            // After that, the cycle is 101 updates as usual.
            delaycount = startdelay;
        }

        public override sealed void Update()
        {
            // ***************************************************
            // Perform the platform disabling effect
            // ***************************************************
            if (Enabled)
            {
                delaycount++;

                if (delaycount > delay)
                {
                    Visible = !Visible;

                    delaycount = 0;

                    // Collision type is reset from the new visibility at every toggle, so the two
                    // stay in step from the first toggle on.
                    if (Visible)
                    {
                        collisionType = CollisionType2D.Soft;
                    }
                    else
                    {
                        collisionType = CollisionType2D.SoftNoDamage;
                    }
                }
            }



            base.Update();
        }
    }
}
