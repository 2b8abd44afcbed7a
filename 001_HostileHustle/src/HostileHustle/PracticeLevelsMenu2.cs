/*
 * Builds the second practice menu as a walkable platform layout. It loads saved player settings,
 * lays out platforms with portals marked P16 to P30, and adds two named portals: one to the main
 * menu and one to the menu for levels 1-15. It then fills one popup page per level from saved
 * progress, covering completion status, gems, and the high score or an unlock hint. The settings
 * must be loaded before the loop, because every popup entry it writes reads savablePlayerSettings.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using HostileHustle;
using HostileHustle.Visualizations;

namespace HostileHustle
{
    public class PracticeLevelsMenu2 : PlatformerMenu
    {

        public PracticeLevelsMenu2(CalnoNorGame game)
            : base(game)
        {
            // Must come first: the popup loop below reads healthyLevel, shinyLevel and
            // highestLevelBeaten from these settings.
            VELLARIXGame.loadPlayerSettings();

            messagePopupBak = game.LoadTex("MenuScreen\\bg_difficultyStringPopup");

            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, -1, 15, -1, 25, 0 });
            processLevelString
            ("                              |");
            processLevelString
            ("        P29         P30       |");
            processLevelString
            ("    =---------  =---------    |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            (" P28                          |");
            processLevelString
            ("=----              =--        |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("   P27        P26        P25  |");
            processLevelString
            ("=---=---   =---=---   =---=---|");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                           P24| none none");
            processLevelString
            ("        =--              =----| none none none none");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("   P21        P22        P23  |");
            processLevelString
            ("=---=---   =---=---   =---=---|");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            (" P20                          |");
            processLevelString
            ("=----              =--        |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("   P19        P18        P17  |");
            processLevelString
            ("=---=---   =---=---   =---=---|");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                        P16   | none none");
            processLevelString
            ("       =--          =---------| none none none none");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");
            processLevelString
            ("                              |");

            // The two named portals are added after the commit, at (6, 2) and (21, 2), and each
            // carries a collision result cast from VELLARIXColResult.
            commitLevelString();
            addPortal(6, 2, "Main Menu", (int)VELLARIXColResult.backToMainMenu);
            addPortal(21, 2, "Levels 1-15", (int)VELLARIXColResult.lastLevelSetMenu);

            // x is the zero-based level index, so x = 15..29 covers Levels 16 to 30, written to
            // pages 0 to 14; page 15 is set after the loop for the main menu portal.
            for (int x = 15; x < 30; x++)
            {
                // Entries 1 to 5 are cleared first because the branches below set only some of
                // them; entries 0 and 6 are written on every path.
                popupString[x - 15][1] = "";
                popupString[x - 15][2] = "";
                popupString[x - 15][3] = "";
                popupString[x - 15][4] = "";
                popupString[x - 15][5] = "";

                // Status priority is: no-damage clear, then the current frontier, then below it,
                // then locked. With highestLevelBeaten = 20, index 17 shows "Completed.", index 20
                // shows "NOT COMPLETED." and index 22 shows "LOCKED." unless its healthy flag is
                // set.
                if (VELLARIXGame.savablePlayerSettings.healthyLevel[x])
                    popupString[x - 15][3] = "** Completed Without Losing Health! **";
                else if (x == VELLARIXGame.savablePlayerSettings.highestLevelBeaten)
                    popupString[x - 15][3] = "NOT COMPLETED.";
                else if (x < VELLARIXGame.savablePlayerSettings.highestLevelBeaten)
                    popupString[x - 15][3] = "Completed.";
                else
                    popupString[x - 15][3] = "LOCKED.";
                // Entry 4 stays empty for a level that has neither all gems collected nor an index
                // below highestLevelBeaten.
                if (VELLARIXGame.savablePlayerSettings.shinyLevel[x])
                    popupString[x - 15][4] = "** All Gems Collected! **";
                else if (x < VELLARIXGame.savablePlayerSettings.highestLevelBeaten)
                    popupString[x - 15][4] = "Some Gems Left Behind.";

                // An index above highestLevelBeaten is locked; with highestLevelBeaten = 20, index
                // 20 (Level 21) is playable and index 21 is locked.
                if (x >= VELLARIXGame.savablePlayerSettings.highestLevelBeaten + 1)//locked
                {
                    popupString[x-15][0] = "Level " + (x + 1);
                    // x is zero-based, so the hint names the previous level in one-based
                    // numbering: index 21 is shown as Level 22 and asks for level 21 to be
                    // completed.
                    popupString[x - 15][6] = "Complete level " + x.ToString() + " to unlock.";
                }
                else
                {
                    // A top score of zero counts as no score, so only the level name is shown.
                    if (VELLARIXGame.levelHighScoreList[x].highScore[0] == 0)
                        popupString[x - 15][0] = "Level " + (x + 1);
                    else
                    {
                        popupString[x - 15][0] = "Level " + (x + 1) + " High Score:";
                        // The name prefix appears only when the top name is neither null nor
                        // empty: a name "AB" with score 1200 gives "AB - 1200", and an empty name
                        // gives just "1200".
                        popupString[x - 15][1] = ((VELLARIXGame.levelHighScoreList[x].highScoreName[0] != "" && VELLARIXGame.levelHighScoreList[x].highScoreName[0] != null) ? VELLARIXGame.levelHighScoreList[x].highScoreName[0] + " - " : "") + VELLARIXGame.levelHighScoreList[x].highScore[0];
                    }
                    popupString[x - 15][6] = "Press " + buttonToPush + " to start Level " + (x + 1);
                }
            }
            // Page 15 describes the main menu portal; its entries 1 and 5 are not set here.
            popupString[15][0] = "MAIN MENU";
            popupString[15][2] = "For checking out accomplishments,";
            popupString[15][3] = "starting with a new difficulty level";
            popupString[15][4] = "and exiting the game.";
            popupString[15][6] = "Press " + buttonToPush + " to return to Main Menu";

        }

        /// <summary>
        /// Adds nothing to the base drawing; it only forwards the call.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            
            base.Draw(gameTime);
        
        }
    }
}
