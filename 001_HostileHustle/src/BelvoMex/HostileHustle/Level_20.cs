/*
 * Builds level 20 in its constructor. It zeroes the level score, sets permanentVis from the
 * StarsFG and StarsBG art, registers two armadas, places a question-mark sprite, fills the opening
 * popup text and two sets of plat10obj platforms, then feeds the layout rows to processLevelString
 * one at a time. Only after the last row does commitLevelString generate the level, and the
 * background song starts after that. The sprite tweaks rely on obj[objs - 1] and el[els - 1] being
 * the items that the preceding Obj and PlatEl calls just appended.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using BelvoMex;
using BelvoMex.Menu;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Drawable2D;
using HostileHustle.Visualizations;
using BelvoMex.XD_Particles2D;


namespace HostileHustle
{
    public class Level_20 : PlatformerLevelMaker
    {
        public Level_20(CalnoNorGame game, int gameSlotNum) : base(game, gameSlotNum, 0, 80, 128)
        {
            // Starting from 0 here keeps the score for this level separate from whatever was
            // counted before it.
            CalnoNorGame.player[0].levelScore = 0;

            permanentVis = new Visualizations.Vis_bak(calnoNor, 6, "StarsFG", "StarsBG");

            // name of the level
            levelNameString = "LEVEL 20";

            // Create the armadas that show up during this level
            enemyArmada.Add(new Armada_Oval(calnoNor, 0, 3, 117, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff,
                calnoNor.rn, 5));

            // Both armadas get the same camera, grid sizes, player difficulty and calnoNor.rn.
            // They differ only in type and in the value after 3: 117 for the first armada and 143
            // here.
            enemyArmada.Add(new Armada_PatrollerDropperCluster2(calnoNor, 0, 3, 143, cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 5));

            // a question mark
            Obj("MenuScreen\\spr_questionMark");
            // These settings act on obj[objs - 1], the object Obj just created, so they have to
            // follow that call.
            obj[objs - 1].collisionType = CollisionType2D.SoftNoDamage;
            obj[objs - 1].colResult = 50;
            PlatEl(15, -3);
            // PlatEl(15, -3) adds the element, and this line then shifts its Y by half of
            // gridSize.Y.
            el[els - 1].pos.Y += gridSize.Y * .5f;

            // text of the jump button, based on if player is using a keyboard
            string ltString = calnoNor.useKeyboard ? "SPACE" : "A";

            // define the texts for this popup
            popupString[0][0] = "LEVEL 20:";
            // Popup 0 fills indexes 0 to 6, and the jump key name chosen above goes into the last
            // line.
            popupString[0][1] = "";
            popupString[0][2] = "\"Point of No Return\"";
            popupString[0][3] = "Part 3 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + ltString + " to jump up and start level!";


            // Each array goes to PlatElsNoTriggers with plat10obj. Read as pairs, the first values
            // step by 10 from -5 to 25, and the second value is -5 in this call and 0 in the next.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });


            // Each row's layout text is 30 characters wide up to the '|', which keeps the columns
            // aligned from row to row. Space-separated entries follow the '|'. All rows go through
            // processLevelString before commitLevelString builds the level from them.
            processLevelString("     p             +   +      | 1,00 1,00 1,00");
            processLevelString("   =----          +D+ +++     | 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                   +   +      | 1,00 1,00");
            processLevelString("                ?---------    |");
            processLevelString("                              |");
            processLevelString("=---                      {-- | 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("=---                      =-- | 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("  =----                =----  | 1,00 1,00");
            processLevelString("                              |");
            processLevelString("       +  +        +  +       | 1,00 1,00 1,00 1,00");
            processLevelString("        ^^          ^^        | 1,00 1,00 1,00 1,00");
            processLevelString(" +    =--=--      =--=--    + | 1,50 1,00 1,00 1,00 1,00 1,50");
            processLevelString("+++                        +++| 1,50 1,50 1,50 1,50 1,50 1,50");
            processLevelString(" +                          + | 1,50 1,50");
            // Besides number entries, this row carries a ++03 entry, which processLevelString
            // receives like the others.
            processLevelString("^ ^                        ^ ^| 1,50 ++03");
            processLevelString("=----       =--=--       =----| 1,50 1,25 1,25 1,50");
            processLevelString("             ~++~             | 1,25 1,25");
            processLevelString("            +~  ~+            | 1,25 1,25");
            processLevelString("             v  v             | 1,25 1,25");
            processLevelString("    =---    =--=--    =---    | 1,50 1,25 1,25 1,50");
            processLevelString("          +        +          | 1,75 1,75");
            processLevelString("         + +      + +         | 1,75 1,75 1,75 1,75");
            processLevelString("        +   +    +   +        | 1,75 1,75 1,75 1,75");
            processLevelString("        =----?---=----        | 1,75 1,75 1,75");
            processLevelString("                              |");
            processLevelString("                              |");
            // From this row down, the number entries start with 0 instead of 1, and their part
            // after the comma again runs through 00, 25, 50 and 75. The word entries arm1 here and
            // arm0 on the final row are also passed on as they stand.
            processLevelString("         ^          ^         | arm1 0,00 0,00");
            processLevelString("      =---+        +=---      | 0,00 0,00 0,00 0,00");
            processLevelString("          ++      ++          | 0,00 0,00 0,00 0,00");
            processLevelString("          + +    + +          | 0,00 0,00 0,00 0,00");
            processLevelString("=---      +  +B.+  +      =---| 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("+  ~      +  +  +  +      ~ + | 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("+  ~      +  +  +  +      ~ + | 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("+  ~      +  +  +  +      ~ + | 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("+  v      + +    + +      v + | 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("=---      ++      ++      =---| 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("          +        +          | 0,00 0,00");
            processLevelString("                              |");
            processLevelString("      ^^      ++      ^^      | 0,00 0,00 0,25 0,25 0,00 0,00");
            processLevelString("      =---   +  +   =---      | 0,00 0,25 0,25 0,00");
            processLevelString("             ?---             | 0,25");
            processLevelString("                              |");
            processLevelString("           +      +           | 0,50 0,50");
            processLevelString("          + +    + +          | 0,50 0,50 0,50 0,50");
            processLevelString("          =--    }--          | 0,50 0,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          +++^^^^+++          | 0,75 0,75 0,75 0,75 0,75 0,75 0,75 0,75 0,75 0,75");
            processLevelString("    =--=--?--?---?--=--=--    | 0,75 0,75 0,75 0,75 0,75 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");



            // generate the level from the input string
            commitLevelString();

            // start the back song
            AudioHandler.SetAndStartBackSong("stiletto");
        }
    }
}
