/*
 * Builds level 18, the first of three parts titled "Point of No Return", in its constructor. It
 * uses the same steps as the other levels: reset the level score, set the backdrop and name, and
 * add three armadas. It then places the popup marker, lays the plat10 rows and processes the tile
 * layout row by row before committing it. The layout here is longer and mixes more symbol kinds
 * than level 8, including '~' runs ending in 'v', mirrored f> and <f pairs, and '}' / '{' edges.
 * Its tokens include ++NN codes and an enet marker alongside the arm tokens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;

//Parent namespace, used for ordering class files in directories
namespace HostileHustle
{
    public class Level_18 : PlatformerLevelMaker
    {
        /// <summary>
        /// The three numbers after gameSlotNum differ from level to level (0, 124, 128 here) and
        /// are passed on to the base class unchanged.
        /// </summary>
        public Level_18
            (CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 0, 124, 128)
        {

            // Zeroed first so this level's score counts only what is earned here.
            CalnoNorGame.player[0].levelScore = 0;


            // The backdrop setting 6 is shared with level 19, the next part of the same three-part
            // title.
            permanentVis = new Visualizations.Vis_bak
              ( calnoNor, 6, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 18";

            // The three armadas take ids 1, 2 and 3 as their last argument. The value just before
            // cam (0, 29, 63) rises with each one added.
            enemyArmada.Add(
              new Armada_PatrollerDropperCluster3(
                calnoNor, 0, 3, 0,
                cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 1));


            enemyArmada.Add(
              new Armada_ZigZagsDroppers(
                calnoNor, 0, 3, 29,
                cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 2));
            enemyArmada.Add(
              new Armada_PatrollerDropperCluster(
                calnoNor, 0, 3, 63,
                cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 3));


            #region POPUP TRIGGER
            // The popup marker takes no part in collision, and its colResult is 50. Both settings
            // index objs - 1, so they must stay directly after Obj.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.None;
            obj[objs - 1].colResult = 50;

            // The element PlatEl just added is lowered or raised half a grid cell in Y; for
            // example, a gridSize.Y of 40 adds 20.
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * 0.5f;
            string buttonToPush = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 18:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Point of No Return\"";
            popupString[0][3] = "Part 1 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttonToPush + " to jump up and start level!";
            #endregion


            #region plat10s
            // Two calls place four plat10 platforms each. Both use x values -5, 5, 15 and 25, with
            // y at -5 for the first call and 0 for the second.
            int[] o = new int[]{-5, -5, 5, -5, 15, -5, 25, -5};
            PlatElsNoTriggers(plat10obj, o);

            o = new int[]{-5, 0, 5, 0, 15, 0, 25, 0};
            PlatElsNoTriggers(plat10obj, o);
            #endregion plat10s
            

	        #region LEVEL LAYOUT
            // The first row pairs a plain numeric token with a ++02 token. The ++NN form comes
            // back further down as ++03 and ++09.
            processLevelString(
              "          p   ++              | 2,00 ++02");
            processLevelString(
              "      =---------    =----+    | 2,00 2,50 2,50");
            processLevelString(
              "f>                    ~   +   | 2,50 2,50");
            processLevelString(
              "                      ~    +  | 2,50");
            processLevelString(
              "                      ~     + | 2,50");
            processLevelString(
              "       +              ~  =----| 2,50 2,50");
            processLevelString(
              "      + +             ~       | 2,50 2,50");
            processLevelString(
              "       +              ~       | 2,50");
            processLevelString(
              "                      v       | 2,50");
            processLevelString(
              "     =----          =----     | 2,50");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "=--         =--=--         =--| 2,75 ++03");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            // The '~' marks in columns 10 and 19 on the rows below run straight down to the '?'
            // row and end in 'v' one row after it. These characters line up column by column, so
            // shifting one breaks the run.
            processLevelString(
              "   }--+++{--      }--+++{--   | 1,00 ++09");
            // On this row arm2 stands alone, on a line that holds only '~' marks.
            processLevelString(
              "          ~        ~          | arm2");
            processLevelString(
              "          ~        ~          |");
            processLevelString(
              "          ~        ~          |");
            processLevelString(
              "?---------~        ~?---------| 1,00 1,00");
            processLevelString(
              "          v        v          | 1,00 1,00");
            processLevelString(
              "    +     =---------     +    | 1,20 1,20 1,20");
            processLevelString(
              "   + +                  + +   | 1,20 1,20 1,20 1,20");
            processLevelString(
              "   + +        ++        + +   | 1,20 1,20 1,40 1,40 1,20 1,20");
            processLevelString(
              "    +        +  +        +    | 1,20 1,40 1,40 1,20");
            // Here enet is given as a token on a row that has a single platform.
            processLevelString(
              "          =---------          | enet 1,40");
            processLevelString(
              "   + +      +    +      + +   | 1,20 1,20 1,60 1,60 1,20 1,20");
            processLevelString(
              "   +L+     +      +     +S+   | 1,20 1,20 1,20 1,60 1,60 1,20 1,20 1,20");
            processLevelString(
              "   + +    +        +    + +   | 1,20 1,20 1,60 1,60 1,20 1,20");
            processLevelString(
              "         +=---------+         | 1,80 1,80 1,60");
            // The f> at the left edge here is mirrored by <f at the right edge on the next row.
            processLevelString(
              "f>      +            +        | 1,80 1,80 1,80");
            processLevelString(
              "       +              +     <f| 1,80 1,80 1,80");
            processLevelString(
              "      +                +      | 1,80 1,80");
            processLevelString(
              "    }--}--          {--{--    | 1,80 1,80 1,80 1,80");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "M                            M| 0,00 0,00");
            // arm1 marks the boundary where the token prefixes switch from 1 to 0.
            processLevelString(
              "    =--=--          =--=--    | arm1 0,00 0,00 0,00 0,00");
            processLevelString(
              "      ~                ~      |");
            processLevelString(
              "      ~                ~      |");

            processLevelString(
              "      ~    ^ ^  ^ ^    ~      | 0,00 0,00 0,00 0,00");
            processLevelString(
              "=---  ~   =---------   ~  =---| 0,00 0,00 0,00");
            processLevelString(
              "      ~    ~      ~    ~      |");
            processLevelString(
              "      ~    ~      ~    ~      |");
            processLevelString(
              "      v    ~  D.  ~    v      | 0,00 0,00 0,00");
            processLevelString(
              "   =---=-- ~      ~ =---=--   | 0,00 0,00 0,00 0,00");
            processLevelString(
              "           ~      ~           |");
            processLevelString(
              "           ~      ~           |");

            processLevelString(
              "   +       v      v        +  | 0,25 0,00 0,00 0,25");
            // This row's *> and <* sit at opposite ends, each flanked by '+' marks, and its nine
            // tokens cover both sides.
            processLevelString(
              "*>+ +   =----=---=----    + <*| 0,25 0,25 0,25 0,00 0,00 0,00 0,25 0,25 0,25");
            processLevelString(
              "   +                       +  | 0,25 0,25");
            processLevelString(
              "       +              +       | 0,50 0,50");
            processLevelString(
              "=---   +              +   =---| 0,25 0,50 0,50 0,25");
            processLevelString(
              "       +      ++      +       | 0,50 0,75 0,75 0,50");
            processLevelString(
              "      =----  +  +  =----      | 0,50 0,75 0,75 0,50");
            processLevelString(
              "              ++              | 0,75 0,75");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "          =---------          | 0,75");
            processLevelString(
              "                              |");
            // From this point the rows carry only "none" tokens or nothing, down to the arm0 row
            // at the bottom.
            processLevelString(
              "=---                      =---| none none");

            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "      =----        =----      | none none");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              | arm0");
            // Commits the layout after its last row, arm0, has been passed.
            commitLevelString();
            #endregion LEVEL LAYOUT

            // The song is set only after the level is complete.
            AudioHandler.SetAndStartBackSong("descent");
        }

    }
}
