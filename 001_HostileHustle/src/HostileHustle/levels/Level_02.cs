/*
 * Sets up the second level in the same order as the first: score reset, backdrop, title, four
 * armadas, a marker object and three tutorial images. It then places two rows of base elements and
 * passes the layout in row by row, committing it before the song starts. The arm tokens in the
 * rows run from arm3 down to arm0, matching the four armadas registered first. The file also
 * declares PlatSafetyNet, a world element that stores an easyOnly flag and hides itself during
 * construction.
 */
using Microsoft.Xna.Framework;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Game2D;
using BelvoMex;

namespace HostileHustle
{
    public class Level_02 : PlatformerLevelMaker
    {
        /// <summary>
        /// The three fixed integers passed to the base here are 128, 22 and 0.
        /// </summary>
        public Level_02(BelvoMex.CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 128, 22, 0)
        {
            CalnoNorGame.player[0].levelScore = 0;

            permanentVis = new Visualizations.Vis_bak(calnoNor, 0, "RustFG", "StarsBG");

            levelNameString = "LEVEL 2";

            // Four armadas give indices 0 to 3, and the fourth argument rises through 0, 21, 35
            // and 46.
            enemyArmada.Add(new Armada_SparseInCenter(calnoNor, 0, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 38));
            enemyArmada.Add(new Armada_OuterPatroller(calnoNor, 0, 3, 21, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 39));
            enemyArmada.Add(new Armada_Wave(calnoNor, 0, 3, 35, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 40));
            enemyArmada.Add(new Armada_ArmoredFortress(calnoNor, 0, 3, 46, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 41));

            // Edits through obj[objs - 1] must come straight after Obj, because that index points
            // at the newest object.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // Half a grid cell is added to the Y of the element just placed; with a gridSize.Y of
            // 32 it moves by 16.
            el[els - 1].pos.Y = el[els - 1].pos.Y + gridSize.Y * 0.5f;

            string button;
            // SPACE is shown for keyboard play and A otherwise; nothing else depends on
            // useKeyboard.
            button = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 2:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Training Camp\"";
            popupString[0][3] = "Part 2 of 3:";
            popupString[0][4] = "More Power!";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + button + " to jump up and start level!";

            // Only tutorial7 takes the fixed xbox suffix, while tutorial6 and tutorial8 use _all,
            // so no image choice depends on useKeyboard.
            string xboxString = "xbox";
            Obj("Tutorial\\tutorial6_all");
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            PlatEl(0, 10);
            Obj("Tutorial\\tutorial7_" + xboxString);
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            // The four-argument PlatEl calls pass two more values after the position: here 0 and
            // 0, and below 2 and 50.
            PlatEl(20, 29, 0, 0);
            Obj("Tutorial\\tutorial8_all");
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            PlatEl(0, 50, 2, 50);

            PlatElsNoTriggers(plat10obj,
                new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj,
                new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // Rows get one token per symbol column, so each of the two plus signs here takes 3,00.
            processLevelString("                          +  +| 3,00 3,00");
            processLevelString("                          +  +| 3,00 3,00");
            processLevelString("                          +  +| 3,00 3,00");
            // p takes a slot too, so '+p +' yields three 3,00 entries.
            processLevelString("                          +p +| 3,00 3,00 3,00");
            // Pairs follow the columns left to right: the two ^ take 3,25 and the two = take 3,00.
            processLevelString("              ^   ^     =--=--| 3,25 3,25 3,00 3,00");
            processLevelString("             =--=---          | 3,25 3,25");
            processLevelString("                 +            | 3,60");
            processLevelString("                +++           | 3,60 3,60 3,60");
            processLevelString("                 +            | 3,60");
            processLevelString("=---------                    | 2,50");
            processLevelString("               =----          | 3,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm3");
            // snet is an extra leading token; after it, the + takes 2,25 and the = takes 2,00.
            processLevelString("                +   =---------| snet 2,25 2,00");
            processLevelString("                 +            | 2,25");
            processLevelString("           ++++++++           | 2,25 2,25 2,25 2,25 2,25 2,25 2,25 2,25");
            processLevelString("                 +            | 2,25");
            processLevelString("                +             | 2,25");
            processLevelString("=---------=---------         +| 2,25 2,25 2,25");
            processLevelString("                            ++| 2,25 2,25");
            // Letters such as L take a slot like any other symbol, so '^^ ++L' gives five pairs.
            processLevelString("                        ^^ ++L| 2,25 2,25 2,25 2,25 2,25");
            processLevelString("                      =--=----| 2,25 2,25");
            processLevelString("                              |");
            processLevelString("           ++                 | arm2 2,75 2,75");
            processLevelString("          +  +                | 2,75 2,75");
            processLevelString("         =---------           | 1,00");
            processLevelString("                              |");
            processLevelString("   +                  ^    ^  | 1,25 0,00 0,00");
            // '+S+' and the = use four slots: S gets the second 1,25 and the = gets 0,00.
            processLevelString("  +S+               =---------| 1,25 1,25 1,25 0,00");
            processLevelString("   +                          | 1,25");
            processLevelString(" =----                        | enet 1,50");
            processLevelString("                              |");
            processLevelString("              ++              | 1,75 1,75");
            processLevelString("             ++++             | 1,75 1,75 1,75 1,75");
            processLevelString("       =----++++++            | 1,75 1,75 1,75 1,75 1,75 1,75 1,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("  +    +                      | arm1 0,00 0,00");
            processLevelString(" +^+  +^+                     | 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("=---------          =---------| snet 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          =---------          | 0,20");
            processLevelString("  +                           | 0,40");
            processLevelString(" +++                       +  | 0,40 0,40 0,40 0,60");
            // M takes a slot as well, so '+M+' accounts for three of the 0,60 entries, with the
            // leading + taking 0,40.
            processLevelString("  +                       +M+ | 0,40 0,60 0,60 0,60");
            processLevelString("=---------            ^    +  | 0,40 0,60 0,60");
            processLevelString("                    =----     | enet 0,60");
            processLevelString("              ++              | 0,80 0,80");
            processLevelString("             ++++             | 0,80 0,80 0,80 0,80");
            processLevelString("              ++              | 0,80 0,80");
            processLevelString("          =---------          | 0,80");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");

            // The layout is committed once, after the final row.
            commitLevelString();
            
            AudioHandler.SetAndStartBackSong("address");
        }
    }

    /// <summary>
    /// Hide runs in the constructor, so every PlatSafetyNet starts hidden, whatever the value of
    /// easyOnly.
    /// </summary>
    public class PlatSafetyNet : PlatformerWorldElement
    {
        /// <summary>
        /// Set once from the constructor argument; this class never reads it itself.
        /// </summary>
        public bool easyOnly;

        public PlatSafetyNet(CalnoNorGame game, GameObj2D gameObj,
            bool easyOnly)
            : base(game, gameObj)
        {
            this.easyOnly = easyOnly;
            Hide();
        }
    }
}
