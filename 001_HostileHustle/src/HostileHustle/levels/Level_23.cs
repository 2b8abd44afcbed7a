/*
 * Builds level 23 with the same constructor sequence as the other levels, but it ends by silencing
 * the audio instead of starting a song. It registers only two armadas, so the rows name just arm1
 * and arm0. The layout uses paired edge symbols such as f>, <f, *> and <*, as well as {, }, v and
 * runs of ~. Each row's token list is matched to its symbol columns left to right.
 */
using Microsoft.Xna.Framework;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Game2D;
using BelvoMex;

namespace HostileHustle
{
    public class Level_23 : PlatformerLevelMaker
    {
        /// <summary>
        /// The three fixed integers passed to the base here are 0, 13 and 128.
        /// </summary>
        public Level_23(BelvoMex.CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 0, 13, 128)
        {
            CalnoNorGame.player[0].levelScore = 0;

            permanentVis = new Visualizations.Vis_bak(calnoNor, 0, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 23";

            // Two armadas give indices 0 and 1, and the fourth argument is 0 and then 65.
            enemyArmada.Add(new Armada_ZigZagsDroppers(calnoNor, 0, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 1));
            enemyArmada.Add(new Armada_PatrollerDropperCluster2(calnoNor, 0, 3, 65, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 3));


            // obj[objs - 1] is the question-mark object only while no other Obj call comes
            // between.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.ignore;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // The element placed last is moved by half a grid cell on Y; 32 would give 16.
            el[els - 1].pos.Y = el[els - 1].pos.Y + gridSize.Y * 0.5f;

            string button;
            button = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 23:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Magnificent Desolation\"";
            popupString[0][3] = "Part 3 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + button + " to jump up and start level!";

            PlatElsNoTriggers(plat10obj,
                new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj,
                new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // Token lists run left to right, one per symbol column; here p takes 1,00.
            processLevelString("     p                        | 1,00");
            processLevelString("=---------                    | 1,00");
            processLevelString("+  +  +  +                    | 1,00 1,00 1,00 1,00");
            processLevelString(" +      +                     | 1,00 1,00");
            // f> counts as one slot, so f> and three plus signs take four 1,00 entries.
            processLevelString("f>+    +                  +   | 1,00 1,00 1,00 1,00");
            processLevelString("  ?--?--                      | 1,00 1,00");
            processLevelString("                          +   | 1,00");
            processLevelString("                              |");
            // <f takes one slot, like f> on the left edge.
            processLevelString("                          + <f| 1,00 1,00");
            processLevelString("          =---------          | 1,00");
            processLevelString("                          +   | 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("            ++     =---=---   | 1,20 1,20 1,00 1,00");
            processLevelString("           +  +               | 1,20 1,20");
            processLevelString("          + ^^ +              | 1,20 1,20 1,20 1,20");
            processLevelString("          =--=--              | 1,20 1,20");
            processLevelString("    ++                        | 1,40 1,40");
            processLevelString("   +  +                       | 1,40 1,40");
            processLevelString("  + ++ +                      | 1,40 1,40 1,40 1,40");
            processLevelString("  =--=--                      | 1,40 1,40");
            processLevelString("       +  +        +  +       | 1,80 1,80 1,60 1,60");
            // The first six plus signs get 1,80 and the second six get 1,60, in column order.
            processLevelString("      ++++++      ++++++      | 1,80 1,80 1,80 1,80 1,80 1,80 1,60 1,60 1,60 1,60 1,60 1,60");
            processLevelString("       +  +        +  +       | 1,80 1,80 1,60 1,60");
            processLevelString("      ?--?--      ?--?--      | 1,80 1,80 1,60 1,60");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("=--=--      ?--?--      =--=--| arm1 0,00 0,00 0,00 0,00 0,00 0,00");
            // Columns holding only ~ take no token, so these rows have an empty list.
            processLevelString("     ~                  ~     |");
            processLevelString("     ~                  ~     |");
            processLevelString("     ~                  ~     |");
            // 0,00 ++05 gives one pair plus five copies, covering six plus signs.
            processLevelString("     ~      ++++++      ~     | 0,00 ++05");
            // } and { each take a slot, while their - columns and the ~ take none: six pairs in
            // all.
            processLevelString("     ~}--   + ++ +  {-- ~     | 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("     ~      ++D ++      ~     | 0,00 0,00 0,00 0,00 0,00");
            processLevelString("     ~      ++  ++      ~     | 0,00 0,00 0,00 0,00");
            // Each v takes a slot, so the two v and four plus signs make six.
            processLevelString("     v      + ++ +      v     | 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("=--=--      ++++++      =--=--| 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          h~~~~~~~~~          | 0,00");
            processLevelString("?---------=---------?---------| 0,00 0,00 0,00");
            // *> and <* take one slot each.
            processLevelString("*>                          <*| 0,25 0,25");
            processLevelString("         +          +         | 0,25 0,25");
            processLevelString("    +    +          +    +    | 0,50 0,25 0,25 0,50");
            processLevelString("=--+++   +          +   +++=--| 0,25 0,50 0,50 0,50 0,25 0,25 0,50 0,50 0,50 0,25");
            processLevelString("    +    M          M    +    | 0,50 0,50 0,50 0,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("=----                    =----| 0,50 0,50");
            processLevelString(" +                          + | 0,75 0,75");
            processLevelString("+++                        +++| 0,75 0,75 0,75 0,75 0,75 0,75");
            processLevelString(" +   ^^                ^^   + | 0,75 0,75 0,75 0,75 0,75 0,75");
            processLevelString("=---------          =---------| 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // none fills the slot of each = that has no pair.
            processLevelString("         =---    =---         | none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("         =---    =---         | none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");
            
            // The layout is committed once all rows are in.
            commitLevelString();
            // No background song starts for this level; AudioHandler.Silence is called instead.
            AudioHandler.Silence();
        }
    }
}
