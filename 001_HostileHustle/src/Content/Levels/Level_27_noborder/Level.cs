/*
 * Builds level 27 in the Level_27 constructor. After the PlatformerLevelMaker base takes its three
 * numbers, the constructor resets player 0's score, sets a boss-style starfield, queues two
 * armadas, adds a solid question-mark object and writes the popup text. It then feeds the course
 * to processLevelString row by row. commitLevelString closes the layout before the background song
 * starts.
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
    public class Level_27 : PlatformerLevelMaker
    {
        public Level_27(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 77, 0, 128)
        {

            // Only player slot 0 is reset here, and the armadas below take their difficulty from
            // the same slot.
            CalnoNorGame.player[0].levelScore = 0;

            permanentVis = new Vis_bak(calnoNor, 0, "StarsFGBoss", "StarsEerieBG");
            levelNameString = "LEVEL 27";

            // Only two armadas are queued here, with fourth values 33 and 57 and last values 28
            // and 29. To match, the tails below carry only arm1 and arm0.
            enemyArmada.Add(new Armada_PatrollersDroppers(calnoNor, 0, 3, 33, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 28));
            enemyArmada.Add(new Armada_EverythingCluster(calnoNor, 0, 3, 57, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 29));

            Obj("MenuScreen\\spr_questionMark");
            // The index objs - 1 is the object Obj just added, so this pair of settings must
            // follow that call at once.
            obj[objs - 1].collisionType = CollisionType2D.Solid;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // els - 1 is the element PlatEl just created. Its Y gains half a grid cell, for
            // example 16 units when gridSize.Y is 32.
            el[els - 1].pos.Y += gridSize.Y * .5f;
            // The final popup line names SPACE when useKeyboard is set and A otherwise.
            string str = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 27:";
            popupString[0][1] = "";
            popupString[0][2] = "\"OMG! I've Reached Them!\"";
            popupString[0][3] = "Part 1 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + str + " to jump up and start level!";

            //=====================
            // Level Design
            //=====================

            //Lead-in
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            // This call repeats the lead-in above with every other value changed from -5 to 0.
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });
            processLevelString("            p                 | 1,00");
            processLevelString("        =---------=---        | 1,00 1,00");
            processLevelString("          ~    ~              |");
            processLevelString("          ~    ~              |");
            // '1,00 ++06' stands beside seven marks, one plus six: four '^', two 'v' and one '='
            // run.
            processLevelString("    ^^  ^^v    v     =--      | 1,00 ++06");
            // '1,00 ++04' covers this row's five '=' runs.
            processLevelString("    =---=--    =--=--    =----| 1,00 ++04");
            //patroller example
            processLevelString(" D   ~                   +    | 1,00 1,00 1,00");
            processLevelString("     ~                  + + <f| 1,00 1,00 1,00");
            // The three marks here ('^', '^', 'v') match '1,00 ++02'.
            processLevelString("^  ^ v                        | 1,00 ++02");
            processLevelString("=---=--  =----  =--=--  =--=--| 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("  +                           | 1,25");
            processLevelString(" +++                          | 1,25 1,25 1,25");
            processLevelString("+++++                         | 1,25 1,25 1,25 1,25 1,25");
            processLevelString("             +                | 1,75");
            processLevelString("?---------  + +        +   +  | 1,25 1,75 1,75 1,50 1,50");
            processLevelString("           + + +       +   +  | 1,75 1,75 1,75 1,50 1,50");
            processLevelString("           + + +      + + + + | 1,75 1,75 1,75 1,50 1,50 1,50 1,50");
            processLevelString("            + +               | 1,75 1,75");
            processLevelString("             +                | 1,75");
            processLevelString("          =---=--    =---=----| 1,75 1,75 1,50 1,50");
            processLevelString("   S                          | 0,00");

            //zigger example
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // 'arm1' leads the tail without a mark of its own, and the three '0,00' entries go
            // with the '+' and the two '=' runs.
            processLevelString("   +          =--=--          | arm1 0,00 0,00 0,00");
            processLevelString("  +++                         | 0,00 0,00 0,00 0,00 0,00");
            processLevelString("f> +                        <f| 0,00");
            processLevelString("            h~~~~~            | 0,00 0,00 0,00 0,00 0,00 0,00");
            // 'snet' precedes six values, one for each of the row's six '=' runs.
            processLevelString("=---=--     =--=--     =---=--| snet 0,00 0,00 0,00 0,00 0,00 0,00");
            //zigger example
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("    ?----?---    ?---?----    | 0,00 0,00 0,00 0,00");
            processLevelString("             <**>             | 0,25 0,25");
            processLevelString("                              |");
            processLevelString("             +  +             | 0,25 0,25");
            //sniper example
            processLevelString("                              |");
            processLevelString("=----       =--=--       =----| 0,00 0,20 0,20 0,00");
            processLevelString("          +        +          | 0,50 0,50");
            // Each 'M' takes one of the two '0,25' entries.
            processLevelString(" M                          M | 0,25 0,25");
            processLevelString("          +        +          | 0,50 0,50");
            processLevelString("=--                        =--| 0,25 0,25 0,25 0,25");
            processLevelString("          +        +          | 0,50 0,50");
            processLevelString("                              |");
            processLevelString("          +        +          | 0,50 0,50");
            //dropper example
            processLevelString("  }--     =---------   {--    | enet 0,25 0,50 0,25");
            processLevelString("        +            +        | 0,75 0,75");
            processLevelString("                              |");
            processLevelString("        +            +        | 0,75 0,75");
            processLevelString("                              |");
            processLevelString("        =---------=---        | 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            //healers
            processLevelString("  +                        +  | 0,99 0,99");
            // The outer '+' marks take 0,99, while the three '=' runs in the middle take 'none'.
            processLevelString(" + + =----=---------=---- + + | 0,99 0,99 none none none 0,99 0,99");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");
            // This closes the layout, so every row must already have been processed, in the order
            // written.
            commitLevelString();

            AudioHandler.SetAndStartBackSong("contrast");
        }
    }
}
