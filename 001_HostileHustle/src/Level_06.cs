/*
 * Builds level 6 entirely in its constructor. It resets the level score, sets the background
 * visualization and level name, and adds three enemy armadas. It then places a marker object and a
 * platform element, fills the intro popup and lays two rows of fixed platforms. Last, it feeds the
 * layout text to processLevelString row by row, commits it and starts the song. PlayGame's
 * loadLevel builds this class when levelNum is 6.
 */
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Storage;

namespace HostileHustle
{
    public class Level_06 : PlatformerLevelMaker
    {
        /// <summary>
        /// The three integers after gameSlotNum go straight to PlatformerLevelMaker; each level
        /// passes its own triple, e.g. 128, 112, 0 here and 0, 128, 108 for level 17.
        /// </summary>
        public Level_06(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 128, 112, 0)
        {
            // Zeroed because PlayGame reads levelScore when this level exits, to test it against
            // the level 6 high-score list. A RestartLevel exit rebuilds the level, so each attempt
            // starts from zero.
            CalnoNorGame.player[0].levelScore = 0;
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 1, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 6";

            // Armadas take indices 0, 1 and 2 in the order added. The fourth argument rises 40,
            // 65, 90 and the last one 4, 5, 6; later levels carry on that last sequence.
            enemyArmada.Add(new Armada_3Martinis(calnoNor, 0, 3, 40, cam,
                gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 4));
            enemyArmada.Add(new Armada_Patrollers(calnoNor, 0, 3, 65, cam,
                gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 5));
            enemyArmada.Add(new Armada_SquaresWithSwoopers(calnoNor, 0, 3, 90, cam,
                gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 6));

            Obj("MenuScreen\\spr_questionMark");
            // obj[objs - 1] is the entry Obj just added, so these lines must follow it directly;
            // this object gets no collision and a colResult of 50.
            obj[objs - 1].collisionType = CollisionType2D.none;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // el[els - 1] is the element PlatEl just added; its Y is moved by half a grid cell,
            // e.g. 16 for a grid height of 32.
            el[els - 1].pos.Y += gridSize.Y * 0.5f;

            // With a keyboard the popup's last line reads "Press SPACE to jump up and start
            // level!", otherwise "Press A ...".
            string buttons = (calnoNor.useKeyboard) ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 6:";
            popupString[0][1] = "";
            popupString[0][2] = "\"OMG! They've Reached Us!\"";
            popupString[0][3] = "Part 3 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttons + " to jump up and start level!";

            // Each array holds eight values in alternating order: the first of each pair steps -5,
            // 5, 15, 25, while the second is -5 in this call and 0 in the next.
            PlatElsNoTriggers(plat10obj, new int[]{ -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj, new int[]{-5, 0, 5, 0, 15, 0, 25, 0});
			
			// Rows are passed top to bottom, with the part before the bar kept at one width. The
			// arm tokens run arm2, arm1, arm0 down the list, three in all, like the armadas above.
			processLevelString("        ++++                  | 2,00 ++03");
			processLevelString("   p    ++++                  | 2,00 ++04");
			processLevelString("  =---------                  | 2,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                ++            | 1,10 ++01 arm2");
			processLevelString("              =---            | 1,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                      ++      | 1,20 1,20");
			processLevelString("                    =---      | 1,20");
			processLevelString("                              |");
			processLevelString("  S                           | 1,40");
			processLevelString("                              |");
			processLevelString("++                          ++| 1,40 ++03");
			processLevelString("=---                      =---| 1,40 ++01                snet");
			processLevelString("             ++++             | 1,40 ++03");
			processLevelString("             ++++             | 1,40 ++03");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("=---------          =---------| 1,60 1,60");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("          ++      ++          | 1,80 ++03");
			processLevelString("          =---------          | 1,80");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("     ++                ++     | 0,00 ++03 arm1");
			processLevelString("     =---            =---     | 0,00 ++01                snet");
			processLevelString("              M.              | 0,00");
			processLevelString("                              |");
			processLevelString("              ++              | 0,20 ++01");
			processLevelString("++           ++++           ++| 0,20 ++07");
			processLevelString("=---         ++++         =---| 0,20 ++05");
			processLevelString("              ++              | 0,20 ++01");
			processLevelString("                              |");
			processLevelString("              M.              | 0,40");
			processLevelString("                              |");
			processLevelString("      =---          =---      | 0,40 ++01                enet");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("      ++              ++      | 0,40 ++03");
			processLevelString("                              |");
			processLevelString("             =---             | 0,60");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("          =---------          | 0,80");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |                          arm0");


            // Follows the final row so every row above is part of the commit; the song starts only
            // after the layout is complete.
            commitLevelString();
            AudioHandler.SetAndStartBackSong("gavel");
        }
    }
}
