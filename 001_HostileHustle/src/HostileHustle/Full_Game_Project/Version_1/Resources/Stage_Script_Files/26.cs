/*
 * Level_26 builds level 26 in its constructor. It resets the score, sets a background visual and
 * queues two armadas. It then places the start marker, popup and base platforms, feeds 67 layout
 * rows to processLevelString and commits them before the song starts. The upper rows' tags start
 * with 1 and rise from 1,00 to 1,75. Starting with the '<*' cell on row 15, the tags begin at 0,00
 * and rise to 0,75.
 */
using BelvoMex;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using HostileHustle.Visualizations;

namespace HostileHustle
{
    public class Level_26 : PlatformerLevelMaker
    {
        public Level_26(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 54, 0, 128)
        {
            CalnoNorGame.player[0].levelScore = 0;
            // The background uses StarsEerieBG, where Level_04 and Level_15 use StarsBG.
            permanentVis = new Vis_bak(calnoNor, VisType.BG, "StarsFG", "StarsEerieBG");


            levelNameString = "LEVEL 26";


            // The armadas take list positions 0 and 1. arm1 appears on row 19 and arm0 on the last
            // row.
            enemyArmada.Add(new Armada_PatrollerDropperCluster2(calnoNor, (int)PDSP.Pilot, 3, 65, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 3));
            enemyArmada.Add(new Armada_PatrollerDropperCluster(calnoNor, (int)PDSP.Pilot, 3, 98, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 4));


            //important objs before levelString and commitLevelString
            Obj("MenuScreen\\spr_questionMark");
            // The start setup matches the other levels. The last obj entry has no collision and
            // colResult 50, and the PlatEl(15, -3) element moves down half a grid cell.
            obj[objs - 1].collisionType = CollisionType2D.noCollision;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * .5f;

            string button = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 26:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Out of My Element\"";
            // Like Level_04, the popup carries a part label in index 3.
            popupString[0][3] = "Part 3 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + button + " to jump up and start level!";


            // These are the same base-platform arrays used in Level_04 and Level_15.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // Rows 0 and 1 place two blocks of four '+' at the right. Row 1 adds 'p' in the gap,
            // so it lists nine tags to row 0's eight.
            processLevelString("                    ++++  ++++| 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00"); //0
            processLevelString("                    ++++p ++++| 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                    =---------| 1,00");
            processLevelString("                              |");
            processLevelString("                    + + + + + | 1,00 1,00 1,00 1,00 1,00");

            processLevelString("                              |"); //5
            processLevelString("         +=--=--    =---------| 1,25 1,25 1,25 1,00");
            processLevelString("        +                     | 1,25");
            processLevelString("          +    +              | 1,50 1,50");
            // '{' takes a tag just as '=' does, so '{' and six '+' give seven tags. Its 1,25 tag
            // differs from the 1,50 tags of the '+' cells.
            processLevelString("   {--   +++  +++             | 1,25 1,50 1,50 1,50 1,50 1,50 1,50");

            processLevelString("          +    +              | 1,50 1,50"); //10
            processLevelString(" +                            | 1,75");
            processLevelString("+++       =--=--+             | 1,75 1,75 1,75 1,50 1,50 1,75");
            processLevelString(" +               +            | 1,75 1,75");
            processLevelString("                  +           | 1,75");

            // '<*' takes one tag, the row's only 0,00, after six 1,75 tags for the '^' cells.
            processLevelString("^^^        ^^^          <*    | 1,75 1,75 1,75 1,75 1,75 1,75 0,00"); //15
            processLevelString("=---=---   =--   =--=--       | 1,75 1,75 1,75 1,75 1,75");
            processLevelString("                              |");
            processLevelString("                              |");
            // arm1 comes before the tag for this row's '=' piece.
            processLevelString("                         =----| arm1 0,00");

            processLevelString("                              |"); //20
            processLevelString("                              |");
            processLevelString("                              |");
            // In the following rows, single '}' and '{' pieces alternate sides with one 0,00 tag
            // each. Lone '+' cells, '?', 'S' and 'D' also take one tag each.
            processLevelString("                      }--     | 0,00");
            processLevelString("                              |");

            processLevelString("                              |"); //25
            processLevelString("                          +   | 0,00");
            processLevelString("                   {--    S   | 0,00 0,00");
            processLevelString("                          +   | 0,00");
            processLevelString("                              |");

            processLevelString("                              |"); //30
            processLevelString("                }--       +   | 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                          +   | 0,00");
            processLevelString("             {--              | 0,00");

            processLevelString("                              |"); //36
            processLevelString("                          +   | 0,00");
            processLevelString("                              |");
            processLevelString("          }--             +   | 0,00 0,00");
            processLevelString("    +                         | 0,00");

            processLevelString("   +++                        | 0,00 0,00 0,00"); //41
            processLevelString("    +                     +   | 0,00 0,00");
            processLevelString("      ?---                    | 0,00");
            processLevelString("                          +   | 0,00");
            processLevelString("                          D   | 0,00");

            processLevelString("                           +  | 0,00"); //46
            processLevelString("          =---------      +++ | 0,00 0,00 0,00 0,00");
            processLevelString(" ^^^^                      +  | 0,00 0,00 0,00 0,00 0,00");
            processLevelString("=--=--                  =--=--| 0,00 0,00 0,00 0,00");
            processLevelString("                              |");

            processLevelString("     +                  +     | 0,25 0,25"); //51
            processLevelString("     +                  +     | 0,25 0,25");
            processLevelString("          + + + + +           | 0,50 0,50 0,50 0,50 0,50");
            processLevelString("     ?---  + + + + + ?---     | 0,25 0,50 0,50 0,50 0,50 0,50 0,25");
            // The two 'M' cells take 0,75, and the five '+' cells between them take 0,50.
            processLevelString("  M       + + + + +        M  | 0,75 0,50 0,50 0,50 0,50 0,50 0,75");

            processLevelString("  +                        +  | 0,75 0,75"); //56
            processLevelString("  +       =---------       +  | 0,75 0,50 0,75");
            processLevelString("  +                        +  | 0,75 0,75");
            processLevelString("+ + +                    + + +| 0,75 0,75 0,75 0,75 0,75 0,75");
            processLevelString(" +++                      +++ | 0,75 0,75 0,75 0,75 0,75 0,75");

            processLevelString("  +                        +  | 0,75 0,75"); //61
            // The '++++' between two '=' pieces counts as four cells, which gives eight tags in
            // all.
            processLevelString("?----    =---++++=---    ?----| 0,75 0,75 0,75 0,75 0,75 0,75 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");

            // The last row holds only arm0.
            processLevelString("                              | arm0"); //66

            // commitLevelString runs after the final row.
            commitLevelString();

            AudioHandler.SetAndStartBackSong("bluebird");
        }
    }

}
