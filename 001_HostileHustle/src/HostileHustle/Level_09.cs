/*
 * Builds level 9 entirely in its constructor. It clears the level score, sets a permanent
 * background visual, adds three enemy armadas, places a one-shot question-mark trigger and writes
 * the intro popup. It then lays out the level row by row through processLevelString, commits the
 * rows and starts the background song. Every step writes to fields of the platformer base class,
 * such as obj, el, popupString and enemyArmada, so the base constructor must have created them
 * before this body runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using HostileHustle.Visualizations;

namespace HostileHustle
{
    public class Level_09 : PlatformerLevelMaker
    {


        public Level_09(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 77, 128, 0)
        {
            // Clears the first player's level score each time this level is built.
            CalnoNorGame.player[0].levelScore = 000;

            // Keeps one background visual for the whole level, built from the StarsFG and StarsBG
            // textures.
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 3,
                                                    "StarsFG", "StarsBG");

            levelNameString = "LEVEL 9";

            // All three armadas share the camera, grid sizes, difficulty and random source; only
            // the fourth argument (0, 20, 39) and the last one (7, 8, 9) differ between them.
            enemyArmada.Add(new Armada_OuterPatroller(calnoNor, 0, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 7));
            enemyArmada.Add(new Armada_SparseInCenter(calnoNor, 0, 3, 20, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 8));
            enemyArmada.Add(new Armada_Patrollers(calnoNor, 0, 3, 39, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 9));

            // Obj appends an object, so obj[objs - 1] is the one just added; it triggers only once
            // on contact and reports collision result 50.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.triggerOnce;
            obj[objs - 1].colResult = 50;
            // PlatEl places the newest element at (15, -3); the next line then shifts that same
            // element by half a grid cell on Y, so it sits between rows.
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y/2f;

            // Names the jump control for the current input: SPACE when the keyboard is in use, A
            // otherwise.
            string jumpBut = (calnoNor.useKeyboard == true) ? ("SPACE") : ("A");
            // Popup page 0 has seven entries; the empty ones stay as blank lines in the message.
            popupString[0][0] = "LEVEL 9:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Deliberately In Space\"";
            popupString[0][3] = "Part 1 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + jumpBut + " to jump up and start level!";

            // Both calls place plat10obj at the same four X values; the second call uses 0
            // wherever the first uses -5.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });


            
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });
            // Each row has 30 layout characters before the '|' and an optional list of
            // space-separated tokens after it, and rows are passed in the order they appear here.
            processLevelString("          p                   | 2,00");
            processLevelString("   +  =---=--    =---=--  +   | 2,00 2,00 2,00 2,00 2,00 2,00");
            processLevelString("         +++      +++         | 2,00 2,00 2,00 2,00 2,00 2,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("       ^              ^       | 2,25 2,25");
            processLevelString("    =---     =---     =---    | enet 2,25 2,25 2,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("           +++^^+++           | 2,50 2,50 2,50 2,50 2,50 2,50 2,50 2,50");
            processLevelString("          =---------          | 2,50");
            processLevelString("                              |");
            processLevelString("  +                        +  | 2,75 2,75");
            processLevelString(" +++                      +++ | 2,75 2,75 2,75 2,75 2,75 2,75");
            processLevelString("            ++++++            | 2,75 2,75 2,75 2,75 2,75 2,75");
            processLevelString("      =----   S.   =----      | 2,75 2,75 2,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("h~~~~~                  h~~~~~| arm2 2,00 2,00");
            processLevelString("=---=---              =---=---| snet 1,00 1,00 1,00 1,00");
            processLevelString("         +          +         | 1,25 1,25");
            processLevelString("         +          +         | 1,25 1,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("       =----      =----       | 1,25 1,25");
            processLevelString(" M                         M  | 1,50 1,50");
            processLevelString(" ++           ++           ++ | 1,50 1,50 1,50 1,50 1,50 1,50");
            processLevelString("   +          ++          +   | 1,50 1,50 1,50 1,50");
            processLevelString("    ^    ^          ^    ^    | 1,50 1,50 1,50 1,50");
            processLevelString("    =--=--          =--=--    | enet 1,50 1,50 1,50 1,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("       +    =--=--    +       | 1,75 1,75 1,75 1,75");
            processLevelString("      +++            +++      | 1,75 1,75 1,75 1,75 1,75 1,75");
            processLevelString("       +              +       | 1,75 1,75");
            processLevelString("                              |");
            processLevelString("            h~~~~~            | arm1 1,00");
            processLevelString("          =---------          | snet 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("    +         D.         +    | 0,50 0,50 0,75");
            processLevelString("   +^+                  +^+   | 0,50 0,50 0,50 0,75 0.75 0,75");
            processLevelString("  =----       ++       =----  | 0,50 0,50 0,50 0,75");
            processLevelString("             +  +             | 0,50 0,50");
            processLevelString("        +    +  +    +        | 0,50 0,50 0,50 0,75");
            processLevelString("       + +    ++    + +       | 0,50 0,50 0,50 0,50 0,75 0,75");
            processLevelString("      =----        =----      | enet 0,50 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          =---------          | none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");



            // Runs once, after every row has been passed in, so it sees the whole layout.
            commitLevelString();



            // Starts the named background song once the level is built.
            AudioHandler.SetAndStartBackSong("address");
        }
    }
}
