/*
 * Builds level 13 with the same constructor sequence as the other levels: score reset, backdrop,
 * title, two armadas, marker object, base elements, layout rows, commit and song. Unlike the other
 * levels, it does not shift the marker element by half a grid cell after PlatEl. The rows name
 * arm1 and arm0, matching the two armadas, and use snet and enet several times. Each row's tokens
 * match its symbol columns left to right, and '-', '.', '~' and '>' take none.
 */
using Microsoft.Xna.Framework;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Game2D;
using BelvoMex;

namespace HostileHustle
{
    public class Level_13 : PlatformerLevelMaker
    {
        /// <summary>
        /// The three fixed integers passed to the base here are 0, 128 and 13.
        /// </summary>
        public Level_13(BelvoMex.CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 0, 128, 13)
        {
            CalnoNorGame.player[0].levelScore = 0;
            
            // The visualisation's second argument is 5 here.
            permanentVis = new Visualizations.Vis_bak(calnoNor, 5, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 13";

            // Indices 0 and 1 come from this order, and the fourth argument is 0 and then 37.
            enemyArmada.Add(new Armada_PatrollersZigzags(calnoNor, 0, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 13));
            enemyArmada.Add(new Armada_PatrollersDroppers(calnoNor, 0, 3, 37, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 14));

            // Both assignments target obj[objs - 1], so they must directly follow this Obj call.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            obj[objs - 1].colResult = 50;

            // No half-cell Y offset follows this PlatEl, so the element stays where PlatEl puts
            // it.
            PlatEl(15, -3);

            string button;
            // Only the prompt text switches with useKeyboard.
            button = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 13:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Through the Dust of Deimos\"";
            popupString[0][3] = "Part 1 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + button + " to jump up and start level!";

            PlatElsNoTriggers(plat10obj,
                new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj,
                new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // One token per symbol column: p alone takes 1,00.
            processLevelString("  p                           | 1,00");
            // S between plus signs takes one slot, so '=----  + S +' gives four.
            processLevelString("=----                   + S + | 1,00 1,00 1,00 1,00");
            processLevelString("     +    ++    ++     +++ +++| 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("f>   +    ++    ++      +   + | 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                         ^ ^  | 1,00 1,00");
            // enet leads the list, and the five = symbols then take one 1,00 each.
            processLevelString("   =---  =---  =---    =---=--| enet 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                   =---       | 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                            + | 1,00");
            processLevelString("=--=--      ?--?--         +++| 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                            + | 1,00");
            processLevelString("                              |");
            processLevelString("          ^        ^          | 1,00 1,00");
            processLevelString("       =---        =---   ?---| 1,00 1,00 1,00");
            processLevelString("                              |");
            // f> takes one slot, so the row has a single 1,00.
            processLevelString("f>                            | 1,00");
            processLevelString("                              |");
            processLevelString("        =---------=---        | enet 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            // The left group gets 1,45 and the right group 1,15, one pair per plus sign.
            processLevelString("    +                    +    | 1,45 1,15");
            processLevelString("   +++                  +++   | 1,45 1,45 1,45 1,15 1,15 1,15");
            processLevelString("  =----                =----  | 1,45 1,15");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("        +            +        | 1,60 1,30");
            processLevelString("        +            +        | 1,60 1,30");
            processLevelString("      =----        =----      | enet 1,60 1,30");
            // D. takes one slot; the dot takes none.
            processLevelString("              D.              | 1,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("              ^^              | 1,75 1,75");
            processLevelString("          =---------          | 1,75");
            processLevelString("         +          +         | 1,75 1,75");
            processLevelString("        +            +        | 1,75 1,75");
            processLevelString("       +              +       | 1,75 1,75");
            processLevelString("           ^^    ^^           | 0,00 0,00 0,00 0,00");
            // snet and arm1 both lead the list, ahead of the four pairs for the = symbols.
            processLevelString("     =---=---    =---=---     | snet arm1 0,00 0,00 0,00 0,00");
            processLevelString("+                             | 0,00");
            processLevelString("+                             | 0,00");
            processLevelString("+                             | 0,00");
            processLevelString("^^^                           | 0,00 0,00 0,00");
            processLevelString("=---=--                       | 0,00 0,00");
            processLevelString("                            + | 0,00");
            processLevelString("                           ++ | 0,00 0,00");
            processLevelString("                          +++ | 0,00 0,00 0,00");
            processLevelString("      ^   ^              ++++ | 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("      =----           ?---?-- | 0,00 0,00 0,00");
            // L takes one slot.
            processLevelString("                             L| 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString(" ?--?--          ?---?---     | 0,00 0,00 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("     +  +  +  ++  +  +  +     | 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            // After snet come five slots: the outer plus signs take 0,40 and the three = symbols
            // between them take 0,00.
            processLevelString("+    =----=---------=----    +| snet 0,40 0,00 0,00 0,00 0,40");
            processLevelString("+                            +| 0,40 0,40");
            processLevelString("+                            +| 0,40 0,40");
            processLevelString("f>                            | 0,40");
            processLevelString("                              |");
            processLevelString("=---      =---------      =---| 0,40 0,40 0,40");
            processLevelString("    +                    +    | 0,60 0,60");
            processLevelString("              ++              | 0,60 0,60");
            // 'L.' takes one slot like 'D.', so '+L.+' gives three and the row five.
            processLevelString("       +     +L.+     +       | 0,60 0,60 0,60 0,60 0,60");
            processLevelString("            + ++ +            | 0,60 0,60 0,60 0,60");
            processLevelString("    =---    ?--?--    =---    | enet 0,60 0,60 0,60 0,60");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // none fills a slot for each of the four = symbols.
            processLevelString("   =---=--          =---=--   | none none none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");

            // commitLevelString runs once, after the final row.
            commitLevelString();
            
            // The song starts only after the layout is committed.
            AudioHandler.SetAndStartBackSong("gavel");
        }
    }
}
