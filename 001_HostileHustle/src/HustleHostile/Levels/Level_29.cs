/*
 * Builds level 29, part 3 of its three-part title, in its constructor. It follows the same
 * sequence as the other levels: reset the score, set the backdrop, add three armadas, place the
 * popup marker, lay the plat10 rows, process and commit the tile layout, then start the song. Its
 * backdrop uses the "StarsFGBoss" and "StarsEerieBG" textures instead of the plain star pair. The
 * layout is the longest in this group, and its token lists hold snet and enet markers, ++03 and
 * ++07 codes, and the arm2, arm1 and arm0 tokens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;

//Parent namespace, used for ordering class files in directories
namespace HostileHustle
{
    public class Level_29 : PlatformerLevelMaker
    {
        /// <summary>
        /// The three numbers after gameSlotNum here are 121, 0 and 128, handed to the base class as
        /// given.
        /// </summary>
        public Level_29
            (CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 121, 0, 128)
        {
            // The level score is zeroed before the level's content is created.
            CalnoNorGame.player[0].levelScore = 0;
            // Setting 0 combined with the "StarsFGBoss" and "StarsEerieBG" textures gives this
            // level a different backdrop from the plain star pair used elsewhere.
            permanentVis = new Visualizations.Vis_bak
              (calnoNor, 0, "StarsFGBoss", "StarsEerieBG");

            levelNameString = "LEVEL 29";

            // The armadas are not added in order of their fourth value: 142 and 162 come first and
            // 98 last. Their ids are 32, 33 and 20, so the order in enemyArmada follows the order
            // of these Add calls, not the numbers.
            enemyArmada.Add(
              new Armada_SpaceInvader2(
                calnoNor, 0, 3, 142,
                cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 32));
            enemyArmada.Add(
              new Armada_PatrollerHomerX(
                calnoNor, 0, 3, 162,
                cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 33));

            // This armada, id 20, is added third even though its value 98 is the lowest of the
            // three.
            enemyArmada.Add(
              new Armada_PatrollersDroppers(
                calnoNor, 0, 3, 98,
                cam, gridSize, shipGridSize,
                CalnoNorGame.player[0].diff, calnoNor.rn, 20));

            #region POPUP TRIGGER
            // The marker object is set to no collision with a colResult of 50. objs - 1 refers to
            // it only while nothing else has been added after it.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.None;
            obj[objs - 1].colResult = 50;

            // The element PlatEl just placed at (15, -3) moves by half a grid cell in Y; a grid of
            // 32 moves it 16.
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * 0.5f;
            // Picks "SPACE" or "A" for the prompt according to calnoNor.useKeyboard.
            string buttonToPush = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 29:";
            popupString[0][1] = "";
            popupString[0][2] = "\"OMG! I've Reached Them!\"";
            popupString[0][3] = "Part 3 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + buttonToPush + " to jump up and start level!";
            #endregion

            #region plat10s
            // Eight values per call give four positions at x -5, 5, 15 and 25, with y -5 in the
            // first call and y 0 in the second.
            int[] o = new int[]{-5, -5, 5, -5, 15, -5, 25, -5};
            PlatElsNoTriggers(plat10obj, o);

            o = new int[]{-5, 0, 5, 0, 15, 0, 25, 0};
            PlatElsNoTriggers(plat10obj, o);
            #endregion plat10s
            

	        #region LEVEL LAYOUT
            // The top section's token prefix is 2, and it stays on 2 until arm2 appears much
            // further down.
            processLevelString(
              "       +                      | 2,00");
            processLevelString(
              "      +++                     | 2,00 2,00 2,00");
            processLevelString(
              "       +                   <* | 2,00 2,00");
            processLevelString(
              " p                     + + +  | 2,00 2,00 2,00 2,00");
            processLevelString(
              "=----                 + + + + | 2,00 2,00 2,00 2,00 2,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                      h~~~~~  | 2,00 2,00");
            processLevelString(
              "                      =---=---| 2,00 2,00");
            processLevelString(
              "      =----                   | 2,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "       ?--?---------?---      | 2,00 2,00 2,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            // snet is given as the first token on this row and appears again lower down; enet
            // appears once, after arm1.
            processLevelString(
              "=---=--                 =--=--| snet 2,20 2,20 2,20 2,20");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            // From here down, the '+' shape runs through many rows and its tokens move through
            // 2,40, 2,60 and 2,80. Each row's list names the prefix used along it.
            processLevelString(
              "      ?---?-- +++++?--?--     | 2,40 2,40 2,60 2,60 2,60 2,60 2,60 2,40 2,40");
            processLevelString(
              "             +++++++          | 2,60 2,60 2,60 2,60 2,60 2,60 2,60");
            processLevelString(
              "   S         ++   +++      D  | 2,60 2,60 2,60 2,60 2,60 2,60 2,60");
            processLevelString(
              "             ++    ++         | 2,60 2,60 2,60 2,60");
            processLevelString(
              "h~~~~~~            ++   h~~~~~| 2,60 2,60 2,60 2,60 2,60 2,60");
            processLevelString(
              "=---=--            ++   =--=--| 2,60 2,60 2,60 2,60 2,60 2,60");
            processLevelString(
              "                   ++         | 2,60 2,60");
            processLevelString(
              "                  +++         | 2,60 2,60 2,60");
            processLevelString(
              "               +++++          | 2,60 2,60 2,60 2,60 2,60");
            processLevelString(
              "              +++++           | 2,60 2,60 2,60 2,60 2,60");
            processLevelString(
              "      ?---?-- ++    ?----     | 2,80 2,80 2,60 2,60 2,80");
            processLevelString(
              "              ++              | 2,60 2,60");
            processLevelString(
              "              ++              | 2,60 2,60");
            // f> and <f sit at opposite edges here, next to a '++' column carrying a ++03 token.
            processLevelString(
              "f>            ++            <f| 2,60 ++03");
            processLevelString(
              "              ++              | 2,60 2,60");
            // arm2 marks the switch from 2 to 1 prefixes in the token lists.
            processLevelString(
              "  =---=--            =---=--  | arm2 1,00 1,00 1,00 1,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              " *>        ^  ++  ^       <*  | 1,20 1,00 1,00 1,00 1,00 1,20");
            processLevelString(
              "       =----  ++  =----       | 1,00 ++03");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "              ^^              | 1,00 1,00");
            // snet shares this row with platforms that have '}' and '{' edges.
            processLevelString(
              "   }--     =---=---     {--   | snet 1,20 1,00 1,00 1,20");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "      }--            {--      | 1,60 1,40");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "         }--      {--         | 1,80 1,60");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            processLevelString(
              "*>                         <* | 0,00 0,00");
            // arm1 opens the prefix-0 section, on a row of '=' and '?' platforms.
            processLevelString(
              "    =--=--  ?--?--  =--=--    | arm1 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString(
              "              B               | 0,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            // The enet token is placed here, on a row with two edge platforms.
            processLevelString(
              "=---                      =---| enet 0,00 0,00");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "  =---  +     ++     +  =---  | 0,00 0,25 0,25 0,25 0,25 0,00");
            processLevelString(
              "       + +   +  +   + +       | 0,25 0,25 0,25 0,25 0,25 0,25");
            processLevelString(
              "            +    +            | 0,25 0,25");
            // The ++07 code on this row is followed by ++03 on the next row.
            processLevelString(
              "       ^^^ +      + ^^^       | 0,25 ++07");
            processLevelString(
              "     =---=--      =---=--     | 0,25 ++03");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "M                            M| 0,75 0,75");
            processLevelString(
              "              ^^              | 0,50 0,50");
            processLevelString(
              "            =--=--            | 0,50 0,50");
            processLevelString(
              "?---?--                ?---?--| 0,75 0,75 0,75 0,75");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            // The empty last row carries only arm0.
            processLevelString(
              "                              | arm0");
            
            // The layout is committed once, after the arm0 row.
            commitLevelString();
            #endregion LEVEL LAYOUT

            // The background song begins after all setup is done.
            AudioHandler.SetAndStartBackSong("byron");

        }

    }
}
