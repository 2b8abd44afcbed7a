/*
 * Draws a pulsing sprite with two sparkles layered on top. The base PulsingFX is given speed 0, so
 * it picks its own random pulse. Each sparkle has its own alpha that climbs to 1 and falls back to
 * 0 at a random fixed rate, and whenever a sparkle's alpha bottoms out it jumps to a new random
 * spot near the element. Draw renders the base first and then both sparkles from SparkleObj's
 * first texture, only while Visible.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Particles2D;
using BelvoMex.XD_Platformer2D;


namespace HostileHustle
{
    public class DiamondFX : PulsingFX
    {
        float salphaspeed, salphaspeed2, salpha, salphaspeed_abs;
        Vector2 spos, spos2;
        Vector2 soffset, soffset2;
        float salpha2, salphaspeed2_abs;
        Color scolor, scolor2;

        GameObj2D SparkleObj;

        public DiamondFX(CalnoNorGame game, GameObj2D GameObj2D, GameObj2D SparkleObj, Vector2 pos, Random rn)
            : base(game, GameObj2D, pos, rn, 0)
        {
            this.SparkleObj = SparkleObj;
            salpha = (float)rn.NextDouble();
            // The rate lies in [0.1, 0.2): NextDouble is below 1, divided by 10, plus 0.1. At
            // 0.15, a full climb from 0 to 1 takes about 7 updates.
            salphaspeed_abs = (float)rn.NextDouble() / 10 + 0.1f; salphaspeed = salphaspeed_abs;
            soffset = new Vector2(40, 40);
            // rn.Next(24) gives 0 to 23 and rn.Next(16) gives 0 to 15, so with the (40,40) offset
            // the sparkle sits between (40,40) and (63,55) from pos.
            spos = new Vector2(rn.Next(24), rn.Next(16)) + soffset;

            salpha2 = (float)rn.NextDouble();
            salphaspeed2_abs = (float)rn.NextDouble() / 10 + 0.1f; salphaspeed2 = salphaspeed2_abs;
            soffset2 = new Vector2(44, 40);
            spos2 = new Vector2(rn.Next(24), rn.Next(16)) + soffset;
        }

        public sealed override void Update()
        {
            salpha += salphaspeed; if (salpha > 1) { salpha = 1; salphaspeed = -salphaspeed_abs; scolor = new Color(1, 1, 1, salpha); }
            // The sparkle is moved only at this point, when its alpha has just been clamped to 0.
            if (salpha < 0) { salpha = 0; salphaspeed = salphaspeed_abs; spos = new Vector2(rn.Next(24), rn.Next(16)) + soffset; scolor = new Color(1, 1, 1, salpha); }

            salpha2 += salphaspeed2; if (salpha2 > 1) { salpha2 = 1; salphaspeed2 = -salphaspeed2_abs; scolor2 = new Color(1, 1, 1, salpha); }
            if (salpha2 < 0) { salpha2 = 0; salphaspeed2 = salphaspeed2_abs; spos2 = new Vector2(rn.Next(24), rn.Next(16)) + soffset2; scolor2 = new Color(1, 1, 1, salpha); }

            
            base.Update();
        }
        public sealed override void Draw(Vector2 cam)
        {
            base.Draw(cam);
            if (Visible)
            {
                calnoNor.spriteBatch.Draw(SparkleObj.tex[0], calnoNor.screenRectangle(pos - cam + spos, SparkleObj.tex[0]), null, scolor);
                calnoNor.spriteBatch.Draw(SparkleObj.tex[0], calnoNor.screenRectangle(pos - cam + spos2, SparkleObj.tex[0]), null, scolor2);
            }
        }
    }
}
