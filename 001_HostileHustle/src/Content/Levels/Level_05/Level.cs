/*
 * Builds level 5 inside the Level_05 constructor. After the PlatformerLevelMaker base takes its
 * three numbers, the constructor fills inherited state in a fixed order: it resets the score and
 * sets the starfield background, queues three armadas, adds a solid question-mark object, and
 * writes the opening popup text. It then lays out the course one processLevelString row at a time
 * and closes it with a single commitLevelString call. The background song starts only after that
 * commit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Particles2D;
using HostileHustle.Visualizations;
using Microsoft.Xna.Framework.GamerServices;

namespace HostileHustle
{
    public class Level_05 : PlatformerLevelMaker
    {
        public Level_05(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 128, 89, 0)
        {

            // Only player slot 0 has its level score cleared, and the armadas below also read
            // their difficulty from that same slot.
            CalnoNorGame.player[0].levelScore = 0;

            permanentVis = new Vis_bak(calnoNor, 1, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 5";

            // The three armadas differ only in the fourth argument (0, 15, 30) and the last one
            // (1, 2, 3). The layout tails below carry arm2, arm1 and arm0, one token for each of
            // these three entries.
            enemyArmada.Add(new Armada_Patrollers(calnoNor, 0, 3, 00, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 1));
            enemyArmada.Add(new Armada_PatrollersZigzags(calnoNor, 0, 3, 15, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 2));
            enemyArmada.Add(new Armada_Patrollers(calnoNor, 0, 3, 30, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 3));

            Obj("MenuScreen\\spr_questionMark");
            // The index objs - 1 picks the newest entry in obj, so these two settings have to stay
            // directly after the Obj call that adds it.
            obj[objs - 1].collisionType = CollisionType2D.Solid;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // In the same way, els - 1 is the element PlatEl just created. Its Y is shifted by
            // half a grid cell, for example 16 units when gridSize.Y is 32.
            el[els - 1].pos.Y += gridSize.Y * .5f;
            // The prompt names the key for the active input. With useKeyboard true, the last popup
            // line reads "Press SPACE to jump up and start level!"; otherwise it reads "Press A to
            // jump up and start level!".
            string str = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 5:";
            popupString[0][1] = "";
            popupString[0][2] = "\"OMG! They've Reached Us!\"";
            popupString[0][3] = "Part 2 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + str + " to jump up and start level!";

            //=====================
            // Level Design
            //=====================

            //Lead-in
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            // This call repeats the first lead-in call with every other value changed from -5 to
            // 0.
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });
            processLevelString("              p               | 2,00");
            processLevelString("          =---------          | 2,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // The tail entries count against the marks in the row. Here '2,00 ++07' sits beside
            // eight '+' marks (one plus seven), and on the next row '2,00 ++03' sits beside four
            // '=' runs.
            processLevelString("  ++      ++      ++      ++  | 2,00 ++07");
            processLevelString(" =---    =---    =---    =--- | 2,00 ++03");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          =---------          | 2,00");
            processLevelString("                              |");
            //patroller example
            processLevelString("  + + + +                 L   | 2,75 ++03 1,00");
            processLevelString(" + + + + +                    | 2,75 ++04");
            processLevelString("                              |");
            // The tokens 'enet arm2' sit after this row's two values rather than before them.
            processLevelString("=---------     =---------     | 2,75 1,00                enet arm2");
            processLevelString("                              |");
            processLevelString("   S                          | 2,25");
            processLevelString("                              |");
            processLevelString("                            + | 1,25");
            processLevelString("  =---------             =--- | 2,25 1,25");
            processLevelString("                              |");
            processLevelString("      +++                     | 2,00 ++02");
            processLevelString("      ++++            +       | 2,00 ++03 1,50");
            processLevelString("=---------         =---       | 2,25 1,50");
            processLevelString("                              |");
            //boss
            processLevelString("                              |");
            processLevelString("                              |");
            // There is one entry each for the '+' and the 'D'.
            processLevelString("                +          D  | 1,75 0,00");
            processLevelString("             =---             | 1,75");
            processLevelString("                              |");
            processLevelString("=---------          =---------| 0,00 0,00                snet arm1");
            processLevelString("                              |");
            processLevelString("       ++            ++       | 0,25 ++03");
            processLevelString("      +                +      | 0,25 ++01");
            processLevelString("                              |");
            processLevelString("          =---------          | 0,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("             ++++             | 0,50 ++03");
            processLevelString("                              |");
            processLevelString("=---------          =---------| none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |                          arm0");
            // This closes the layout. Every processLevelString row above has to be passed in
            // before this call, in the order written.
            commitLevelString();

            AudioHandler.SetAndStartBackSong("stiletto");
        }
    }
}
