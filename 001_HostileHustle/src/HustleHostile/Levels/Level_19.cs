/*
 * Builds level 19, part 2 of "Point of No Return", in its constructor. The steps match the other
 * levels: reset the score, set the backdrop and name, add armadas, place the popup marker, lay the
 * plat10 rows, and process then commit the tile layout. This level adds only two armadas, and its
 * layout carries just the arm1 and arm0 tokens to match. The song is set last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;

//Parent namespace, used for ordering class files in directories
namespace HostileHustle
{
    public class Level_19 : PlatformerLevelMaker
    {
        /// <summary>
        /// The base receives the slot number plus three fixed values, 0, 102 and 128, for this
        /// level.
        /// </summary>
        public Level_19
            (CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 0, 102, 128)
        {

            // The per-level score restarts at zero before anything that can add to it exists.
            CalnoNorGame.player[0].levelScore = 0;


            // Uses backdrop setting 6, the same as level 18.
            permanentVis = new Visualizations.Vis_bak
              ( calnoNor, 6, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 19";

            // Only two armadas, ids 2 and 3, are added here. Their values before cam (29 and 63)
            // and their types are the same as level 18's second and third armadas.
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
            // The question-mark sprite's collision is turned off and its colResult set to 50.
            // These lines must follow Obj directly, since objs - 1 means the object added last.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.None;
            obj[objs - 1].colResult = 50;

            // The newest element, at (15, -3), is shifted by gridSize.Y * 0.5f; a grid 24 high
            // gives a 12-unit shift.
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * 0.5f;
            // On a keyboard the prompt says "SPACE"; otherwise it says "A".
            string buttonToPush = calnoNor.useKeyboard ? "SPACE" : "A";
            // This popup's text has the same seven-line layout as level 18's, changing only the
            // level number and the part count.
            popupString[0][0] = "LEVEL 19:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Point of No Return\"";
            popupString[0][3] = "Part 2 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttonToPush + " to jump up and start level!";
            #endregion


            #region plat10s
            // These values place four platforms at x -5, 5, 15 and 25, first at y -5 and then at y
            // 0.
            int[] o = new int[]{-5, -5, 5, -5, 15, -5, 25, -5};
            PlatElsNoTriggers(plat10obj, o);

            o = new int[]{-5, 0, 5, 0, 15, 0, 25, 0};
            PlatElsNoTriggers(plat10obj, o);
            #endregion plat10s
            
            #region LEVEL LAYOUT
            
            // The opening row carries a ++02 token after its two numeric ones, and the same ++02
            // code comes back near the bottom of the layout.
            processLevelString(
              "  p                       +++ | 1,00 1,00 ++02");
            processLevelString(
              "=----                    =----| 1,00 1,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            // *> and <* face each other across the middle here, each next to a '+' group.
            processLevelString(
              "=---- *>  +        +  <* =----| 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString(
              "         +++      +++         | 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString(
              "          +        +          | 1,00 1,00");
            processLevelString(
              "                              |");

            processLevelString(
              "      =----+      +=----      | 1,00 1,00 1,00 1,00");
            processLevelString(
              "            +    +            | 1,00 1,00");
            processLevelString(
              "             +  +             | 1,00 1,00");
            processLevelString(
              "             =---             | 1,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            // Rows 583 to 591 frame an 'M' inside columns of '+' on both sides. Each row's token
            // list has the 1,50 prefix.
            processLevelString(
              "  + +                    + +  | 1,50 1,50 1,50 1,50");
            processLevelString(
              "  + +     =---------     + +  | 1,50 1,50 1,25 1,50 1,50");
            processLevelString(
              "  +M+                    +M+  | 1,50 1,50 1,50 1,50 1,50 1,50");
            processLevelString(
              "  + +                    + +  | 1,50 1,50 1,50 1,50");
            processLevelString(
              "  + +                    + +  | 1,50 1,50 1,50 1,50");
            processLevelString(
              "?---------          ?---------| 1,50 1,50");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            processLevelString(
              "             ^^^^             | 1,75 1,75 1,75 1,75");
            processLevelString(
              "          =---------          | 1,75");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            // Prefix 0 starts at this row, and arm1 follows two rows down.
            processLevelString(
              "          +        +          | 0,00 0,00");
            processLevelString(
              "         + +      + +         | 0,00 0,00 0,00 0,00");
            // arm1 shares this row with two '?' platforms.
            processLevelString(
              "         ?---    ?---         | arm1 0,00 0,00");
            processLevelString(
              "=----         ++         =----| 0,00 0,00 0,00 0,00");
            processLevelString(
              "             +  +             | 0,00 0,00");
            processLevelString(
              "              ++              | 0,00 0,00");
            processLevelString(
              "    h~~~~~          h~~~~~    | 0,00 0,00");
            processLevelString(
              "    =--=--          =--=--    | 0,00 0,00 0,00 0,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "         =---=---=---         | 0,00 0,00 0,00");
            processLevelString(
              "                              |");

            // The left-hand '+' cluster around D uses 0,60 tokens, while the right-hand column
            // uses 0,20.
            processLevelString(
              " +                          + | 0,60 0,20");
            processLevelString(
              "+D+                        + +| 0,60 0,60 0,60 0,20 0,20");
            processLevelString(
              " +--                        + | 0,20 0,20");
            processLevelString(
              "   }--    =---------   ?---   | 0,20 0,20 0,20");
            processLevelString(
              " +                            | 0,60");
            processLevelString(
              "+ +                           | 0,60 0,60");
            processLevelString(
              " +                            | 0,60");
            processLevelString(
              "   =---                       | 0,40");
            processLevelString(
              " +                     ^^     | 0,60 0,60 0,60");
            processLevelString(
              "+ +                    =---=--| 0,60 0,60 0,60 0,60");

            processLevelString(
              " +           ^^       +       | 0,60 0,60 0,60 1,00");
            // This row repeats the ++02 token from the first row.
            processLevelString(
              "?---------   =---=-- +++      | 0,60 0,60 0,60 0,60 ++02");
            processLevelString(
              "                      +       | 0,60");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            // The final, empty row exists to carry arm0.
            processLevelString(
              "                              | arm0");
            
            // Committed once all rows, including the arm0 row, have been processed.
            commitLevelString();
            #endregion LEVEL LAYOUT

            // The background song starts after the level is built.
            AudioHandler.SetAndStartBackSong("anotheronesmeaning");
        }

    }
}
