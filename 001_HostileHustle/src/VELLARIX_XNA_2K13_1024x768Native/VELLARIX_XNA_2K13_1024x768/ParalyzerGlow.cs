/*
 * World element that starts hidden and, while Enabled, ramps its alpha from 0 toward 1 over 150
 * updates. At the end of each ramp it flips Visible, so it alternates between a visible fade-in
 * and a hidden phase.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BelvoMex;
using BelvoMex.XD_Platformer2D;

namespace HostileHustle
{
    class ParalyzerGlow : PlatformerWorldElement
    {
        int delay;
        float delaycount;
        float alpha;
        public ParalyzerGlow(CalnoNorGame game, XD_Game2D.GameObj2D gameObj)
            : base(game, gameObj, Vector2.Zero)
        {
            delay = 150;
            delaycount = 0;
            Visible = false;
        }

        public sealed override void Update()
        {
            if (Enabled)
            {
                delaycount++;
                // delaycount is a float, so this is float division: a count of 75 out of 150 gives
                // alpha 0.5.
                alpha = delaycount / delay;
                color = new Color(1f,1f,1f,alpha);

                if (delaycount > delay)
                {
                    Visible = !Visible;
                    delaycount = 0f;
                }
            }

            base.Update();
        }


    }
}
