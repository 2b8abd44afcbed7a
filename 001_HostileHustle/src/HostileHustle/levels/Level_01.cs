/*
 * Builds the first level by configuring a PlatformerLevelMaker entirely inside its constructor.
 * The constructor resets the player's level score, sets the backdrop and title, and registers
 * three enemy armadas. It then places a marker object and five tutorial images, feeds the layout
 * through processLevelString one row at a time from the top, commits the layout and starts a
 * background song. Each Obj call is followed straight away by edits to obj[objs - 1] and a PlatEl
 * call, so the order of those calls matters. The arm tokens in the rows count down through 2, 1
 * and 0, the indices of the three armadas registered first.
 */
using Microsoft.Xna.Framework;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Game2D;
using BelvoMex;

namespace HostileHustle
{
    /// <summary>
    /// All of the level's content is set up in the constructor; the class declares no members of
    /// its own.
    /// </summary>
    public class Level_01 : PlatformerLevelMaker
    {
        /// <summary>
        /// The game and slot number go to the base constructor together with three fixed integers,
        /// here 128, 0 and 0, which differ from level to level.
        /// </summary>
        public Level_01(BelvoMex.CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 128, 0, 0)
        {
            // Player slot 0's level score is set to zero each time this level is constructed, so
            // building the level again clears it.
            CalnoNorGame.player[0].levelScore = 0;

            permanentVis = new Visualizations.Vis_bak(calnoNor, 0, "RustFG", "StarsBG");

            levelNameString = "LEVEL 1";

            // List order fixes the indices 0, 1 and 2, which the rows below name as arm2, arm1 and
            // arm0 from top to bottom. The fourth argument rises through 16, 37 and 54, and the
            // last through 35, 36 and 37.
            enemyArmada.Add(new Armada_SparseInCenter(calnoNor, 0, 3, 16, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 35));
            enemyArmada.Add(new Armada_PatrollersZigzags(calnoNor, 0, 3, 37, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 36));
            enemyArmada.Add(new Armada_PatrollersArmorRow(calnoNor, 0, 3, 54, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 37));

            // obj[objs - 1] addresses the object just appended, so these two assignments must
            // follow this Obj call directly. Another Obj call placed in between would redirect
            // them to the wrong object.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // The element placed last is moved by half a grid cell on Y. For example, with a
            // gridSize.Y of 32 its Y grows by 16.
            el[els - 1].pos.Y = el[els - 1].pos.Y + gridSize.Y * 0.5f;
            string button;
            // Only the prompt text follows the input mode: SPACE with the keyboard, A otherwise.
            button = calnoNor.useKeyboard ? "SPACE" : "A";
            // Seven entries, indices 0 to 6, make up the first popup, and the empty strings act as
            // blank lines.
            popupString[0][0] = "LEVEL 1:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Training Camp\"";
            popupString[0][3] = "Part 1 of 3:";
            popupString[0][4] = "Learning The Basics";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + button + " to jump up and start level!";

            // xboxString is a fixed literal, so these tutorials load the _xbox images even when
            // useKeyboard is true; only the prompt above switches. tutorial3 uses the _all suffix
            // instead.
            string xboxString = "xbox";
            Obj("Tutorial\\tutorial1_" + xboxString);
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            // Each tutorial image is positioned by the PlatEl call that follows it. The first two
            // use the two-argument form, and the rest pass two more values after the position.
            PlatEl(0, 10);
            Obj("Tutorial\\tutorial2_" + xboxString);
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            PlatEl(20, 19);
            Obj("Tutorial\\tutorial3_all");
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            PlatEl(0, 35, 0, 0);
            Obj("Tutorial\\tutorial4_" + xboxString);
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            PlatEl(20, 45, 1, 60);
            Obj("Tutorial\\tutorial5_" + xboxString);
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            PlatEl(0, 60, 2, 0);


            // The array holds x,y pairs: four positions ten units apart at y -5. The next call
            // repeats them at y 0.
            PlatElsNoTriggers(plat10obj,
                new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj,
                new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // Each row has 30 layout columns before the bar, followed by its tokens. Counting
            // shows one token per symbol such as =, +, ^, ? or p, read left to right, while -
            // takes none. For example, '=--------- +      +' takes 2,00 for the = and 2,50 for
            // each plus sign.
            processLevelString("    +                         | 2,00");
            processLevelString("   +++                        | 2,00 2,00 2,00");
            processLevelString("    +                         | 2,00");
            processLevelString("                              |");
            processLevelString(" p                            | 2.00");
            processLevelString("=--------- +      +           | 2,00 2,50 2,50");
            processLevelString("          +++    +++          | 2,50 2,50 2,50 2,50 2,50 2,50");
            processLevelString("           +      +           | 2,50 2,50");
            processLevelString("          =---------          | 2,50");
            processLevelString("                    +         | 2,50");
            processLevelString("                     +        | 2,50");
            processLevelString("                      +       | 2,50");
            // arm2 is an extra token that is not tied to a column: this row has one plus sign and
            // one numeric pair.
            processLevelString("                       +      | arm2 2,50");
            processLevelString("                =---------    | 1,00");
            processLevelString("                              |");
            // enet and snet also appear on rows that have no symbols, so they are counted apart
            // from the per-column tokens.
            processLevelString("                              | enet");
            processLevelString("=---------                    | 2,00");
            // ++03 stands for three more copies of the pair before it. Here 1,30 1,30 covers the
            // two = symbols, and 1,40 ++03 covers the four plus signs.
            processLevelString("          =--=--      + + + + | 1,30 1,30 1,40 ++03");
            processLevelString("                       + + +  | 1,40 ++02");
            processLevelString("                      + + + + | 1,40 ++03");
            processLevelString("                    =---------| 1,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("            =---=---          | snet 1,40 1,40");
            processLevelString("   +                          | 0,00");
            processLevelString("  +++                         | 0,00 ++02");
            processLevelString(" +++++                        | 0,00 ++04");
            processLevelString("+++ +++                       | arm1 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("=---------                    | 0,00");
            processLevelString("              ++    =---------| 0,00 0,00 0,00");
            processLevelString("             ++++             | 0,00 0,00 0,00 0,00");
            processLevelString("              ++              | 0,00 0,00");
            processLevelString("                              |");
            processLevelString("          =---------          | 0,00");
            processLevelString("                              | enet");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                    =---------| 0,20");
            processLevelString("=---------                    | 0,20");
            processLevelString("                              |");
            processLevelString("             =---             | 0,20");
            processLevelString("                              |");
            processLevelString("                              |");
            // none fills a column's slot where no numeric pair is given; each = still needs one.
            processLevelString("                    =---------| none");
            processLevelString("                              |");
            processLevelString("=--=--                        | none none");
            processLevelString("                              |");
            processLevelString("                              | arm0");
            processLevelString("          =---------          | snet none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("=---------                    | none");
            processLevelString("                              |");
            processLevelString("                    =---------| none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          =--                 | none");
            processLevelString("             =--              | none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");

            // commitLevelString runs once, after every row has been passed in.
            commitLevelString();
            
            // The song starts last, once the layout has been committed.
            AudioHandler.SetAndStartBackSong("bluebird");
        }
    }
}
