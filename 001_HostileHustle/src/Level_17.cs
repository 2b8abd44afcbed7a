/*
 * Builds level 17 in its constructor, using the same sequence of steps as the other level classes.
 * It resets the level score, sets the visualization from the StarsFG and StarsBG names, adds three
 * armadas, places the marker object and one platform element, writes the intro popup and lays two
 * fixed platform rows. It then passes the layout rows to processLevelString from top to bottom and
 * calls commitLevelString before starting the "address" song. Steps that index obj[objs - 1] or
 * el[els - 1] rely on the call just before them having appended, so the order inside the
 * constructor matters.
 */
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Storage;

namespace HostileHustle
{
    public class Level_17 : PlatformerLevelMaker
    {
        /// <summary>
        /// The base receives the game, the save slot and the triple 0, 128, 108, whose handling
        /// belongs to PlatformerLevelMaker; other levels pass different triples.
        /// </summary>
        public Level_17(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 0, 128, 108)
        {
            // PlayGame checks this score against the level 17 list, at index 16, when the level
            // exits. Resetting it here means a rebuilt level, as after RestartLevel, also starts
            // at zero.
            CalnoNorGame.player[0].levelScore = 0;
            // The second argument is 8 here, against 1 in level 6 and 0 in level 28, with the same
            // two names as level 6.
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 8, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 17";

            // Added in order, so these armadas sit at indices 0, 1 and 2 of enemyArmada. The
            // fourth argument rises 66, 98, 135 and the last one 19, 20, 21, carrying on from
            // level 6's 4 to 6.
            enemyArmada.Add(new Armada_3Martinis(calnoNor, 0, 3, 66, cam,
                gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 19));
            enemyArmada.Add(new Armada_PatrollersDroppers(calnoNor, 0, 3, 98, cam,
                gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 20));
            enemyArmada.Add(new Armada_BigZ(calnoNor, 0, 3, 135, cam,
                gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 21));

            Obj("MenuScreen\\spr_questionMark");
            // Acts on the object Obj just appended, found through the count objs: collision is
            // switched off and colResult set to 50. Moving these lines away from the Obj call
            // would change which object they touch.
            obj[objs - 1].collisionType = CollisionType2D.none;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // Shifts the element PlatEl just added by half of gridSize.Y; with a grid height of 40
            // that is 20 units.
            el[els - 1].pos.Y += gridSize.Y * 0.5f;

            // Chosen from calnoNor.useKeyboard so the prompt names the right key: SPACE for
            // keyboard, A otherwise.
            string buttons = (calnoNor.useKeyboard) ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 17:";
            popupString[0][1] = "";
            // The popup has seven lines at indices 0 to 6; the empty strings at 1, 4 and 5 leave
            // blank lines between the title, quote, part label and prompt.
            popupString[0][2] = "\"The Rings Still Look Fake From Here\"";
            popupString[0][3] = "Part 2 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttons + " to jump up and start level!";

            // Same two platform calls as the other levels: eight values per array in alternating
            // order, the second value of each pair being -5 in the first call and 0 in the second.
            PlatElsNoTriggers(plat10obj, new int[]{ -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj, new int[]{-5, 0, 5, 0, 15, 0, 25, 0});
			
			// The first row passed is the top of the layout and each later call adds the next row
			// down. Text after the bar differs from row to row, and some rows carry enet or snet
			// ahead of their other tokens.
			processLevelString("         +             +      | 2,00 2,00");
			processLevelString("        +++           +++     | 2,00 2,00 2,00 2,00 2,00 2,00");
			processLevelString("         +             +      | 2,00 2,00");
			processLevelString("               p              | 2,00");
			processLevelString("           =---------         | 2,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                            <f| 2,25");
			processLevelString("                              |");
			processLevelString("       =--=---   =--=---      | enet 2,25 2,25 2,25 2,25");
			processLevelString("                              |");
			processLevelString("          +  +  ++++          | 2,50 2,50 2,50 2,50 2,50 2,50");
			processLevelString("f>        +  +  +  +          | 2,50 2,50 2,50 2,50 2,50");
			processLevelString("          +  +  ++++          | 2,50 2,50 2,50 2,50 2,50 2,50");
			processLevelString("=---------+  +  +   =---------| 2,50 2,50 2,50 2,50 2,50");
			processLevelString("          ++++  +             | 2,50 2,50 2,50 2,50 2,50");
			processLevelString("                              |");
			processLevelString("                            <f| 2,75");
			processLevelString("                              |");
			processLevelString("          =---------          | snet 2,75");
			processLevelString("                              |");
			processLevelString("   +    +            +    +   | 1,00 1,00 1,00 1,00");
			processLevelString("    +  +              +  +    | 1,00 1,00 1,00 1,00");
			processLevelString("     ++                ++     | 1,00 1,00 1,00 1,00");
			processLevelString("   ?--?--            ?--?--   | arm2 1,00 1,00 1,00 1,00");
			processLevelString("                              |");
			processLevelString("                         D    | 1,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("     =----=---------=---------| enet 1,00 1,00 1,00");
			processLevelString("f>                   ++++++++ | 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString("                     ++++++++ | 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString("            ^^^^^^            | 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString("=---=---    ?--?--    =--=--  | 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString("       ~    ~    ~            |");
			processLevelString("       ~    ~    ~     + S +<f| 1,00 1,00 1,00 1,00");
			processLevelString("       v    v    v   +++   +++| 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
			processLevelString("     =----=---------=---------| 1,00 1,00 1,00");
			processLevelString("     ++                ++     | 1,00 1,00 1,00 1,00");
			processLevelString("f>                            | 1,00");
			processLevelString("    +  +              +  +    | 1,00 1,00 1,00 1,00");
			processLevelString("   =--=--            =--=--   | 1,00 1,00 1,00 1,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("           +      +           | 1,20 1,20");
			processLevelString("          +++    +++          | 1,20 1,20 1,20 1,20 1,20 1,20");
			processLevelString("          =---------          | snet 1,20");
			processLevelString("                              |");
			processLevelString("     ++                ++     | 1,40 1,40 1,40 1,40");
			processLevelString("              ++              | 1,40 1,40");
			processLevelString("        +    +  +    +        | 1,40 1,40 1,40 1,40");
			processLevelString("   }--}--   +    +   {--{--   | 1,40 1,40 1,40 1,40 1,40 1,40");
			processLevelString("            + D. +            | 1,40 1,40 1,40");
			processLevelString("             +  +             | 1,40 1,40");
			processLevelString("              ++              | 1,40 1,40");
			processLevelString("                              |");
			processLevelString("=---=---=---      =---=---=---| 1,80 1,80 1,80 1,60 1,60 1,60");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("            ?----   ?---------| enet arm1 0,00 0,00");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("           =---               | 0,00");
			processLevelString("                              |");
			processLevelString("       {----                  | 0,00");
			processLevelString("       ~   ~                  |");
			processLevelString("       ~   ~                B | 0,00");
			processLevelString("       ~   ~                  |");
			processLevelString("  }----~   ~                  | 0,00");
			processLevelString("  ~   ~~   ~                  | enet");
			processLevelString("f>~   ~~   ~                  | 0,00");
			processLevelString("  v   vv   v  ++              | 0,00 0,00 0,00 0,00 0,25 0,25");
			processLevelString("=---=---=---  ++              | 0,00 0,00 0,00 0,25 0,25");
			processLevelString("              ++              | 0,25 0,25");
			processLevelString("     +                        | 0,50");
			processLevelString("    +++                       | 0,50 ++02");
			processLevelString("   +   +    =---------        | 0,50 ++01 0,25");
			processLevelString("    +++                       | 0,50 ++02");
			processLevelString("     +                       S| 0,50 0,75");
			processLevelString("                        =---- | 0,75");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("                              |");
			processLevelString("   =----           =----      | 0,75 0,75");
			processLevelString("                              |");
			processLevelString("                              |");
			// The final row holds only arm0. arm2 and arm1 appear higher up, matching the three
			// armadas in count.
			processLevelString("                              | arm0");

            // Comes after every row, so the whole layout above is committed together.
            commitLevelString();
            // Started last, once the level is fully built.
            AudioHandler.SetAndStartBackSong("address");
        }
    }
}
