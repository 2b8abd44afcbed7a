/*
 * Sets up level 22 of the platformer with the same constructor sequence as level 11. It resets
 * player 0's level score, chooses the star visual and registers three armadas. It then places the
 * question-mark start object with its popup text and lays the two fixed platform rows. Finally it
 * passes the layout to processLevelString row by row and calls commitLevelString once. Unlike
 * level 11, it silences the music instead of starting a song, and its layout rows also carry three
 * snet/enet pairs alongside the armada tokens.
 */
using System.Linq;
using BelvoMex;

namespace HostileHustle
{
    using V = Visualizations.Vis_bak;

    /// <summary>
    /// All work happens in the constructor; the class declares no fields or overrides.
    /// </summary>
    public class Level_22 : PlatformerLevelMaker
    {
        /// <summary>
        /// Base arguments 0, 35, 128 sit in the slots where level 11 passes 32, 128, 0.
        /// </summary>
        public Level_22(BelvoMex.CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 0, 35, 128)
        {
            // Resets player 0's level score before anything else, so this level's scoring starts
            // at zero.
            BelvoMex.CalnoNorGame.player[0].levelScore = 0;

            // Same star visual as level 11, but built with 0 instead of 4 as its second argument.
            permanentVis = new V(calnoNor, 0, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 22";

            // The armadas take the same shared arguments as in level 11: camera, grid sizes,
            // player 0's difficulty and the random source. Their fourth arguments are 77, 119, 159
            // and their trailing numbers 24, 25, 26.
            enemyArmada.Add(new Armada_PatrollerDropperCluster(calnoNor, 0, 3, 77, cam, gridSize, shipGridSize, BelvoMex.CalnoNorGame.player[0].diff, calnoNor.rn, 24));
            enemyArmada.Add(new Armada_LMG(calnoNor, 0, 3, 119, cam, gridSize, shipGridSize, BelvoMex.CalnoNorGame.player[0].diff, calnoNor.rn, 25));
            enemyArmada.Add(new Armada_PatrollerDropperCluster2(calnoNor, 0, 3, 159, cam, gridSize, shipGridSize, BelvoMex.CalnoNorGame.player[0].diff, calnoNor.rn, 26));
            
            // The start object is appended and then reached as obj[objs - 1], so no other Obj call
            // may come between these lines.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = BelvoMex.CollisionType2D.ButtonTakesSpace; //fall through capable
            obj[objs - 1].colResult = 50;
            // PlatEl places the start element at (15, -3); the next line shifts the newest
            // element, el[els - 1], by half a grid height, so the two must stay adjacent.
            PlatEl(15, -3);
            //unitless offset "+ gridSize.Y * 0.5f;" fixes elements slightly offset vertically from their sprites 
            el[els - 1].pos.Y = el[els - 1].pos.Y + gridSize.Y * 0.5f;

            // Chooses the button name shown in the prompt: SPACE with keyboard input, A otherwise.
            string platformerPlayerButtonName = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 22:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Magnificent Desolation\"";
            popupString[0][3] = "Part 2 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + platformerPlayerButtonName + " to jump up and start level!";

            // Pairs are x,y: four plat10obj platforms at x = -5, 5, 15, 25 on y = -5, then the
            // same four on y = 0; the extra spaces inside the arrays only align the columns.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5   });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0,  5, 0,  15, 0,  25, 0    });

            // Layout rows run top to bottom; after the bar, entries go one per counted character,
            // left to right. Here each +, *, p, S, D, L, M or f and each platform start (= or ?)
            // takes one entry, while -, >, < and . take none; e.g. the row with *>, + and p has
            // three entries.
            processLevelString("                +           + | 2,00 2,00");
            processLevelString("                 +         +++| 2,00 2,00 2,00 2,00");
            // Worked count: nine + at columns 10 to 18 plus one at column 28 give the ten 2,00
            // entries.
            processLevelString("          +++++++++         + | 2,00 2,00 2,00 2,00 2,00 2,00 2,00 2,00 2,00 2,00");
            processLevelString("                 +            | 2,00");
            processLevelString("      *>        +        p    | 2,00 2,15 2,00");
            processLevelString("          =---------=---------| 2,00 2,00");
            processLevelString(" S                            | 2,15");
            processLevelString("                              |");
            processLevelString("     +++++++                  | 2,15 2,15 2,15 2,15 2,15 2,15 2,15");
            processLevelString("     ?---?--                  | 2,15 2,15");
            processLevelString("              ++              | 2,30 2,30");
            processLevelString("             +  +             | 2,30 2,30");
            processLevelString("            + ++ +            | 2,30 2,30 2,30 2,30");
            // Entries follow character order, not value order: the outer + pair takes 2,45 and the
            // two platform starts between them take 2,30.
            processLevelString("         +  =--=--  +         | 2,45 2,30 2,30 2,45");
            processLevelString("        +++        +++        | 2,45 2,45 2,45 2,45 2,45 2,45");
            processLevelString("         +          +         | 2,45 2,45");
            processLevelString("                              |");
            processLevelString("       =--=--    =--=--       | 2,45 2,45 2,45 2,45");
            processLevelString(" +          +    +            | 2,60 2,45 2,45");
            processLevelString("+++          +  +             | 2,60 2,60 2,60 2,45 2,45");
            processLevelString(" +            ++              | 2,60 2,45 2,45");
            processLevelString("   =--=--   =--=--   =--=--   | 2,60 2,60 2,75 2,75 2,60 2,60");
            processLevelString("*>                            | 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            // snet and arm2 come before the four platform entries; this snet is matched by the
            // enet sixteen rows down, the first of three snet/enet pairs in the layout.
            processLevelString("=---=---=---     =----        | snet arm2 1,00 1,00 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                           <* | 1,00");
            processLevelString("                     =----    | 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("               +++++      =---| 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                  ++          | 1,00 1,00");
            processLevelString("                 + +          | 1,00 1,00");
            processLevelString("                +  +          | 1,00 1,00");
            processLevelString("               +   +  =----   | 1,00 1,00 1,00");
            processLevelString("              +               | 1,00");
            processLevelString("             +                | 1,00");
            processLevelString("                              |");
            // enet adds no character of its own; the single platform start takes the 1,00 entry.
            processLevelString("                =----         | enet 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("            =----             | 1,15");
            processLevelString("   +                          | 1,30");
            // Three + take 1,30 and the D takes 1,45, matching the four entries in order.
            processLevelString("  +++              D          | 1,30 1,30 1,30 1,45");
            processLevelString("   +                          | 1,30");
            processLevelString("                              |");
            processLevelString("      =--=--            + + + | 1,30 1,30 1,45 1,45 1,45");
            processLevelString("                         +++  | 1,45 1,45 1,45");
            processLevelString("                        +++++ | 1,45 1,45 1,45 1,45 1,45");
            processLevelString("                         +++  | 1,45 1,45 1,45");
            processLevelString("          +        +    + + + | 1,60 1,60 1,45 1,45 1,45");
            // Eight entries for eight counted characters: two platform starts, four + and two more
            // platform starts; the last two take 2,45 while the rest take 1,60.
            processLevelString("=--=--   + +      + +  =---=--| 1,60 1,60 1,60 1,60 1,60 1,60 2,45 2,45");
            processLevelString("                              |");
            processLevelString("              ++              | 1,75 1,75");
            processLevelString("              ++              | 1,75 1,75");
            processLevelString("              ++              | 1,75 1,75");
            processLevelString("        =---------=---        | 1,75 1,75");
            processLevelString(" +                            | 0,00");
            processLevelString("+++                           | 0,00 0,00 0,00");
            processLevelString(" +                            | 0,00");
            processLevelString("                              |");
            // Second snet, together with arm1; its enet follows nine rows down.
            processLevelString("   =---                =---   | snet arm1 0,00 0,00");
            // *> and <* each take one entry; the arrow characters themselves take none.
            processLevelString("*>                         <* | 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("=---                      =---| 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("     ++                ++     | 0,00 0,00 0,00 0,00");
            processLevelString("    =---              =---    | enet 0,00 0,00");
            processLevelString("              L.              | 0,00");
            processLevelString("                              |");
            // The f and six + give seven entries; the > after the f takes none.
            processLevelString("f>+      ++        ++      +  | 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString(" +++    =---      =---    +++ | 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("  +                        +  | 0,00 0,00");
            processLevelString("              ++              | 0,00 0,00");
            processLevelString("+   +         ++         +   +| 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("=---------=-- ++ =--=---------| 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("           +  ++  +           | 0,00 0,00 0,00 0,00");
            processLevelString("            + ++ +            | 0,00 0,00 0,00 0,00");
            processLevelString("             ++++             | 0,00 0,00 0,00 0,00");
            processLevelString("              ++              | 0,00 0,00");
            // Third snet; its enet is on the last row that holds platforms.
            processLevelString("          =---------          | snet 0,20");
            processLevelString("              ++              | 0,40 0,40");
            processLevelString("             +  +             | 0,40 0,40");
            processLevelString("          +++    +++          | 0,40 0,40 0,40 0,40 0,40 0,40");
            processLevelString("           +  ++  +           | 0,40 0,40 0,40 0,40");
            processLevelString("    =----   +    +   =----    | 0,40 0,40 0,40 0,40");
            processLevelString("  M          +  +          M  | 0,80 0,40 0,40 0,80");
            processLevelString("  +         ++++++         +  | 0,80 0,40 0,40 0,40 0,40 0,40 0,40 0,80");
            processLevelString("           +++  +++           | 0,40 0,40 0,40 0,40 0,40 0,40");
            processLevelString("          ++      ++          | 0,40 0,40 0,40 0,40");
            processLevelString("  +    =--       =--       +  | 0,80 0,60 0,60 0,80");
            processLevelString("  +                        +  | 0,80 0,80");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("  +                        +  | 0,80 0,80");
            // Final enet, ahead of the three entries for the =-- platform starts.
            processLevelString("  =--       =--       =--     | enet 0,80 0,80 0,80");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // The last row has an empty grid and only arm0; armada tokens appear as arm2, arm1,
            // arm0 from top to bottom, as in level 11.
            processLevelString("                              | arm0");

            // Runs once, after every layout row.
            commitLevelString();

            // Stops the background music rather than starting a song, so this level plays without
            // one.
            AudioHandler.Silence();//music
        }
    }
}
