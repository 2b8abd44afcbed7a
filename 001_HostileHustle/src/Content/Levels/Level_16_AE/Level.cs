/*
 * Builds level 16 in the Level_16 constructor. After the PlatformerLevelMaker base takes its three
 * numbers, the constructor clears player 0's level score, picks starfield variant 8, queues three
 * armadas, adds a solid question-mark object and writes the opening popup. It then lays out the
 * course one processLevelString row at a time. commitLevelString follows the last row, and the
 * background song starts only once the layout is committed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Particles2D;
using HostileHustle.Visualizations;
using Microsoft.Xna.Framework.GamerServices;

namespace HostileHustle
{
    public class Level_16 : PlatformerLevelMaker
    {
        public Level_16(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum,  0, 128, 86)
        {

            // The score reset touches player slot 0 only, and that slot's diff is also what each
            // armada below receives.
            CalnoNorGame.player[0].levelScore = 0;

            permanentVis = new Vis_bak(calnoNor, 8, "StarsFG", "StarsBG");
            levelNameString = "LEVEL 16";

            // The three armadas take fourth values 0, 37 and 66 and last values 17, 18 and 19. The
            // tails further down carry arm2, arm1 and arm0, matching these three entries.
            enemyArmada.Add(new Armada_ArmoredFortress(calnoNor, 0, 3, 00, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 17));
            enemyArmada.Add(new Armada_PatrollersDroppers(calnoNor, 0, 3, 37, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 18));
            enemyArmada.Add(new Armada_3Martinis(calnoNor, 0, 3, 66, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 19));

            Obj("MenuScreen\\spr_questionMark");
            // objs - 1 addresses the object Obj just appended, so these two lines depend on
            // following it directly.
            obj[objs - 1].collisionType = CollisionType2D.Solid;
            obj[objs - 1].colResult = 50;

            PlatEl(15, -3);
            // els - 1 is the element PlatEl just made. Its Y is moved half a grid cell, for
            // example 16 units when gridSize.Y is 32.
            el[els - 1].pos.Y += gridSize.Y * .5f;
            // On keyboard the final popup line reads "Press SPACE to jump up and start level!"; on
            // a pad it names A instead.
            string str = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 16:";
            popupString[0][1] = "";
            popupString[0][2] = "\"The Rings Still Look Fake From Here\"";
            popupString[0][3] = "Part 1 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + str + " to jump up and start level!";

            //=====================
            // Level Design
            //=====================

            //Lead-in
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            // This is the same lead-in as the call above, with every other value changed from -5
            // to 0.
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            //arrow
            processLevelString("            +    +            | 2,00 2,00");
            processLevelString("          +   p    +          | 2,00 2,00 2,00");
            // 'snet' leads the tail without a matching mark, and the three '2,00' entries line up
            // with the three '=' runs.
            processLevelString("         =---=---=---         | snet 2,00 2,00 2,00");

            //middle
            processLevelString("+                            +| 2,50 2,50");
            // Entry counts follow the marks: the four '+' marks here take four '2,50' entries. Row
            // 170 has four '=' runs and two '+' marks, so it takes six.
            processLevelString("+             ++             +| 2,50 2,50 2,50 2,50");
            processLevelString("+            +  +            +| 2,50 2,50 2,50 2,50");
            // The '.' takes no entry, so '+', 'L' and '+' account for the three values.
            processLevelString("             +L.+             | 2,50 2,50 2,50");
            processLevelString("  =--=--      ++      =--=--  | 2,50 2,50 2,50 2,50 2,50 2,50");
            processLevelString("                              |");
            processLevelString("                              |");

            //bottom
            processLevelString("             ++++             | 2,75 2,75 2,75 2,75");
            processLevelString("             +  +             | 2,75 2,75");
            processLevelString("     =--=--  +  +  =--=--     | 2,75 2,75 2,75 2,75 2,75 2,75");
            processLevelString("             ++++             | 2,75 2,75 2,75 2,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("              ++              | 1,00 1,00");
            // 'enet arm2' comes before the four '1,00' entries, which match the row's two '=' runs
            // and two '+' marks.
            processLevelString("=----        +  +        =----| enet arm2 1,00 1,00 1,00 1,00");
            processLevelString("            +    +            | 1,00 1,00");
            processLevelString("            ++++++          <f| 1,00 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                              | 1,00 1,00");

            //middle
            processLevelString("    + }--            {-- +    | 1,00 1,00 1,00 1,00");
            processLevelString("   +   ~              ~   +   | 1,00 1,00");
            processLevelString("  +    ~              ~    +  | 1,00 1,00");
            processLevelString("f>     ~    +    +    ~       | 1,00 1,00 1,00");
            processLevelString("       v   +      +   v       | 1,00 1,00 1,00 1,00");
            processLevelString("  =---=---+        +=---=---  | 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("           +      +         + | 1,00 1,00 1,00");
            // The one differing entry, 1,20, is second in the tail and falls on the 'M' that
            // follows the first '+'.
            processLevelString("            + M. +         +++| 1,00 1,20 1,00 1,00 1,00 1,00");
            processLevelString("                            + | 1,00");

            processLevelString("                              |");
            // This is the second 'snet' marker. Values in this stretch change by row: 1,20 here,
            // then 1,60, 1,40 on part of row 204, and 1,80 from row 205 on.
            processLevelString("          =---------          | snet 1,20");
            processLevelString(" +      +                     | 1,60 1,60");
            processLevelString("  +    +                      | 1,60 1,60");
            processLevelString(" +      +                     | 1,60 1,60");
            processLevelString("                              |");
            processLevelString("=---  =---        =---=---=---| 1,60 1,60 1,40 1,40 1,40");
            processLevelString("    ++                        | 1,80 1,80");
            processLevelString("    ++                        | 1,80 1,80");
            processLevelString("    ++                        | 1,80 1,80");
            processLevelString("    ++                     +  | 1,80 1,80 1,80");
            processLevelString("    ++   =---------       +++ | 1,80 1,80 1,80 1,80 1,80 1,80");
            processLevelString("    ++                   +++++| 1,80 1,80 1,80 1,80 1,80 1,80 1,80");
            processLevelString("    M                     +++ | 1,80 1,80 1,80 1,80");
            processLevelString("                           +  | 1,80");

            processLevelString("                              |");
            // 'enet arm1' opens the stretch where every entry is 0,00, which runs down to the next
            // 'snet' row.
            processLevelString("              =---------      | enet arm1 0,00");
            processLevelString("               ~              |");
            processLevelString("              S~              | 0,00");
            processLevelString("               ~              | 0,00");
            processLevelString("       {----   ~              | 0,00");
            processLevelString("        ~      ~              |");
            processLevelString("        ~      ~              |");
            processLevelString("        ~      ~              |");
            // Both '?' marks take an entry, just as '=' runs do.
            processLevelString("?--?--  ~      ~              | 0,00 0,00");
            processLevelString("        ~      ~              |");
            processLevelString("+++     ~      ~            <f| 0,00 0,00 0,00 0,00");
            // The five entries belong to the three '+' marks and the two 'v' marks.
            processLevelString("+++     v      v              | 0,00 0,00 0,00 0,00 0,00");
            processLevelString("=---------=---------          | snet 0,00 0,00");

            processLevelString("       +                      | 0,25");
            processLevelString("   D  +++                     | 0,25 0,25 0,25 0,25");
            processLevelString("       +                      | 0,25");
            processLevelString("                              |");

            processLevelString("     =----    ++    =----     | 0,25 0,50 0,50 0,25");
            processLevelString("   +          ++          +   | 0,25 0,50 0,50 0,25");
            processLevelString("  +++       + ++ +       +++  | 0,25 0,25 0,25 0,50 0,50 0,50 0,50 0,25 0,25 0,25");
            processLevelString("           +  ++  +           | 0,50 0,50 0,50 0,50");
            processLevelString("          +   ++   +          | 0,50 0,50 0,50 0,50");
            processLevelString("          =---------          | 0,50");

            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // This 'enet' has no arm token after it, and its four values match the four '=' runs.
            processLevelString("=---=---              =---=---| enet 0,75 0,75 0,75 0,75");

            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // The final platform row gives 'none' to each of its six '=' runs.
            processLevelString("   =--=--   =--=--   =--=--   | none none none none none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // arm0, the last of the three arm tokens, sits on a row with no marks.
            processLevelString("                              | arm0");
            // Every row above has to be passed in before this commit, in the order written.
            commitLevelString();

            AudioHandler.SetAndStartBackSong("bluebird");
        }
    }
}
