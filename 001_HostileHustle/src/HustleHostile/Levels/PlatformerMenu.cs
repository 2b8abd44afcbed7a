/*
 * Provides the menu screens that are built like levels. PlatformerMenu takes the level machinery,
 * loads a rust backdrop, turns off the health display, markers and pausing, and draws the backdrop
 * scrolled at half the camera's Y speed before the base drawing. PracticeLevelsMenu builds a
 * level-select map from layout rows with markers P01 to P15. It adds portals to the main menu, and
 * to levels 16 to 30 once at least 15 levels are beaten. It then fills one popup per level from
 * the saved player settings and high-score list, so loadPlayerSettings has to run before any of
 * that data is read.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using BelvoMex;
using BelvoMex.XD_Game2D;

using BelvoMex.XD_Drawable2D;


namespace HostileHustle
{
    /// <summary>
    /// A menu uses the same layout and popup system as a level, but without the health bar, markers
    /// or pause.
    /// </summary>
    public class PlatformerMenu : PlatformerLevelMaker
    { // This class is a more complicated version of PlatformerLevelMaker
        // that can be used by menus and which has slightly different behavior

        Texture2D rustBak;
        /// <summary>
        /// The slot number is always 0 and the three extra values are all 255 for menus.
        /// </summary>
        public PlatformerMenu(CalnoNorGame game)
            : base(game, 0, 255, 255, 255)
        {

            // The rust texture is loaded once here and reused by every Draw call.
            rustBak = game.LoadTex("rustBak");
            hidehealth = true;
            hidemarkers = true;
            disablepause = true;

        }

        /// <summary>
        /// The backdrop is drawn before base.Draw so the level content is drawn after it.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The backdrop moves at half the camera's Y rate. For example, with ccam.Y = 200, top
            // = 100 and the rectangle's Y is -100 - sizeLogical.Y + 384. It spans the full logical
            // width and is 1400 high, so the screen stays covered as the camera scrolls.
            float top = ccam.Y * 0.5f;
            calnoNor.spriteBatch.Draw(rustBak,
              calnoNor.screenRectangle(0, (int)(-top - Drawable2D.sizeLogical.Y + 384), (int)Drawable2D.sizeLogical.X, 1400), Color.White);
            base.Draw(gameTime);
        }

        /// <summary>
        /// A public flag on the menu, not set anywhere in these classes.
        /// </summary>
        public bool goBackToTitle;
    }

    public class PracticeLevelsMenu : PlatformerMenu
    {

        /// <summary>
        /// Builds the practice menu for levels 1 to 15.
        /// </summary>
        public PracticeLevelsMenu(CalnoNorGame game)
            : base(game)
        {

            // Loads the saved settings first, because the portal check and every popup below read
            // savablePlayerSettings.
            VELLARIXGame.loadPlayerSettings();

            // Replaces the popup background with the difficulty popup texture before any popup can
            // be shown.
            messagePopupBak = game.LoadTex("MenuScreen\\bg_difficultyStringPopup");

            // Four platforms at x -5, 5, 15 and 25. The middle two get -1 rather than 0 in the
            // second value.
            int[] o = new int[]{-5, 0, 5, -1, 15, -1, 25, 0};
            PlatElsNoTriggers(plat10obj, o);

            #region LEVEL LAYOUT
            // The rows hold only 'P' markers and platforms and mostly carry no tokens; the P09 and
            // P01 sections carry "none" tokens.
            processLevelString(
              "                              |");
            processLevelString(
              "        P14         P15       |");
            processLevelString(
              "    =---------  =---------    |");
            processLevelString(
              "                              |");

            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              " P13                          |");
            processLevelString(
              "=----              =--        |");

            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "   P12        P11        P10  |");
            processLevelString(
              "=---=---   =---=---   =---=---|");
            processLevelString(
              "                              |");

            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                           P09| none none");

            processLevelString(
              "        =--              =----| none none none none");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            processLevelString(
              "                              |");
            processLevelString(
              "   P06        P07        P08  |");
            processLevelString(
              "=---=---   =---=---   =---=---|");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            processLevelString(
              " P05                          |");
            processLevelString(
              "=----              =--        |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            processLevelString(
              "   P04        P03        P02  |");
            processLevelString(
              "=---=---   =---=---   =---=---|");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            processLevelString(
              "                        P01   | none none");
            processLevelString(
              "       =--          =---------| none none none none");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");
            processLevelString(
              "                              |");

            processLevelString(
              "                              |");
            processLevelString(
              "                              |");



            commitLevelString();
            #endregion LEVEL LAYOUT

            // The main-menu portal is always added. The second portal, to levels 16 to 30, appears
            // only when highestLevelBeaten is at least 15.
            addPortal(6, 2, "Main Menu", 10);
            if (VELLARIXGame.savablePlayerSettings.highestLevelBeaten >= 15){
                addPortal(21, 2, "Levels 16-30", 7);
            }

            for (int i = 0; i < 15; i++)
            { // Assign popup strings for the level markers
                int lvl = i;
                popupString[i][1] = "";
                popupString[i][2] = "";
                popupString[i][3] = "";
                popupString[i][4] = "";
                popupString[i][5] = "";
                if (VELLARIXGame.savablePlayerSettings.healthyLevel[lvl] == true)
                {
                    popupString[i][3] = "** Completed Without Losing Health! **";
                }
                else if (lvl == VELLARIXGame.savablePlayerSettings.highestLevelBeaten)
                {
                    // In trial mode, lvl 6 (Level 7) shows as locked even when it is the next
                    // level.
                    if (Guide.IsTrialMode && lvl == 6)
                    {
                        popupString[i][3] = "LOCKED.";
                    }
                    else
                    {
                        popupString[i][3] = "NOT COMPLETED.";
                    }

                }
                else if (lvl < VELLARIXGame.savablePlayerSettings.highestLevelBeaten)
                {
                    popupString[i][3] = "Completed.";
                }
                else
                {
                    popupString[i][3] = "LOCKED.";
                }

                if (VELLARIXGame.savablePlayerSettings.shinyLevel[lvl] == true)
                {
                    popupString[i][4] = "** All Gems Collected! **";
                }
                else if (lvl < VELLARIXGame.savablePlayerSettings.highestLevelBeaten)
                {
                    popupString[i][4] = "Some Gems Left Behind.";
                }
                // Levels beyond the next playable one show only a heading and an unlock hint.
                // Because lvl is 0-based, it names the preceding level: at i = 5 the heading reads
                // "Level 6" and the hint reads "Complete level 5 to unlock.".
                if (i >= VELLARIXGame.savablePlayerSettings.highestLevelBeaten + 1)
                {
                    popupString[i][0] = "Level " + (lvl + 1);
                    popupString[i][6] = "Complete level " + lvl + " to unlock.";
                }
                else
                {
                    // A top score of 0 counts as no score, so only the level name is shown.
                    if (VELLARIXGame.levelHighScoreList[lvl].highScore[0] == 0)
                    {
                        popupString[i][0] = "Level " + (lvl + 1);
                    }
                    else
                    {
                        popupString[i][0] = "Level " + (lvl + 1) + " High Score:";
                        popupString[i][1] = ((VELLARIXGame.levelHighScoreList[lvl].highScoreName[0] != "" &&
                          VELLARIXGame.levelHighScoreList[lvl].highScoreName[0] != null) ?
                          VELLARIXGame.levelHighScoreList[lvl].highScoreName[0] + " - " : "") +
                          VELLARIXGame.levelHighScoreList[lvl].highScore[0];

                    }
                    // In trial mode the prompt for Level 7 becomes a purchase notice instead of a
                    // start prompt.
                    if (Guide.IsTrialMode && lvl == 6)
                    {
                        popupString[i][6] = "Purchase full game to continue";
                    }
                    else
                    {
                        // buttonToPush is not declared in this constructor, so it comes from an
                        // inherited member.
                        popupString[i][6] = "Press " + buttonToPush + " to start Level " + (lvl + 1);
                    }
                }
            }
            // Slot 15, after the fifteen level slots, holds the main-menu popup text.
            popupString[15][0] = "MAIN MENU";
            popupString[15][2] = "For checking out accomplishments,";
            popupString[15][3] = "starting with a new difficulty level";
            popupString[15][4] = "and exiting the game.";
            popupString[15][6] = "Press " + buttonToPush + " to return to Main Menu";
        }

        /// <summary>
        /// Adds nothing of its own; the rust backdrop and the level drawing both come from
        /// PlatformerMenu.Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
			base.Draw (gameTime);
        }
    }
}
