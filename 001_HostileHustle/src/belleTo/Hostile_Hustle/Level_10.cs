/*
 * Sets up level 10 entirely in its constructor. It resets the level score, picks a star background
 * with sky texture 3, queues three enemy armadas, and places a question-mark object with a
 * seven-line intro popup. It then lays two rows of starting platforms and feeds the map row by row
 * to processLevelString, and commitLevelString builds it. Rows are read top to bottom; each is 30
 * characters of map, a bar, and then values for that row's marked cells. Background music is
 * started last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex.XD_Game2D;
using BelvoMex;
using BelvoMex.XD_Drawable2D;

namespace HostileHustle
{
	public class Level_10 : PlatformerLevelMaker
	{

        /// <summary>
        /// The three trailing base arguments differ per level (54, 128, 0 here; 0, 57, 128 in
        /// Level_21), and only the base class gives them meaning.
        /// </summary>
        public Level_10(CalnoNorGame game, int gameSlotNum) : base(game, gameSlotNum, 54, 128, 0) 
        {
            // The score is zeroed in the constructor, so every new Level_10 starts from 0.
            CalnoNorGame.player[0].levelScore = 0;
            // Sky number 3 is above zero, so Vis_bak loads the vis\bak3 texture as well as the two
            // scrolling star layers.
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 3, "StarsFG", "StarsBG");
            levelNameString = "LEVEL 10";
            // These three armadas share every argument except the third value (58, 73, 88) and the
            // last one (10, 11, 12). The rows below carry the tokens arm0, arm1 and arm2.
            enemyArmada.Add(new Armada_PatrollersZigzagCenter(calnoNor, 0, 3, 58, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 10));
            enemyArmada.Add(new Armada_3Martinis(calnoNor, 0, 3, 73, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 11));
            enemyArmada.Add(new Armada_Wave(calnoNor, 0, 3, 88, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 12));

            // Obj adds the sprite and objs - 1 indexes it in the next two lines, which disable its
            // collision and set colResult to 50.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.temporarily_disabled;
            obj[objs - 1].colResult = 50;
            // PlatEl places the latest object at column 15, row -3. el[els - 1] is that element,
            // and it is nudged down by half a grid cell.
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * 0.5f;
            // The prompt names the jump button of whichever input is in use: SPACE on the
            // keyboard, A on a gamepad.
            string buttText = (calnoNor.useKeyboard) ? "SPACE" : "A";
            // Popup page 0 has seven lines, and the empty strings hold the title, name, part and
            // prompt on fixed lines.
            popupString[0][0] = "LEVEL 10:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Deliberately In Space\"";
            popupString[0][3] = "Part 2 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttText + " to jump up and start level!";
            // Two rows of four plat10obj platforms sit at horizontal offsets -5, 5, 15 and 25, the
            // first row at -5 and the second at 0. Each array alternates the two coordinates.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // Each row gives one value per marked map character, so the two plus signs here get
            // two values. Row 66 has eleven marks (five +, p, five +) and eleven values. Spaces,
            // dashes and tildes take no value, and leading words such as arm2, snet and enet are
            // extra to the count.
            processLevelString("                +          +  | 2,00 2,00");
            processLevelString("               +++        +++ | 2,00 2,00 2,00 2,00 2,00 2,00");
            processLevelString("              +++++  p   +++++| 2,00 2,00 2,00 2,00 2,00 2,00 2,00 2,00 2,00 2,00 2,00");
            processLevelString("              =--=--=---------| 2,00 2,00 2,00");
            processLevelString("                              |");
            processLevelString("        ++                    | 2,20 2,20");
            processLevelString("       +  +                   | 2,20 2,20");
            processLevelString("      + ^^ +                  | 2,20 2,20 2,20 2,20");
            processLevelString("     =---=---                 | 2,20 2,20");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("              ++              | 2,40 2,40");
            processLevelString("             +  +             | 2,40 2,40");
            processLevelString("          =---------      +   | enet 2,40 2,40");
            processLevelString("                         +++  | 2,40 2,40 2,40");
            processLevelString("                          +   | 2,40");
            processLevelString("                              |");
            processLevelString("                      =--=--  | 2,60 2,60");
            processLevelString("                              |");
            // Going down, the first number falls from 2 to 1 here and to 0 further down, while the
            // second number climbs within each band (2,00 through 2,80 above).
            processLevelString("    M         +               | 1,00 1,00");
            processLevelString("             +++              | 1,00 1,00 1,00");
            processLevelString("            + + +             | 1,00 1,00 1,00");
            processLevelString("      =---    +    =---       | 2,80 1,00 2,80");
            processLevelString("              +               | 1,00");
            processLevelString("              +               | 1,00");
            processLevelString("              +               | 1,00");
            processLevelString("              +               | arm2 1,00");
            processLevelString("         =---=---=---         | snet 1,00 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString(" +                            | 1,50");
            processLevelString("+++                           | 1,50 1,50 1,50");
            processLevelString("=---=--                       | 1,50 1,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // The h takes the single 1,75 value; the tildes after it take none.
            processLevelString("          h~~~~~              | 1,75");
            processLevelString("         =---=---             | 1,75 1,75");
            processLevelString("                             D| 0,00");
            processLevelString("            ++++++          ++| 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("            ++++++         +++| 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            // arm1 leads the list, then thirteen values follow for six +, three ^ and four + in
            // that order.
            processLevelString("            ++++++     ^^^++++| arm1 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("  B               =---=---=---| 0,00 0,00 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("         =---    =---         | snet 0,25 0,75");
            processLevelString("                              |");
            processLevelString("  L   +   +        +          | 0,25 0,25 0,75 0,25");
            processLevelString("     + + + +      + +         | 0,25 0,25 0,75 0,75 0,25 0,25");
            processLevelString("      +   +        +          | 0,25 0,75 0,25");
            processLevelString("       =--=--    =--=--       | 0,75 0,75 0,25 0,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString(" +                          + | 0,85 0,85");
            processLevelString("          =---------          | 0,85");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // The last row marks no cells and carries only arm0.
            processLevelString("                              | arm0");
            // Called once, after every row has been fed in top-to-bottom order.
            commitLevelString();

            // Music starts after the level is built; Level_21 silences it instead.
            AudioHandler.SetAndStartBackSong("descent");
        } // end of constructor
    } // end of class Level_10
} // end of namespace
