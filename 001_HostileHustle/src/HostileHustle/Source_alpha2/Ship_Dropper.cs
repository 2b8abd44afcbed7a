/*
 * Drives an enemy ship through two move sets chosen by index. Set 0 is an idle loop around a
 * 48-pixel square at 0.5 per step, and set 1 is the attack run. Update acts only when the ship is
 * back at startpos: in set 0 it counts down dropdelay and switches to set 1 once the count falls
 * below 1; after set 1 it returns to set 0 with a new delay.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;


// rockets that drop down on the ship, move past, then bounce back up

namespace HostileHustle
{
    public class Ship_Dropper : EnemyShip
    {
        int dropdelay;
        int currentmoveset;

        public Ship_Dropper(CalnoNorGame game, GameObj2D GameObj2D, Vector2 pos, int diff, Random rn)
            : base(game, GameObj2D, pos, diff, rn)
        {
            moveset = new List<List<Vector2>>();
            movetoset = new List<List<Vector2>>();
            moveset.Add(new List<Vector2>());       movetoset.Add(new List<Vector2>());
            // Each addMove speed pairs with the addMoveTo point added beside it. The square ends
            // at offset (0,0).
            addMove(0, 0.5f, 0.0f);                 addMoveTo(0, 48, 0);
            addMove(0, 0, 0.5f);                    addMoveTo(0, 48, 48);
            addMove(0, -0.5f, 0);                   addMoveTo(0, 0, 48);
            addMove(0, 0, -0.5f);                   addMoveTo(0, 0, 0);

            moveset.Add(new List<Vector2>());       movetoset.Add(new List<Vector2>());

            float[] mx = {  -1,-2,  0,8,    1302,-804,  -8,0  };
            float[] mxto = { -22, -44,   -22, 804,   1280,0, 0,0   };
            // The arrays are read in (x,y) pairs, so mx and mxto must have equal, even lengths.
            for (int i = 0; i < mx.Length; i += 2) { addMove(1, mx[i], mx[i+1]); addMoveTo(1, mxto[i], mxto[i+1]); }

            currentmoveset = 0;
            setMoveSet(0);
            setDropDelay();            
        }

		public sealed override void Update()
		{   
            if (pos == startpos)
            {
                if (currentmoveset == 0)
                {
                    dropdelay -= 1;
                    if (dropdelay < 1) { currentmoveset = 1; setMoveSet(1); }
                }
                else
                {
                    currentmoveset = 0; setMoveSet(0); setDropDelay();
                }
            }

			base.Update();
        }

        private void setDropDelay()
        {
            // Next(1,5) gives 1 to 4, so set 0 passes 1 to 4 startpos checks before a drop.
            dropdelay = rn.Next(1, 5);
        }

    }
}
