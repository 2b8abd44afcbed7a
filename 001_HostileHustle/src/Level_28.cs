/*
 * Builds level 28 in its constructor, in the same order as the other levels: reset score,
 * visualization, name, armadas, marker object, raised platform element, popup, fixed platforms,
 * layout rows, commit, song. Unlike levels 6 and 17 it adds only two armadas and passes
 * StarsFGBoss and StarsEerieBG to the visualization. PlayGame's loadLevel builds it for levelNum
 * 28, and on exit reads its score, flags and exit type.
 */
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Storage;

namespace HostileHustle
{
    public class Level_28 : PlatformerLevelMaker
    {
        /// <summary>
        /// The triple 99, 0, 128 is handed to PlatformerLevelMaker unchanged, next to the game and
        /// save slot.
        /// </summary>
        public Level_28(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 99, 0, 128)
        {
            // Cleared so that the score PlayGame files under LevelHighScores27 when the level
            // exits covers only this run; a restart builds a new instance and zeroes it again.
            CalnoNorGame.player[0].levelScore = 0;
            // Differs from the earlier levels both in its second argument, 0, and in the two names
            // given.
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 0, "StarsFGBoss", "StarsEerieBG");

            levelNameString = "LEVEL 28";

            // Two armadas, at indices 0 and 1. Their fourth arguments are 87 and 119 and their
            // last ones 30 and 31, continuing the count that level 17 left at 21.
            enemyArmada.Add(new Armada_PatrollerDropperCluster3(calnoNor, 0, 3, 87, cam,
                gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 30));
            enemyArmada.Add(new Armada_SpaceInvader(calnoNor, 0, 3, 119, cam,
                gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 31));

            Obj("MenuScreen\\spr_questionMark");
            // obj[objs - 1] is the marker just created by Obj; it is given no collision and a
            // colResult of 50, so this line must stay right after the Obj call.
            obj[objs - 1].collisionType = CollisionType2D.none;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // Moves the new element from PlatEl(15, -3) by half a grid cell along Y, e.g. 12 when
            // gridSize.Y is 24.
            el[els - 1].pos.Y += gridSize.Y * 0.5f;

            // Picks SPACE when calnoNor.useKeyboard is true and A otherwise; the choice is spliced
            // into the seventh popup line.
            string buttons = (calnoNor.useKeyboard) ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 28:";
            popupString[0][1] = "";
            popupString[0][2] = "\"OMG! I've Reached Them!\"";
            popupString[0][3] = "Part 2 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttons + " to jump up and start level!";

            // Holds the same values as the first call in the other levels, only spaced
            // differently; whitespace in an array initializer changes nothing.
            PlatElsNoTriggers(plat10obj, new int[]{ -5,-5,5,-5, 15,-5, 25,-5 });
            PlatElsNoTriggers(plat10obj, new int[]{-5, 0, 5, 0, 15, 0, 25, 0});
			
			// Layout rows go in from the top, one call each. The part before the bar keeps one
			// width across rows and the tokens after it vary.
			processLevelString("              p               | 1,00");
			processLevelString("             =---             | 1,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("    =--                 =--   | 1,00 1,00 1,00 1,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("              ++              | 1,00 1,00");
			processLevelString(" +    }--    ++++     {--   + | 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString("+++          ++++          +++| 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString(" +            ++            + | 1,00 1,00 1,00 1,00");
			processLevelString("      =--             =--     | 1,00 1,00 1,00 1,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("         }--      {--         | snet 1,00 1,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("              ^^              | 1,00 1,00");
			processLevelString("=---=--     =--=--         =--| 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString("         +   +  +   +         | 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString("f>     +   +  ++  +   +     <f| 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString("                              |");
			processLevelString("      ?---?---------?---      | 1,00 1,00 1,00");
			processLevelString("                              |");
			processLevelString("        +   ++++++            | 1,50 1,50 1,50 1,50 1,50 1,50 1,50");
			processLevelString("        ++ ++++++++           | 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50");
			processLevelString("        +++++++++D++          | 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50");
			processLevelString("=---=-- ++++++++++++   =---=--| 1,25 1,25 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,25 1,25");
			processLevelString("        ++ ++++++++           | 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50");
			processLevelString("        +   ++++++            | 1,50 1,50 1,50 1,50 1,50 1,50 1,50");
			processLevelString("                              |");
			processLevelString("         ^^        ^^         | 1,50 ++03");
			processLevelString("    =---=--        =---=--    | enet 1,50 1,50 1,50 1,50 1,50 1,50 1,50 1,50");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("             ^^^^             | 1,75 ++03");
			// The only row in these levels with *> and <* in its grid part; its token list begins
			// and ends with 0,00 around the 1,75 values.
			processLevelString("    *>  =---------=---  <*    | 0,00 1,75 1,75 1,75 1,75 1,75 1,75 0,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			// arm1 appears here and arm0 on the last row, two tokens for the two armadas added
			// above.
			processLevelString("    =---              =---    | arm1 0,00 0,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("      =---          =---      | 0,00 0,00");
			processLevelString("                              |");
			processLevelString("  +                        +  | 0,00 0,00");
			processLevelString(" +++                      +++ | 0,00 0,00 0,00 0,00 0,00 0,00");
			processLevelString("+++++   =---      =---   +++++| 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
			processLevelString(" +++                      +++ | 0,00 0,00 0,00 0,00 0,00 0,00");
			processLevelString("  +                        +  | 0,00 0,00");
			processLevelString("           h~~~~~~~           | 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
			processLevelString("          =---------          | snet 0,00");
			processLevelString("                              | 0,25");
			processLevelString("f>                            | 0,25");
			processLevelString("                   +          | 0,25");
			processLevelString("     ?----        + =----     | 0,25 0,25 0,25");
			processLevelString("                 +            | 0,25");
			processLevelString("          ++++++++++          | 0,25 0,25 0,25 0,25 0,25 0,25 0,25 0,25 0,25 0,25");
			processLevelString("           +   L  +           | 0,25 0,25 0,25");
			processLevelString("            +    +            | 0,25 0,25");
			processLevelString("  =--=--     +  +     ?--?--  | 0,50 0,50 0,25 0,25 0,75 0,75");
			processLevelString("              ++              | 0,25 0,25");
			processLevelString("              ++              | 0,25 0,25 0,75");
			processLevelString("              ++            <f| 0,25 ++03");
			processLevelString("              ++              | 0,25 0,25");
			processLevelString("     ?---?--  ++  =---=--     | 0,50 0,50 0,25 0,25 0,75 0,75");
			processLevelString("              ++              | 0,25 0,25");
			processLevelString("              ++              | 0,25 0,25");
			processLevelString("              ++              | 0,25 0,25");
			processLevelString(" +            ++              | 0,50 0,25 0,25");
			processLevelString("+++       =----=----          | 0,50 0,50 0,50 0,50 0,50");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              | arm0");

            // Must follow the last processLevelString call, so every row above belongs to the
            // committed layout.
            commitLevelString();
            // Plays "contrast" once the layout is built, whereas levels 6 and 17 use "gavel" and
            // "address".
            AudioHandler.SetAndStartBackSong("contrast");
        }
    }
}
