/*
 * Uses the same two-set scheme as the dropper: an idle 48-pixel square loop, then, after a random
 * 1 to 4 returns to startpos, a swoop path of 19 points. Its last point, (0,0), brings the ship
 * back to the start, where the loop resumes with a new delay.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;


namespace HostileHustle
{
    public class Ship_Swooper_L : EnemyShip
    {
        int dropdelay;
        int currentmoveset;

        public Ship_Swooper_L(CalnoNorGame game, GameObj2D GameObj2D, Vector2 pos, int diff, Random rn)
            : base(game, GameObj2D, pos, diff, rn)
        {
            moveset = new List<List<Vector2>>();
            movetoset = new List<List<Vector2>>();
            moveset.Add(new List<Vector2>());       movetoset.Add(new List<Vector2>());
            addMove(0, 0.5f, 0.0f);                 addMoveTo(0, 48, 0);
            addMove(0, 0, 0.5f);                    addMoveTo(0, 48, 48);
            addMove(0, -0.5f, 0);                   addMoveTo(0, 0, 48);
            addMove(0, 0, -0.5f);                   addMoveTo(0, 0, 0);

            moveset.Add(new List<Vector2>());       movetoset.Add(new List<Vector2>());

            float[] mx = {  -1,2,   -2,2,    -1,2,   0,2,   1,2,   2,2,    2,-1,   0,-2,   -2,-2,  -2,0,   -2,2,   0,2,   1,2,  2,2,   2,0,   2,-2,   0,-2,   -1,-2,  -2,-2  };
            // Targets are in units of 8 pixels: the first point, (-8,16), becomes (-64,128), and
            // the lowest points reach y = 96 * 8 = 768.
            float[] mxto = { -8,16,   -16,24,   -24,40,   -24,56,   -16,72,   -8,80,   8,72,    8,56,    0,48,    -8,48,   -16,56,  -16,64, -8,80,   8,96,   32,96,  48,80,  48,56,  40,40,  0,0  };

            // Only the targets are scaled by 8; the speeds in mx stay between -2 and 2.
            for (int i = 0; i < mx.Length; i += 2) { addMove(1, mx[i], mx[i + 1]); addMoveTo(1, mxto[i] * 8, mxto[i + 1] * 8); }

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
                    // A value below 1 means the countdown has run out and the swoop begins.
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
            dropdelay = rn.Next(1, 5);
        }

    }
}
