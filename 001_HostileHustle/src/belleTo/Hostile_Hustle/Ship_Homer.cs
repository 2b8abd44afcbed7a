using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex.XD_Game2D;
using BelvoMex;
using BelvoMex.XD_Drawable2D;

namespace HostileHustle
{
    // This enemy ship loops in place a random number of times, then swoops down following the player.
    // After the dive, it then returns back to it's starting position.
    public class Ship_Homer : EnemyShip
    {
        private int dropdelay; // the number of loops the enemy makes before it dips
        private int currentmoveset; // keeps track of enemy action
        private Vector2 originalstartpos;
        private float followVector;

        public Ship_Homer(CalnoNorGame game, GameObj2D GameObj2D, Vector2 pos, int diff, System.Random rn)
            : base(game, GameObj2D, pos, diff, rn)
        {
            addAnimationFrameSet(new Vector2(4f, 0f), new Vector2(4f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(12f, 0f), new Vector2(16f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(0f, 0f), new Vector2(8f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(8f, 0f), new Vector2(16f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(8f, 0f), new Vector2(12f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(0f, 0f), new Vector2(4f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(4f, 0f), new Vector2(8f, 0f), 1, 0);
            setAnimationFrameSet(1);

            moveset = new List<List<Vector2>>();
            movetoset = new List<List<Vector2>>();

            // Loop in place
            moveset.Add(new List<Vector2>());
            movetoset.Add(new List<Vector2>());
            addMove(0, 0.5f, 0f);
            addMoveTo(0, 48f, 0f);
            addMove(0, 0f, 0.5f);
            addMoveTo(0, 48f, 48f);
            addMove(0, -0.5f, 0f);
            addMoveTo(0, 0f, 48f);
            addMove(0, 0f, -0.5f);
            addMoveTo(0, 0f, 0f);

            // Dip and return
            moveset.Add(new List<Vector2>());
            movetoset.Add(new List<Vector2>());
            float[] ax = new float[] { -1f, -2f, 0f, 4f, 1302f, -804f, -8f, 0f };
            float[] bx = new float[] { -22f, -44f, -22f, 804f, 1280f, 0f, 0f, 0f };
            for (int i = 0; i < ax.Length; i += 2)
            {
                addMove(1, ax[i], ax[i + 1]);
                addMoveTo(1, bx[i], bx[i + 1]);
            }

            // Enemy action defaults
            currentmoveset = 0;
            setMoveSet(currentmoveset);
            setDropDelay();
        } // end of constructor

        // allows the enemy to follow the player after it dips
        public void Update(float playerposX)
        {
            // Return back to top
            if (pos == startpos + new Vector2(-22f, 804f))
            {
                pos -= (startpos - originalstartpos);
                startpos = originalstartpos;
            }
            if (pos == startpos)
            {
                if (currentmoveset == 0)
                {
                    dropdelay--;
                    if (dropdelay < 1) { currentmoveset = 1; originalstartpos = startpos; setMoveSet(1); }
                }
                else { currentmoveset = 0; setMoveSet(0); setDropDelay(); }
            }

            if (playerposX > pos.X)
            {
                if (followVector == -4f) setAnimationFrameSet(4);
                else if (followVector == 0f) setAnimationFrameSet(2);
                followVector = 4f;
            }
            else if (playerposX < pos.X)
            {
                if (followVector == 4f) setAnimationFrameSet(3);
                else if (followVector == 0f) setAnimationFrameSet(7);
                followVector = -4f;
            }
            else
            {
                if (followVector == -4f) setAnimationFrameSet(5);
                else if (followVector == 4f) setAnimationFrameSet(6);
                followVector = 0f;
            }
            if (moveSetNum == 1 && pos.Y > startpos.Y) { pos.X += followVector; startpos.X += followVector; }

            base.Update();
        }

        // picks a random number of loops for the enemy to make before it dips
        private void setDropDelay() { dropdelay = rn.Next(1, 5); }

    } // end of class Ship_Homer
} // end of namespace
