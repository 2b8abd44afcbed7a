/*
 * Makes a world element fade in and out. Alpha climbs and falls between 0 and 1 at a fixed rate,
 * flips direction at each end, and the color is rebuilt as white with that alpha before the base
 * update.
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
    public class PulsingFX : PlatformerWorldElement
    {
        public float alpha = 0, alphadir = 1, alphaspeed;

        public PulsingFX(CalnoNorGame game, GameObj2D GameObj2D, Vector2 pos, Random rn, float setSpeed)
            : base(game, GameObj2D, pos)
        {
            // A speed of 0 means random: a rate in [0.02, 0.06) and a random starting alpha. Any
            // other speed starts from alpha 0.
            if (setSpeed == 0)
            {
                alphaspeed = ((float)rn.NextDouble() / 25) + 0.02f;
                alpha = (float)rn.NextDouble();
            }
            else { alphaspeed = setSpeed; alpha = 0; }
        }
		
		public override void Update()
		{
			alpha += alphadir * alphaspeed;
			if (alpha > 1) { alpha = 1; alphadir = -1; }
			if (alpha < 0) { alpha = 0; alphadir = 1; }
            color = new Color(1,1,1,alpha);
		
			base.Update();
		}
		public override void Draw(Vector2 cam)
		{
			base.Draw(cam);
		}
    }
}
