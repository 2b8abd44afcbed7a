/*
 * Builds level 7 in its constructor. It resets the level score, sets a background and the level
 * title, queues three enemy armadas, and places a question-mark object and a platform element. It
 * then fills the opening popup text, adds two rows of platforms, and feeds a grid of layout rows
 * through processLevelString. The rows end with commitLevelString, after which the background song
 * starts.
 */
using BelvoMex;
using BelvoMex.XD_Game2D;
using Microsoft.Xna.Framework;
using HostileHustle.Visualizations;

namespace HostileHustle
{
    /// <summary>
    /// Only the constructor is defined here; everything else comes from PlatformerLevelMaker.
    /// </summary>
    public class Level_07 : PlatformerLevelMaker
    {
        public Level_07(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 121, 128, 0)
        {
            // Clears player 0's score for this level before anything is built, so points from
            // earlier levels do not carry into it.
            CalnoNorGame.player[0].levelScore = 0;
            permanentVis = new Vis_bak(calnoNor, 2, "StarsFG", "StarsBG");       
            levelNameString = "LEVEL 7";

            // Each armada gets the same camera, grid sizes, difficulty and random source. Only the
            // fourth argument (0, 26, 53) and the last argument (1, 2, 3) differ. Rows tagged
            // arm2, arm1 and arm0 further down are the only rows with such tags.
            enemyArmada.Add(new Armada_PatrollersZigzags(calnoNor, 0, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 0 + 1));
            enemyArmada.Add(new Armada_Wave(calnoNor, 0, 3, 26, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 1 + 1));
            enemyArmada.Add(new Armada_3Martinis(calnoNor, 0, 3, 53, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 2 + 1));

            Obj("MenuScreen\\spr_questionMark");
            // objs - 1 indexes the object the Obj call just appended, so these two lines must stay
            // directly after that call.
            obj[objs-1].collisionType = CollisionType2D.NotOnCollision;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // Moves the element just placed by half a grid cell on Y. With a gridSize.Y of 32, it
            // shifts by 16.
            this.el[this.els - 1].pos.Y += this.gridSize.Y * 0.5f;

            // The jump prompt names the keyboard key by default and switches to the gamepad button
            // when the keyboard is not in use.
            string buttonString = "SPACE"; if (!calnoNor.useKeyboard) buttonString = "A";
            // The popup's seven lines include blank entries as spacers; the last line ends with
            // the jump hint built above.
            popupString[0][0] = "LEVEL 7:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Farewell to the Atmosphere\"";
            popupString[0][3] = "Part 1 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttonString + " to jump up and start level!";

            // The arrays are x,y pairs, so each call places four platforms ten units apart at x =
            // -5, 5, 15 and 25. The two calls use y = -5 and y = 0.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5,   5, -5,   15, -5,   25, -5 });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0,    5, 0,    15, 0,    25, 0  });
            

            ///////////////////////////////////////////////////////////////////////////////////// LEVEL STUFF ///////

            processLevelString("      p   ++++++              | 2,00 2,00 ++05");
            // Each row has 30 layout characters before the bar and a token list after it. In the
            // rows shown, there is one token per layout item. Here '=---------' counts as one item
            // and each '+' as one, giving three tokens.
            processLevelString("  =---------  ++              | 2,00 2,00 2,00");
            processLevelString("              ++              | 2,40 2,40");
            processLevelString("              ++              | 2,40 2,40");
            // 'h~~~~' takes one token, as do the two '+' signs, so this row lists three.
            processLevelString("        h~~~~ ++              | 2,60 2,40 2,40");
            processLevelString("        =---- ++ =----        | 2,60 2,40 2,40 2,40");
            processLevelString("              ++              | 2,40 2,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("   ++     =---------          | 1,00 1,00 2,80");
            processLevelString("                              |");
            // An armada tag such as arm2 comes before the item tokens and is not counted among
            // them.
            processLevelString("  =---                        | arm2 1,00");
            // 'M' is a single item, so the row's three tokens cover it and the two '+' signs.
            processLevelString("         M         ++         | 1,00 1,00 1,00");
            processLevelString("                              |");
            processLevelString("        ^ ^       =---        | 1,00 1,00 1,00");
            processLevelString("^^     =---              ^^   | 1,00 1,00 1,00 1,00 1,00");
            processLevelString("=---                    =---  | 1,00 1,00");
            processLevelString("              ^^              | 1,00 1,00");
            processLevelString("             =---   ++        | 1,00 1,00 1,00");
            processLevelString("                              |");
            processLevelString("   ^ ^             =---       | 1,00 1,00 1,00");
            processLevelString("   =---                       | 1,00");
            processLevelString("                        ^  ^  | 1,00 1,00");
            processLevelString("         =---    ^^     =---  | 1,00 1,00 1,00 1,00");
            processLevelString("                =---          | 1,00");
            processLevelString("       ++                     | 1,25 1,25");
            processLevelString("              ++              | 1,50 1,50");
            processLevelString("      =---    +  +  =---      | 1,25 1,50 1,50 1,25");
            processLevelString("              ++              | 1,50 1,50");
            processLevelString("                              |");
            processLevelString("                         +    | 1,75");
            processLevelString("            =--=--      + +   | 1,50 1,50 1,75 1,75");
            processLevelString("                         +    | 1,75");
            processLevelString("                              |");
            processLevelString("=---------          =---------| 1,75 1,75");
            processLevelString("                              |");
            processLevelString("                              |");
            // 'S.' takes one token, as 'M.' does further down.
            processLevelString("    S.                        | 0,00");
            processLevelString("    ++                   =----| arm1 0,00 0,00 0,00");
            processLevelString("   +  +                       | 0,00 0,00");
            processLevelString("  + ++ +                      | 0,00 0,00 0,00 0,00");
            processLevelString(" + +  + +                     | 0,00 0,00 0,00 0,00");
            processLevelString("                    h~~~~~~~~~| 0,00");
            processLevelString("=---------          =---------| 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("       +              +       | 0,40 0,40");
            processLevelString("      + + =--------- + +      | 0,40 0,40 0,20 0,40 0,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("      =----        =----      | 0,40 0,40");
            processLevelString("              M.              | 0,60");
            processLevelString("                              |");
            processLevelString("            ++++++            | 0,60 0,60 0,60 0,60 0,60 0,60");
            processLevelString("      =----        =----      | 0,60 0,60");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("              ^^              | 0,80 0,80");
            // Items can take 'none' instead of a number pair; here only the middle platform has
            // one.
            processLevelString("=---      =---------      =---| none 0,80 none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // This row holds no items, only the arm0 tag.
            processLevelString("                              | arm0");

            // Called once, after the last row has been processed.
            commitLevelString();

            // Started last, once the level has been built.
            AudioHandler.SetAndStartBackSong("wastedlife");
        }
    }
}
