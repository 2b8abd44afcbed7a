/*
 * Sets up level 21 in its constructor, the first of a three-part set. It resets the score, uses a
 * star-only background, adds two enemy armadas, places the question-mark object and intro popup,
 * and lays the starting platforms. It then feeds the map rows to processLevelString before
 * commitLevelString. The map follows the same format as Level_10, a 30-character grid, a bar and
 * one value per marked cell, and adds markers such as *>, <*, S, v, ? and D. Audio is silenced at
 * the end instead of starting a song.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex.XD_Game2D;
using BelvoMex;
using BelvoMex.XD_Drawable2D;

namespace HostileHustle
{
	public class Level_21 : PlatformerLevelMaker
	{
        /// <summary>
        /// Trailing base arguments 0, 57, 128 differ from Level_10's 54, 128, 0, and their meaning
        /// belongs to the base class.
        /// </summary>
        public Level_21(CalnoNorGame game, int gameSlotNum) : base(game, gameSlotNum, 0, 57, 128) 
        {
            // Zeroed in the constructor, so every new Level_21 starts with a level score of 0.
            CalnoNorGame.player[0].levelScore = 0;
            // Sky number 0 fails the skynum > 0 test in Vis_bak, so no sky texture loads and only
            // the two star layers are drawn.
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 0, "StarsFG", "StarsBG");
            levelNameString = "LEVEL 21";
            // Only two armadas are added here, with third values 0 and 41 and ids 22 and 23. The
            // rows below carry arm1 and arm0 but no arm2.
            enemyArmada.Add(new Armada_PatrollersArmorRow(calnoNor, 0, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 22));
            enemyArmada.Add(new Armada_PatrollersDroppers(calnoNor, 0, 3, 41, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 23));
            
            // objs - 1 indexes the sprite Obj just added; its collision is disabled and colResult
            // is set to 50.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.temporarily_disabled;
            obj[objs - 1].colResult = 50;
            // Placed at column 15, row -3, then lowered by half a grid cell through el[els - 1].
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * 0.5f;
            // SPACE is named when the keyboard is in use, A otherwise.
            string buttText = (calnoNor.useKeyboard) ? "SPACE" : "A";
            // Popup page 0 keeps seven lines with blanks as spacers; only the level name and part
            // line differ from Level_10.
            popupString[0][0] = "LEVEL 21:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Magnificent Desolation\"";
            popupString[0][3] = "Part 1 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttText + " to jump up and start level!";
            // Same two rows of four platforms as Level_10, at rows -5 and 0.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // The top row holds the player marker p, which takes the row's one value.
            processLevelString("                  p           | 1,00");
            // Five = marks take five values, and the dashes between them take none.
            processLevelString("=----    =--=--=----=---------| 1,00 1,00 1,00 1,00 1,00");
            // Each *> and <* pair counts as one cell, so with the + this row has three values.
            processLevelString("*>                 <*       + | 1,00 1,00 1,00");
            processLevelString("                           +S+| 1,00 1,00 1,00");
            processLevelString("                            + | 1,00");
            processLevelString("  +  =----  +  =----  +  =----| 1,00 1,00 1,00 1,00 1,00 1,00");
            // Rows holding only ~ carry no values; each column of ~ ends in a v, which does take a
            // value, as in the rows below.
            processLevelString("               ~   ~          |");
            processLevelString("               ~   ~          |");
            processLevelString("               ~   ~          |");
            processLevelString("=----  +  =----~ + ~=----  +  | 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("               ~   ~          |");
            processLevelString("               ~   ~          |");
            processLevelString(" +             v   v          | 1,00 1,00 1,00");
            processLevelString("+++  =----  +  =----  +  =----| 1,00 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString(" +   ~   ~     ~   ~          | 1,00");
            processLevelString("     ~   ~     ~   ~          |");
            processLevelString("     v   v     v   v          | 1,00 1,00 1,00 1,00");
            // snet leads the list without a cell, so the six = marks take the six 1,00 values.
            processLevelString("=---------=---=---=---    =---| snet 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                       =---   | 1,20");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("               +    =---=---  | 1,60 1,40 1,40");
            processLevelString("              +               | 1,60");
            processLevelString("             +                | 1,60");
            processLevelString("            +++               | 1,60 1,60 1,60");
            processLevelString("             +++              | 1,60 1,60 1,60");
            // ? counts like =: two =, three + and three ? give eight values, the =s taking 1,80.
            processLevelString("  =---=---    +++ ?---?---?---| 1,80 1,80 1,60 1,60 1,60 1,60 1,60 1,60");
            processLevelString("*>             +              | 0,00 1,60");
            processLevelString("              +             B | 1,60 0,00");
            processLevelString("             +                | 1,60");
            processLevelString("                              |");
            // enet and arm1 both lead the list, and the two = marks take the 0,00 values.
            processLevelString("=---     =---------           | enet arm1 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("+                        +    | 0,00 0,00");
            processLevelString("+  =---                 +++   | 0,00 0,00 0,00 0,00 0,00");
            processLevelString("+  ~                     +    | 0,00 0,00");
            processLevelString("+  ~                          | 0,00");
            processLevelString("+  ~+                    +    | 0,00 0,00 0,00");
            processLevelString("+  ~+  =---             +++   | 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("+  ~+  ~                 +    | 0,00 0,00 0,00");
            processLevelString("+  ~+  ~                      | 0,00 0,00");
            processLevelString("+  ~+  ~+                +    | 0,00 0,00 0,00 0,00");
            processLevelString("+  ~+  ~+  =---         +++   | 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("+  ~+  ~+  ~             +    | 0,00 0,00 0,00 0,00");
            // M counts as a cell like +, so five marks get five values.
            processLevelString("+M ~+  ~+  ~+                 | 0,00 0,00 0,00 0,00 0,00");
            processLevelString("+  v+  v+  v+                 | 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("=---------=--=--              | snet 0,00 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("           =---=---           | 0,25 0,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("+                            +| 0,25 0,25");
            processLevelString("++      =----    =----      ++| 0,25 0,25 0,50 0,50 0,25 0,25");
            // D. takes a single value, the 0,75 between three + on each side.
            processLevelString("+++           D.           +++| 0,25 0,25 0,25 0,75 0,25 0,25 0,25");
            processLevelString("=--           ++           =--| enet 0,25 0,75 0,75 0,25");
            processLevelString("             ++++             | 0,75 0,75 0,75 0,75");
            processLevelString("            + ++ +            | 0,75 0,75 0,75 0,75");
            processLevelString("      =----+  ++  +=----      | 0,75 0,75 0,75 0,75 0,75 0,75");
            processLevelString("              ++              | 0,75 0,75");
            processLevelString("              ++              | 0,75 0,75");
            processLevelString("              ++              | 0,75 0,75");
            processLevelString("              ++              | 0,75 0,75");
            // none stands in the value list for each long platform, in place of a number pair.
            processLevelString("=---------    ++    =---------| none 0,75 0,75 none");
            processLevelString("              ++              | 0,75 0,75");
            processLevelString("              ++              | 0,75 0,75");
            processLevelString("              ++              | 0,75 0,75");
            processLevelString("              ++              | 0,75 0,75");
            // The bottom row carries only arm0 and marks no cells.
            processLevelString("                              | arm0");
            // Builds the level from every row fed above.
            commitLevelString();

            // The level starts without background music, unlike Level_10, which starts a song
            // here.
            AudioHandler.Silence();
        } // end of constructor
    } // end of class Level_21
} // end of namespace
