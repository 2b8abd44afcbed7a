/*
 * Level_04 builds level 4 in its constructor. It resets the level score, sets a star visual and
 * queues three enemy armadas. It then places the start marker and intro popup and lays two rows of
 * base platforms. Finally it feeds 45 layout rows to processLevelString and commits them before
 * the level's song starts.
 */
using BelvoMex;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using HostileHustle.Visualizations;

namespace HostileHustle
{
    public class Level_04 : PlatformerLevelMaker
    {
        public Level_04(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 128,67,0)
        {
            CalnoNorGame.player[0].levelScore = 0;
            permanentVis = new Vis_bak(calnoNor, VisType.FG, "StarsFG", "StarsBG");


            levelNameString = "LEVEL 4";


            // The armadas take list positions 0, 1 and 2. Tags named arm2, arm1 and arm0 appear in
            // that order from top to bottom in the layout rows below.
            enemyArmada.Add(new Armada_PatrollersZigzags(calnoNor, (int)PDSP.Pilot, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 43));
            enemyArmada.Add(new Armada_ArmoredFortress(calnoNor, (int)PDSP.Pilot, 3, 56, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 46));
            enemyArmada.Add(new Armada_PatrollersZigzagCenter(calnoNor, (int)PDSP.Pilot, 3, 71, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 47));


            //important objs before levelString and commitLevelString
            Obj("MenuScreen\\spr_questionMark");
            // obj[objs - 1] is the last obj entry after the Obj call above. It gets no collision
            // and colResult 50.
            obj[objs - 1].collisionType = CollisionType2D.noCollision;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // The last element, placed by PlatEl(15, -3), moves down half a grid cell; with a
            // gridSize.Y of 64 that would be 32.
            el[els - 1].pos.Y += gridSize.Y * .5f;

            // The prompt names SPACE for keyboard players and A otherwise.
            string button = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 4:";
            popupString[0][1] = "";
            popupString[0][2] = "\"OMG! They've Reached Us!\"";
            popupString[0][3] = "Part 1 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + button + " to jump up and start level!";

            // The two calls share their first numbers and differ only in the second number of each
            // pair: -5 in the first call, 0 in the second.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // Each row has 30 layout characters, a '|', and then a list of tags. In most rows,
            // each placed symbol takes one tag from left to right and '-' takes none, so this
            // row's two '+' cells get two 2,00 tags.
            processLevelString("          +      +            | 2,00 2,00"); //0
            processLevelString("       + +   p    + +         | 2,00 2,00 2,00 2,00 2,00");
            processLevelString("      +  =---------  +        | 2,00 2,00 2,00");
            processLevelString("                              |");
            processLevelString("                              |");

            processLevelString("                              |"); //5
            processLevelString("                              |");
            processLevelString("   =----            =----     | 2,00 2,00");
            processLevelString("+ + + +                       | 2,20 2,20 2,20 2,20");
            processLevelString(" + + +                        | 2,20 2,20 2,20");
            processLevelString("+ + + +                       | 2,20 2,20 2,20 2,20"); //10
            processLevelString("                        + + + | 2,60 2,60 2,60");
            // Besides one tag for each of its eight symbols, this row starts its list with an
            // extra enet word, for nine entries in all.
            processLevelString("=----=---=--    ?--?--   +++  | enet 2,20 2,20 2,20 2,40 2,40 2,60 2,60 2,60");
            processLevelString("                        +++++ | 2,60 2,60 2,60 2,60 2,60");
            processLevelString("                         +++  | 2,60 2,60 2,60");
            processLevelString("                        + + + | 2,60 2,60 2,60"); //15
            processLevelString("                        =--=--| 2,60 2,60");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                  =----       | 2,80"); //20

            processLevelString("           +      +           | 1,00 1,00");
            // 'L.' takes a single tag here, so the row has 3 + 1 + 3 = 7 tags of 1,00.
            processLevelString("          +++ L. +++          | 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                              | arm2");
            processLevelString("                              |");
            // snet comes before the tag for this row's single '=' piece.
            processLevelString("          =---------          | snet 1,00");

            processLevelString("    ++                  ++    | 1,60 1,60 1,20 1,20"); //26
            processLevelString("    ++                  ++    | 1,60 1,60 1,20 1,20");
            processLevelString("                              |");
            processLevelString("   =---                ?---   | 1,60 1,20");
            processLevelString("                              |");

            processLevelString("    ++                  ++    | 1,80 1,80 1,40 1,40"); //31
            processLevelString("    ++                  ++    | 1,80 1,80 1,40 1,40");
            processLevelString("                              | arm1");
            processLevelString("  ?--?--              =--=--  | 0,00 0,00 0,00 0,00");
            processLevelString("    ++                  ++    | 0,00 0,00 0,00 0,00");

            processLevelString("    ++                  ++    | 0,00 0,00 0,00 0,00"); //36
            processLevelString("                              |");
            processLevelString("            +    +            | 0,25 0,25");
            // Both '=' pieces here take the word none instead of a number pair.
            processLevelString("        =----    =----        | none none");
            processLevelString("                              |");

            processLevelString("                              |"); //41
            processLevelString("                              |");
            processLevelString("                              |");
            // The last row carries only the arm0 tag.
            processLevelString("                              | arm0");

            // commitLevelString runs once, after every row has been processed.
            commitLevelString();

            AudioHandler.SetAndStartBackSong("anotheronesmeaning");
        }
    }

}
