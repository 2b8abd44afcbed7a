/*
 * Enemy ship that loops a small square (move set 0) a random 1 to 4 times, then dives along a wide
 * diagonal zig-zag (move set 1), comes back to its start and repeats. Update switches between the
 * sets when the ship is exactly at its start position. It then lets the base class advance the
 * ship, and picks an animation frame set by comparing the horizontal direction before and after
 * that step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BelvoMex;

namespace HostileHustle
{
    public class Ship_ZigZag : EnemyShip
    {
        /// <summary>
        /// dropdelay counts the square loops left before the dive; currentmoveset records which set
        /// was last passed to setMoveSet.
        /// </summary>
        int dropdelay, currentmoveset;
        /// <summary>
        /// The move vector from before base.Update, used to detect a change of horizontal
        /// direction.
        /// </summary>
        Vector2 oldmove;

        public Ship_ZigZag(CalnoNorGame game, XD_Game2D.GameObj2D GameObj2D, Vector2 pos, int diff, Random rn) : base(game, GameObj2D, pos, diff, rn)
        {
            oldmove = Vector2.Zero;

            // Seven frame sets are added; the constructor and Update refer to them by the numbers
            // 1 to 7.
            addAnimationFrameSet(new Vector2(4f * 1f, 0f), new Vector2(4f * 1f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(4f * 3f, 0f), new Vector2(4f * 4f, 0f), 1, 0);


            addAnimationFrameSet(new Vector2(4f * 0f, 0f), new Vector2(4f * 2f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(4f * 2f, 0f), new Vector2(4f * 4f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(4f * 2f, 0f), new Vector2(4f * 3f, 0f), 1, 0);

            addAnimationFrameSet(new Vector2(4f * 0f, 0f), new Vector2(4f * 1f, 0f), 1, 0);
            addAnimationFrameSet(new Vector2(4f * 1f, 0f), new Vector2(4f * 2f, 0f), 1, 0);

            setAnimationFrameSet(1);
            
            moveset = new List<List<Vector2>>();
            movetoset = new List<List<Vector2>>();

            moveset.Add(new List<Vector2>());
            movetoset.Add(new List<Vector2>());

            // Set 0 pairs each speed with a target: half a unit per step around a square with
            // 48-unit sides, ending at (0, 0).
            addMove(0, .5f, 0);
            addMoveTo(0, (float)48, 0f);
            addMove(0, 0, .5f);
            addMoveTo(0, (float)48, (float)48);
            addMove(0, -.5f, 0);
            addMoveTo(0, (float)00, (float)48);
            addMove(0, 0, -.5f);
            addMoveTo(0, (float)00, (float)00);

            
            moveset.Add(new List<Vector2>());
            movetoset.Add(new List<Vector2>());

            // Set 1 alternates X between +1 and -1 while Y rises by 1, with targets at X 128,
            // -128, 128, 0 and Y 128, 384, 640, 768.
            addMove(1, 1, 1);
            addMoveTo(1, (float)128, (float)128);
            addMove(1, -1, 1);
            addMoveTo(1, (float)-128, (float)384);
            addMove(1, 1, 1);
            addMoveTo(1, (float)+128, (float)640);
            addMove(1, -1, 1);
            addMoveTo(1, (float)0, (float)768);
            // A single Y move of -1168 (128 + 128 + 512 + 400) aims at 768 - 1168 = -400, and the
            // last pair then descends by 1 per step back to (0, 0).
            addMove(1, 0, -1*(128+128+512+400));
            addMoveTo(1, (float)0, (float)(-128-128-512-400 + 768));
            addMove(1, 0, 1);
            addMoveTo(1, (float)0, (float)0);


            currentmoveset = 0;
            setMoveSet(0);

            setDropDelay();
        }

        public sealed override void Update()
        {

            // Exact comparison, so the switch happens only on an update where pos equals startpos.
            if (pos == startpos)
            {//we're back to the top!
               if(currentmoveset == 0){//if we're on the zig zag, drop and switch to slantly and vice vera
                   // With dropdelay 2, the first return to the start leaves 1 and the second
                   // leaves 0, which starts the dive.
                   dropdelay--;
                   if (dropdelay < 1)
                   {
                       currentmoveset = 1;
                       setMoveSet(1);
                   }
               }else{

                   // After a dive, the ship goes back to the square with a fresh random delay.
                   currentmoveset = 0;
                   setMoveSet(0);
                   setDropDelay();
               }

            }


            if (!destroying)
            {
                // Read before base.Update so that move[movenum] afterwards can be compared with
                // it.
                oldmove = move[movenum];
            }

            base.Update();

            if (!destroying )
            {//sprite per direction!!
                // Zero X now picks a forward set (5 if coming from the left, 6 if from the right),
                // positive X picks 4 or 2, and negative X picks 3 or 7; when the sign is
                // unchanged, the current set stays.
                if (move[movenum].X == 0)
                {
                    if (oldmove.X < 0)
                    {
                        setAnimationFrameSet(5);//fwd from left...
                    }
                    if (oldmove.X > 0)
                    {
                        setAnimationFrameSet(6);//fwd from right...
                    }

                }
                if (move[movenum].X > 0)
                {
                    if (oldmove.X < 0)
                    {
                        setAnimationFrameSet(4);//right from left...
                    }
                    if (oldmove.X == 0)
                    {
                        setAnimationFrameSet(2);//right from fwd...
                    }
                }
                if (move[movenum].X < 0)
                {
                    if (oldmove.X > 0)
                    {
                        setAnimationFrameSet(3);//left from right...
                    }
                    if (oldmove.X == 0)
                    {
                        setAnimationFrameSet(7);//left from fwd...
                    }
                }

            }

               
        }
        private void setDropDelay()
        {
            // Random.Next excludes its upper bound, so this gives 1 to 4.
            dropdelay = rn.Next(1, 5);
        }
    }
}
