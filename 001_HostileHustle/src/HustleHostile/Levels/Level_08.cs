/*
 * Builds level 8 entirely in its constructor. It resets the player's level score, sets the star
 * backdrop and level name, and queues three enemy armadas. It then places the question-mark popup
 * that opens the level and lays two rows of plat10 platforms. Next it feeds the tile layout to
 * processLevelString one row at a time and closes it with commitLevelString. The background song
 * starts last. The collections it fills (obj, el, popupString, enemyArmada) and values such as cam
 * and gridSize all come from PlatformerLevelMaker, so these steps build that inherited state in
 * the order written.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;

//Parent namespace, used for ordering class files in directories
namespace HostileHustle
{
    /// <summary>
    /// A level is a PlatformerLevelMaker whose content is set up once in the constructor, with no
    /// overrides of its own.
    /// </summary>
    public class Level_08 : PlatformerLevelMaker
    {
        
        public Level_08
            (CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 99, 128, 0)
        {
            
            // Cleared before any scoring objects are created, so the score kept for this level
            // starts from zero instead of carrying over the previous total.
            CalnoNorGame.player[0].levelScore = 0;

            // The backdrop is built from two star textures named by string; the number passed
            // before them is a per-level setting that other levels give different values.
            permanentVis = new Visualizations.Vis_bak
              ( calnoNor, 2, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 8";

            // The three armadas share the player's current difficulty and the game's one Random
            // instance. The layout below carries a matching set of tokens, arm2, arm1 and arm0,
            // one per armada added here.
            enemyArmada.Add(
              new Armada_3Martinis(
                calnoNor, 0, 3, 53,
                cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 3));
            enemyArmada.Add(
              new Armada_RightPatrollers(
                calnoNor, 0, 3, 76,
                cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 4));
            enemyArmada.Add(
              new Armada_BigZ(
                calnoNor, 0, 3, 97,
                cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 5));

            #region POPUP TRIGGER
            // Obj adds a sprite object, and objs - 1 then indexes that newest entry. The two
            // settings below must therefore follow Obj directly, before anything else is added:
            // collision is switched off and colResult is set to 50 on that same object.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.None;
            obj[objs - 1].colResult = 50;

            // PlatEl adds an element at (15, -3), and el[els - 1] is that element. It is then
            // moved half a grid cell in Y; with a gridSize.Y of 32, for example, Y grows by 16.
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * 0.5f;
            // The prompt names the control that matches the current input mode: "SPACE" when a
            // keyboard is in use, otherwise the pad's "A".
            string buttonToPush = calnoNor.useKeyboard ? "SPACE" : "A";
            // Slot 0 of popupString holds this popup's seven text lines, indices 0 to 6. The empty
            // strings are kept so the title, subtitle and prompt stay on fixed lines.
            popupString[0][0] = "LEVEL 8:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Farewell to the Atmosphere\"";
            popupString[0][3] = "Part 2 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttonToPush + " to jump up and start level!";
            #endregion

            #region plat10s
            // The eight values form four pairs. The first members step by 10 from -5 to 25 and
            // every second member is -5; the next call repeats the pattern with 0, laying two
            // matching rows.
            int[] o = new int[]{-5, -5, 5, -5, 15, -5, 25, -5};
            PlatElsNoTriggers(plat10obj, o);

            o = new int[]{-5, 0, 5, 0, 15, 0, 25, 0};
            PlatElsNoTriggers(plat10obj, o);
            #endregion plat10s
            
            #region LEVEL LAYOUT
            // Every layout row is exactly 30 characters, closed by '|' and followed by optional
            // space-separated tokens. Rows are passed in the order written, top first, so each
            // edit must keep the 30-character width.
            processLevelString(
              "          ++      ++          | 2,00 2,00 2,00 2,00");
            processLevelString(
              "          ++      ++          | 2,00 2,00 2,00 2,00");
            processLevelString(
              "              p               | 2,00");
            processLevelString(
              "            =--=--            | 2,75 2,75");
            processLevelString(
              "                              |");
            processLevelString(
              "              ++              | 2,25 2,25");
            processLevelString(
              " D      +    ++++    +        | 2,75 2,75 2,25 2,25 2,25 2,25 2,50");
            processLevelString(
              "       +  =---------  +       | 2,75 2,25 2,50");
            processLevelString(
              "      +                +      | 2,75 2,50");
            processLevelString(
              "                              |");
            processLevelString(
              "=--=--                  =--=--| 2,75 2,75 2,75 2,75");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "   ^^                    ^^   | 1,00 1,00 1,00 1,00");
            // Going down the layout, token prefixes fall from 2 to 1 to 0. This row introduces
            // arm2, the first of the armada tokens that reappear lower down as arm1 and arm0.
            processLevelString(
              "=---------=---------=---------| arm2 1,00 1,00 1,00");
            processLevelString(
              "                              |");

            processLevelString(
              "                        +     | 1,25");
            processLevelString(
              "                      +       | 1,25");
            processLevelString(
              "                    +   ^     | 1,25 1,25");
            processLevelString(
              "                  + =----     | 1,25 1,25");
            processLevelString(
              "                +             | 1,25");
            processLevelString(
              "              +   ^           | 1,25 1,25");
            processLevelString(
              "           +  =----           | 1,50 1,25");
            processLevelString(
              "        +++                   | 1,50 1,50 1,50");
            processLevelString(
              "  B        +                  | 0,00 1,50");
            processLevelString(
              "        =---- +               | 1,50 1,75");
            processLevelString(
              "  +             +             | 0,00 1,75");
            processLevelString(
              "  +           ^   +           | 0,00 1,75 1,75");
            processLevelString(
              "  +           =---- +         | 0,00 1,75 1,75");
            processLevelString(
              "  +                   +       | 0,00 1,75");
            processLevelString(
              "  +                 ^   +     | 0,00 1,75 1,75");
            processLevelString(
              "+ + +               =----     | 0,00 0,00 0,00 1,75");
            processLevelString(
              " +++                          | 0,00 0,00 0,00");
            processLevelString(
              "  +                           | 0,00");
            processLevelString(
              "h~~~~~                        | 0,00");
            processLevelString(
              "=--=--                  =--=--| arm1 0,00 0,00 0,00 0,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                    h~~~~~    | 0,00");
            processLevelString(
              "    =--=--          =--=--    | 0,00 0,00 0,00 0,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            processLevelString(
              "    +     =---------  +    +  | 0,20 0,00 0,20 0,20");
            processLevelString(
              "   +L+               + +  + + | 0,20 0,20 0,20 0,20 0,20 0,20 0,20");
            processLevelString(
              "    +                         | 0,20");
            processLevelString(
              "          ^^      ^^          | 0,80 0,80 0,80 0,80");
            // Here "none" stands in the token list where other rows give a numeric pair.
            processLevelString(
              "=---      =---------      =---| none 0,80 none");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            // This closing row has no tiles at all; it exists only to carry the arm0 token.
            processLevelString(
              "                              | arm0");
            
            // Called once, after the final processLevelString, so every layout row has to be
            // passed before this line.
            commitLevelString();
            #endregion LEVEL LAYOUT

            // The song starts only after the level is fully built.
            AudioHandler.SetAndStartBackSong("bluebird");
        }

    }
}
