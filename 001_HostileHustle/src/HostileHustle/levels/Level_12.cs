/*
 * Builds level 12 with the same constructor sequence as the other levels. It resets the score,
 * sets the backdrop and title, and adds three armadas. It places the marker and base elements,
 * passes the rows in and commits them, then starts a song. The level has no tutorial images, and
 * its layout uses more symbol kinds, such as ?, D, h and S. The arm tokens run arm2, arm1 and arm0
 * down the rows, matching the three armadas added first.
 */
using Microsoft.Xna.Framework;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Game2D;
using BelvoMex;

namespace HostileHustle
{
    public class Level_12 : PlatformerLevelMaker
    {
        /// <summary>
        /// The three fixed integers passed to the base here are 10, 128 and 0.
        /// </summary>
        public Level_12(BelvoMex.CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 10, 128, 0)
        {
            CalnoNorGame.player[0].levelScore = 0;
            
            // The visualisation gets 4 as its second argument here, where levels 1 and 2 pass 0.
            permanentVis = new Visualizations.Vis_bak(calnoNor, 4, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 12";

            // Indices 0 to 2 come from this order, and the fourth argument rises through 58, 84
            // and 106.
            enemyArmada.Add(new Armada_PatrollersDroppers(calnoNor, 0, 3, 58, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 3));
            enemyArmada.Add(new Armada_BigZ(calnoNor, 0, 3, 84, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 4));
            enemyArmada.Add(new Armada_Oval(calnoNor, 0, 3, 106, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 5));

            // These two assignments rely on obj[objs - 1] still being the question-mark object, so
            // nothing may be added between them and Obj.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // With a gridSize.Y of 32, this moves the last element by 16 on Y.
            el[els - 1].pos.Y = el[els - 1].pos.Y + gridSize.Y * 0.5f;

            string button;
            // Only the wording of the last popup line depends on the input mode.
            button = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 12:";
            popupString[0][1] = "";
            popupString[0][2] = "\"And I Thought All Aliens Came From Here\"";
            popupString[0][3] = "Part 2 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + button + " to jump up and start level!";

            PlatElsNoTriggers(plat10obj,
                new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj,
                new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // As in the other levels, each symbol column takes one token, left to right, and -
            // columns take none.
            processLevelString(" +                            | 2,00");
            processLevelString("+++                           | 2,00 2,00 2,00");
            processLevelString("                              |");
            processLevelString("   p                          | 2,00");
            processLevelString(" =--=--                       | 2,00 2,00");
            processLevelString("            +                +| 2,00 2,00");
            // S takes a slot, so '+S' and the three plus signs before it give five 2,00 entries.
            processLevelString("           +++              +S| 2,00 2,00 2,00 2,00 2,00");
            processLevelString("            +                +| 2,00 2,00");
            processLevelString("      =----                   | 2,00");
            processLevelString("                              |");
            processLevelString("                       ^^^^^^^| 2,00 2,00 2,00 2,00 2,00 2,00 2,00");
            // ? takes one slot like =, so '?---?--' and '=---=--' together need four pairs.
            processLevelString("?---?--                =---=--| 2,00 2,00 2,00 2,00");
            processLevelString("            ++  ++            | 2,25 2,25 2,25 2,25");
            processLevelString("          ++      ++          | 2,25 2,25 2,25 2,25");
            processLevelString("                              |");
            processLevelString("         =----=---=--         | 2,25 2,25 2,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("      =--- +++  +++ =---      | enet 2,50 2,50 2,50 2,50 2,50 2,50 2,50 2,50");
            processLevelString("           + +    +           | 2,50 2,50 2,50");
            processLevelString("           +    + +           | 2,50 2,50 2,50");
            // D takes a slot and the dot after it takes none, so the row has eleven. The ^ pairs
            // at each end take 2,75, and the seven in between take 2,50.
            processLevelString("     ^^    +++D.+++    ^^     | 2,75 2,75 2,50 2,50 2,50 2,50 2,50 2,50 2,50 2,75 2,75");
            processLevelString("     =--=--        =--=--     | 2,75 2,75 2,75 2,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("       +              +       | 1,00 1,00");
            // h takes one slot and its run of ~ takes none, so four plus signs and h give five.
            processLevelString("      + +   h~~~~~   + +      | 1,00 1,00 1,00 1,00 1,00");
            processLevelString("          =---------          | arm2 1,00");
            processLevelString("?----                    ?----| 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("    =--=--=---------=--=--    | snet 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // The left ^ pair takes 1,50 and the right pair 1,25, and the rows below keep that
            // left-right split.
            processLevelString(" ^^                        ^^ | 1,50 1,50 1,25 1,25");
            processLevelString(" =---                    =--- | 1,50 1,25");
            processLevelString(" ++++                    ++++ | 1,50 1,50 1,50 1,50 1,25 1,25 1,25 1,25");
            processLevelString(" ++++                    ++++ | 1,50 1,50 1,50 1,50 1,25 1,25 1,25 1,25");
            processLevelString(" ++++                    ++++ | 1,50 1,50 1,50 1,50 1,25 1,25 1,25 1,25");
            processLevelString(" =---=---            =---=--- | 1,50 1,50 1,25 1,25");
            processLevelString("         +            +       | 1,75 1,75");
            processLevelString("        + +          + +      | 1,75 1,75 1,75 1,75");
            processLevelString("                              |");
            processLevelString("       h~~~~        h~~~~     | 1,75 1,75");
            processLevelString("      =---=--- ++ =---=---    | enet 1,75 1,75 1,75 1,75 1,75 1,75");
            processLevelString("                              |");
            // One 0,00 plus ++03 covers the four plus signs.
            processLevelString("    ++                  ++    | 0,00 ++03");
            processLevelString("                              | arm1");
            processLevelString("   =---                =---   | 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          =---------          | enet 0,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                     ++ ++    | 0,50 ++03");
            processLevelString("  =--=--                      | 0,50 0,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          ?----     =--=--    | 0,75 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");

            // commitLevelString is called once, after the last row.
            commitLevelString();
            
            // The background song starts only after the layout is committed.
            AudioHandler.SetAndStartBackSong("stiletto");
        }
    }
}
