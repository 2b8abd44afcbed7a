/*
 * Sets up level 11 of the platformer and defines a short-lived laser weapon. The Level_11
 * constructor works in one pass. It resets player 0's level score, picks the star visual and
 * registers three enemy armadas. It then places a question-mark start object with its popup text
 * and lays two fixed platform rows. Finally it feeds the layout to processLevelString row by row,
 * calls commitLevelString once and starts the background song. Laser moves itself far above its
 * spawn point and hides on its twentieth update, while Weapon.Update still runs on every call.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Game2D;

namespace HostileHustle
{
    using V = Visualizations.Vis_bak;

    /// <summary>
    /// All setup runs in the constructor; the class declares no fields or overrides of its own.
    /// </summary>
    public class Level_11 : PlatformerLevelMaker
    {
        /// <summary>
        /// The three integer arguments go straight to PlatformerLevelMaker; Level_22 passes 0, 35,
        /// 128 in the same slots, so each level chooses its own values.
        /// </summary>
        public Level_11(BelvoMex.CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 32, 128, 0)
        {
            // Resets only player 0's level score, so each start of this level counts from zero;
            // other player slots are left untouched.
            CalnoNorGame.player[0].levelScore = 0;

            // permanentVis is the Vis_bak visual reached through the V alias, built with the
            // StarsFG and StarsBG names and the value 4 (Level_22 passes 0 here).
            permanentVis = new V(calnoNor, 4, "StarsFG", "StarsBG");

            levelNameString = "LEVEL 11";

            // The three armadas share the camera, grid sizes, player 0's difficulty and the game's
            // random source; they differ in class, in the fourth argument (0, 28, 58) and in the
            // trailing number (1, 2, 3). The armada list is filled before any layout row runs, and
            // layout rows further down carry arm2, arm1 and arm0 tokens.
            enemyArmada.Add(new Armada_PatrollersZigzags(calnoNor, 0, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 1));
            enemyArmada.Add(new Armada_2MartinisDroppers(calnoNor, 0, 3, 28, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 2));
            enemyArmada.Add(new Armada_PatrollersDroppers(calnoNor, 0, 3, 58, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 3));
            
            // Obj appends a new object and the next lines reach it as obj[objs - 1], which holds
            // only while nothing else is appended in between, so keep these lines together and in
            // this order.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = BelvoMex.CollisionType2D.ButtonTakesSpace; //fall through capable
            obj[objs - 1].colResult = 50;
            // PlatEl appends the start element at (15, -3); the following line reaches it as
            // el[els - 1], so the half-grid Y shift must come straight after this call.
            PlatEl(15, -3);
            //unitless offset "+ gridSize.Y * 0.5f;" fixes elements slightly offset vertically from their sprites 
            el[els - 1].pos.Y = el[els - 1].pos.Y + gridSize.Y * 0.5f;

            // The prompt names SPACE when the keyboard is in use and A otherwise, e.g. keyboard
            // play shows "Press SPACE to jump up and start level!".
            string platformerPlayerButtonName = calnoNor.useKeyboard ? "SPACE" : "A";
            // Popup page 0 gets seven lines, indexes 0 to 6; the empty strings are blank spacer
            // lines between the title, subtitle and prompt.
            popupString[0][0] = "LEVEL 11:";
            popupString[0][1] = "";
            popupString[0][2] = "\"And I Thought All Aliens Came From Here\"";
            popupString[0][3] = "Part 1 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + platformerPlayerButtonName + " to jump up and start level!";

            // Each array is read as x,y pairs, so this places four plat10obj platforms at x = -5,
            // 5, 15, 25 on y = -5, ten units apart; the next call repeats the same x values on y =
            // 0.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5 });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0 });

            // Layout rows are fed top to bottom, each a 30-column grid, a bar, then a list of
            // entries. In most rows each +, ^, M, S, h or D character and each platform start (=
            // or ?) takes one entry in left-to-right order, while -, ~ and . take none.
            processLevelString("    p ++++++++++              | 2,00 2,00 ++09");
            processLevelString("=---------=---------          | 2,00 2,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("           +                  | 2,40");
            processLevelString("          + +            =----| 2,40 2,40 2,20");
            processLevelString("         +   +                | 2,40 2,40");
            processLevelString("        +     +               | 2,40 2,40");
            // Worked count: two groups of three ^ and the two platform starts on the next row line
            // up with six and four entries respectively.
            processLevelString("   ^^^           ^^^          | 2,60 2,60 2,60 2,40 2,40 2,40");
            processLevelString(" =---=---     =---=---        | 2,60 2,60 2,40 2,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                       S      | 1,00");
            processLevelString("                              |");
            processLevelString("      =---=--          +      | 2,80 2,80 1,00");
            processLevelString("                       +      | 1,00");
            processLevelString("                       +      | 1,00");
            // Worked count: the four + at columns 12 to 15 plus the single + at column 23 give the
            // five 1,00 entries.
            processLevelString("            ++++       +      | 1,00 1,00 1,00 1,00 1,00");
            // arm2 sits before the per-character entries and adds no character of its own: one
            // platform start and one + match the two 1,00 entries.
            processLevelString("            =---       +      | arm2 1,00 1,00");
            processLevelString("                       +      | 1,00");
            processLevelString("                       +      | 1,00");
            processLevelString("              ?---            | 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("  +                        +  | 1,00 1,00");
            processLevelString(" + + =----          =---- + + | 1,00 1,00 1,00 1,00 1,00 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("=---                      =---| 1,00 1,00");
            processLevelString("                              |");
            processLevelString("            ++  ++            | 1,25 1,25 1,25 1,25");
            processLevelString("    =--=--  ++  ++  =--=--    | 1,00 1,00 1,25 1,25 1,25 1,25 1,00 1,00");
            processLevelString("            ++  ++            | 1,25 1,25 1,25 1,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("            ^^  ^^            | 1,25 1,25 1,25 1,25");
            processLevelString("          =---------          | 1,25");
            processLevelString("                              |");
            processLevelString("   M                      M   | 1,50 1,50");
            processLevelString("                              |");
            processLevelString("       h~~~~~                 | 1,50");
            processLevelString("   +   =--=--    =--=--   +   | 1,75 1,50 1,50 1,50 1,50 1,75");
            processLevelString("  + +                    + +  | 1,75 1,75 1,75 1,75");
            processLevelString("                              |");
            processLevelString("                        h~~~~~| 1,75");
            processLevelString("=--=--                  =--=--| 1,75 1,75 1,75 1,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // arm1 precedes four 0,00 entries, one for each platform start in the two =--=--
            // groups.
            processLevelString(" =--=--                =--=-- | arm1 0,00 0,00 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("       ++++        ++++       | 0,00 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("       ?---        ?---       | 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("=---------          =---------| 0,25 0,25");
            processLevelString("           +++  +++           | 0,50 0,50 0,50 0,50 0,50 0,50");
            // The D takes one entry between the + pairs, giving five in all, while the dot beside
            // it takes none.
            processLevelString("            ++D.++            | 0,50 0,50 0,50 0,50 0,50");
            processLevelString("             +  +             | 0,50 0,50");
            processLevelString("    ^^                  ^^    | 0,50 0,50 0,50 0,50");
            processLevelString("   =---                =---   | 0,50 0,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          =---------          | 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // Both platform starts take the word none instead of a number pair; the same happens
            // four rows further down.
            processLevelString("   =---                =---   | none none");
            processLevelString("                              |");
            processLevelString("    ++                  ++    | 0,99 0,99 0,99 0,99");
            processLevelString("                              |");
            processLevelString("   =---                =---   | none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");


            // The last row has an empty grid and only arm0, so the armada tokens appear as arm2,
            // arm1, arm0 from top to bottom.
            processLevelString("                              | arm0");

            // Called once, after every layout row has been processed.
            commitLevelString();

            // The background song starts last, once the level is fully built.
            AudioHandler.SetAndStartBackSong("anotheronesmeaning");
        }
    }


    /// <summary>
    /// A weapon that places itself 685 units above and 1 unit right of the position it is given,
    /// and hides itself on its twentieth update.
    /// </summary>
    public class Laser : Weapon
    {
        /// <summary>
        /// Updates left before hiding; starts at 20 and drops by one per Update.
        /// </summary>
        int counter;

        public Laser(BelvoMex.CalnoNorGame game, GameObj2D gameObj2D, Vector2 pos)
            : base(game, gameObj2D, pos)
        {
            // Overwrites the position with the given pos offset by (1, -685); e.g. pos (100, 800)
            // becomes (101, 115).
            this.pos = pos + new Vector2(1, -685);
            counter = 20;
        }

        public sealed override void Update(BelvoMex.XD_Platformer2D.PlatformerPlayer player_el)
        {
            // Only the exact value 0 triggers Hide, so it fires once, on the 20th call; later
            // calls drive the counter to -1, -2 and on without hiding again.
            counter--;
            if (counter == 0)
            {
                Hide();
            }
            // Weapon.Update runs on every call, both before and after the laser is hidden.
            base.Update(player_el);
        }
    }
}
