/*
 * While enabled, this world element flips its own visibility every 151 updates. At each flip it
 * sets the alpha of its first slave, a PulsingFX, back to 0. base.Update runs whether or not the
 * element is enabled.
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
    class Paralyzer : PlatformerWorldElement
    {
        private int delay;
        private int delaycount;

        public Paralyzer(CalnoNorGame game, GameObj2D gameObj)
            : base(game, gameObj, Vector2.Zero)
        {
            delay = 150;
            delaycount = 0;
        }

        public override sealed void Update()
        {
            // ***************************************************
            // Toggle visibility and reset the pulse effect
            // ***************************************************
            if (Enabled)
            {
                delaycount++;

                // The count has to exceed 150, so a flip comes on the 151st update after the
                // previous one, and then the count restarts at 0.
                if (delaycount > delay)
                {
                    // slave[0] has to be a PulsingFX already, or this cast throws.
                    PulsingFX temp = (PulsingFX)slave[0];
                    temp.alpha = 0;
                    Visible = !Visible;

                    delaycount = 0;
                }
            }

            base.Update();
        }
    }
}
