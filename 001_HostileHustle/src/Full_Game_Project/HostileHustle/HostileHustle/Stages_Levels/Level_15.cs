/*
 * Level_15 builds the level 15 mini-boss stage in its constructor. It flags the stage as a
 * mini-boss level, resets the score, sets a background star visual and queues one armada. It then
 * places the start marker, popup and base platforms, feeds the long layout row by row to
 * processLevelString, commits it and starts the song. Every number-pair tag in the layout starts
 * with 0. The second number rises in steps of ten, from 00 near the top to 90 near the bottom.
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
    public class Level_15 : PlatformerLevelMaker
    {
        public Level_15(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 255,255,255)
        {
            // Of the levels in this document, only this one sets miniBossLevel.
            miniBossLevel = true;
            CalnoNorGame.player[0].levelScore = 0;
            // Unlike Level_04, the star visual is created with VisType.BG.
            permanentVis = new Vis_bak(calnoNor, VisType.BG, "StarsFG", "StarsBG");


            levelNameString = "LEVEL 15 (MINI-BOSS)";

            // The single armada is Armada_MiniBoss, with 0 as both its fourth and its last
            // argument. arm0 on the final row is the only arm tag in this level.
            enemyArmada.Add(new Armada_MiniBoss(calnoNor, (int)PDSP.Pilot, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 0));


            //important objs before levelString and commitLevelString
            Obj("MenuScreen\\spr_questionMark");
            // The start setup matches the other levels. The last obj entry gets no collision and
            // colResult 50, and the element placed by PlatEl(15, -3) moves down half a grid cell.
            obj[objs - 1].collisionType = CollisionType2D.noCollision;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * .5f;

            // Unlike Level_04 and Level_26, the popup has no part label, so index 3 stays empty.
            string button = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 15:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Middle Management\"";
            popupString[0][3] = "";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + button + " to jump up and start level!";


            // These are the same two base-platform arrays used in Level_04 and Level_26.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            ///////////////////////////////
            processLevelString("              p               | 0,00");
            // The row above holds only the 'p' cell and one tag; this row's single '=' piece also
            // takes one tag.
            processLevelString("          =---------          | 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            // A full row of 30 '+' cells lists just two entries, 0,00 and ++29. The next row's
            // three '=' pieces get three tags.
            processLevelString("++++++++++++++++++++++++++++++| 0,00 ++29"); //5
            processLevelString("=---------=---------=---------| 0,00 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // From here the tags step to 0,10. Rows with one '=' piece carry one tag, and rows
            // with two pieces carry two.
            processLevelString("          =---------          | 0,10"); //10
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("   =----              =----   | 0,10 0,10");
            processLevelString("                              |"); //15
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          =---------          | 0,10");
            processLevelString("                              |");
            processLevelString("                              |"); //20
            processLevelString("                              |");
            processLevelString("   =----              =----   | 0,10 0,10");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |"); //25
            processLevelString("                              |");
            // The five pieces here ('?', three '=', '?') get five 0,20 tags; '?' takes a tag just
            // as '=' does.
            processLevelString("?--     =----=---=----     ?--| 0,20 0,20 0,20 0,20 0,20");
            processLevelString("                              |");
            processLevelString("                              |");
            // 'f>' at the left edge takes a single tag, as '<f' does at the right edge further
            // down.
            processLevelString("f>                            | 0,20"); //30
            processLevelString("=--                        ?--| 0,20 0,20");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                            <f| 0,20");
            processLevelString("=--                        =--| 0,20 0,20"); //35
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("f>                            | 0,20");
            processLevelString("=--     =----=---=----     =--| 0,20 0,20 0,20 0,20 0,20");
            processLevelString("                              |"); //40
            // 'B' appears only on this row of the level and takes one 0,20 tag.
            processLevelString("                        B     | 0,20");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("=---=---                      | 0,20 0,20");
            processLevelString("                              |"); //45
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("     =--=--                   | 0,20 0,20");
            processLevelString("                              |");
            processLevelString("                              |"); //50
            // Six '^' cells take six 0,30 tags, and the row below has three full-width '=' pieces.
            processLevelString("                      ^^^^^^  | 0,30 0,30 0,30 0,30 0,30 0,30");
            processLevelString("=---------=---------=---------| 0,30 0,30 0,30");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // Each 'h~~~~' takes one tag and the '~' characters take none, which gives two tags.
            processLevelString("       h~~~~      h~~~~       | 0,30 0,30");
            processLevelString("       =----      =----       | 0,30 0,30");
            processLevelString("                              |");
            processLevelString("f>                            | 0,30");
            processLevelString("                              |");
            processLevelString("=---=---    =--=--    =---=---| 0,30 0,30 0,30 0,30 0,30 0,30");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("            =--=--            | 0,40 0,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("    ^  ^               =---   | 0,40 0,40 0,40");
            processLevelString("    =---      ?=---           | 0,40 0,40");
            processLevelString("                              |");
            processLevelString("                              |");
            // 'D' takes a tag like any other cell, so 'D' plus two '^' gives three 0,40 tags.
            processLevelString("D                    ^^       | 0,40 0,40 0,40");
            processLevelString("                    =---      | 0,40");
            processLevelString("                              |");
            processLevelString("          =---                | 0,40");
            processLevelString("                              |");
            processLevelString("                              |");
            // 'M' with two '^' likewise gives three tags.
            processLevelString("    ^^        M               | 0,40 0,40 0,40");
            processLevelString("  =---                    =---| 0,40 0,40");
            processLevelString("                              |");
            processLevelString("        =---                  | 0,40");
            processLevelString("                ?---          | 0,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("         ^^                   | 0,40 0,40");
            processLevelString("       =---            =---   | 0,40 0,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("  ^^                          | 0,40 0,40");
            processLevelString(" =---        ?---             | 0,40 0,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                     ^^       | 0,40 0,40");
            processLevelString("                    =---      | 0,40");
            processLevelString("      =---                    | 0,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("  ^^                      ^^  | 0,50 0,50 0,50 0,50");
            // Here the tags are 0,50. The row above has two '^' on each side, and this row has six
            // pieces with six tags.
            processLevelString("=--=--      ?--?--      =--=--| 0,50 0,50 0,50 0,50 0,50 0,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("       =----      =----       | 0,50 0,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                            <f| 0,50");
            processLevelString("    =--=--          =--=--    | 0,50 0,50 0,50 0,50");
            processLevelString("f>                            | 0,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("       =----      =----       | 0,50 0,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // 'S.' counts as one cell and is the only 0,60 entry in the row, so the list reads
            // 0,50 0,50 0,60 0,50 0,50.
            processLevelString("=---=--       S.       =---=--| 0,50 0,50 0,60 0,50 0,50");
            processLevelString("                            <f| 0,60");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("      =----        =----      | 0,60 0,60");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("      =----        =----      | 0,60 0,60");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("             ^^^^             | 0,60 0,60 0,60 0,60");
            processLevelString("            =--=--            | 0,60 0,60");
            processLevelString("                              |");
            processLevelString("                              |");
            // From this row on, the tags use 0,70.
            processLevelString("    h~~~~            h~~~~    | 0,70 0,70");
            processLevelString("    =----  =--  =--  =----    | 0,70 0,70 0,70 0,70");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("^^                          ^^| 0,70 0,70 0,70 0,70");
            // As with 'S.' earlier, 'M.' takes the next step's value, 0,80, between four 0,70
            // tags.
            processLevelString("=--=--        M.        =--=--| 0,70 0,70 0,80 0,70 0,70");

            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("      =---   ?---   =---      | 0,80 0,80 0,80");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("  =---=---          =---=---  | 0,80 0,80 0,80 0,80");
            processLevelString("                              |");
            processLevelString("                              |");

            // Four '^' cells take four 0,90 tags; the single '=' run on the next row takes one.
            processLevelString("            ^ ^^ ^            | 0,90 0,90 0,90 0,90");
            processLevelString("          =---------          | 0,90");
            // 'f>' and '<f' on the same row give two tags.
            processLevelString("f>                          <f| 0,90 0,90");
            processLevelString("                              |");
            processLevelString("                              |");

            processLevelString("    =--=--          =--=--    | 0,90 0,90 0,90 0,90");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          ?---------          | 0,90");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // 'D', two '=' pieces and 'S' make four 0,90 tags.
            processLevelString("     D  =---      =---  S     | 0,90 0,90 0,90 0,90");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // The last placed pieces carry the word none instead of a number pair, as in Level_04.
            processLevelString("     =---            =---     | none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // The final row holds only arm0.
            processLevelString("                              | arm0");

            // commitLevelString runs once, after the last row.
            commitLevelString();

            // The song starts only after the layout has been committed.
            AudioHandler.SetAndStartBackSong("byron");
        }
    }

}
