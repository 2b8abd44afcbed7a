/*
 * MenuScreens runs the front-end menu scene and drives one menu at a time. When a menu exits,
 * Update reads that menu's numeric result and then builds the next menu, sets a flag and leaves
 * the scene, or opens the marketplace. currentMenu takes priority in Update. The options and
 * accomplishment menus are driven only while currentMenu is null, which is why the methods that
 * open them clear it first. If the marketplace call throws, a red message appears and its alpha
 * fades on every update.
 */
using BelvoMex;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace HostileHustle
{
    public class MenuScreens : Scene2D
    {
        /// <summary>
        /// Game is cast once to VELLARIXGame so that every menu built below gets the concrete type.
        /// The cast throws if Game is of any other type.
        /// </summary>
        private VELLARIXGame IxDrake;
        public MenuScreens(CalnoNorGame game,bool isPracticeLevel)
            : base(game, true, Vector2.Zero)
        {

            // Player 0 is made the active gamer first, because all later setup in this class reads
            // CalnoNorGame.player[0].
            CalnoNorGame.player[0].setActiveGamer();
            IxDrake = (VELLARIXGame)Game;

            // isPracticeLevel picks the starting menu. When true, the practice menu is chosen by
            // the player's progress; when false, the main menu opens.
            if (isPracticeLevel)
                setPracticeLevelsMenu();
            else
                setMainMenu();
            AudioHandler.SetOrResumeBackSong("latesong");
        }

        /// <summary>
        /// Update drives this menu while it is non-null. When it exits, its Exited flag and
        /// playerColResult decide what comes next.
        /// </summary>
        public PlatformerMenu currentMenu;
        public OptionsMenu optionsMenu;
        public AccomplishmentMenu accomplishmentsMenu;



        public bool optionsMenuUp = false;

        public bool marketplaceError=false;

        /// <summary>
        /// Alpha for the purchase error text. It is set to 2 when the marketplace call fails and
        /// drops by 0.01 per update.
        /// </summary>
        public float purchaseErrorAlpha = 0;

        /// <summary>
        /// Holds the result code copied from the menu that last exited; Update branches on it.
        /// </summary>
        public int playerColResult;
        public int gameSlotNum;

        /// <summary>
        /// Outcome flags, set just before Exit so that the scene's result can still be read on this
        /// object.
        /// </summary>
        public bool startNewGame = false, loadSlotSelected = false, loadSavedGame = false, goBackToTitle = false;

        void setMainMenu()
        {
            currentMenu = new MainMenu(IxDrake);
        }

        void setDiffMenu()
        {
            currentMenu = new DifficultyMenu(IxDrake);
        }

        void setOptionsMenu()
        {
            currentMenu = null;//kill main menu for now while options are up

            // Player settings are loaded before the options menu is built, so the menu starts from
            // the loaded values.
            VELLARIXGame.loadPlayerSettings();
            optionsMenu = new OptionsMenu(IxDrake,CalnoNorGame.player[0]);
        }

        void setAccomplishmentsMenu()
        {
            // Nulling currentMenu passes control to the accomplishmentsMenu branch in Update.
            currentMenu = null;

            accomplishmentsMenu = new AccomplishmentMenu(IxDrake, CalnoNorGame.player[0].accomplishments);
        }


 



        void setPracticeLevelsMenu()
        {
            // Players whose highest beaten level is 15 or more get PracticeLevelsMenu2. For
            // example, 15 opens the second menu and 14 opens PracticeLevelsMenu.
            if (VELLARIXGame.savablePlayerSettings.highestLevelBeaten >= 15)
                setPracticeLevelsMenu2();
            else
                setPracticeLevelsMenu1();
        }

        void setPracticeLevelsMenu1()
        {
            currentMenu = new PracticeLevelsMenu(IxDrake);
        }

        void setPracticeLevelsMenu2()
        {
            currentMenu = new PracticeLevelsMenu2(IxDrake);
        }



        void killCurrentMenu()
        {
            // Dispose runs before the reference is dropped, so currentMenu must be non-null when
            // this is called.
            currentMenu.Dispose();
            currentMenu = null;
        }

        public override sealed void Update(GameTime gameTime)
        {
            // While the scene is still loading, no menu is updated, but the error fade further
            // down still runs.
            if (!stillLoading)
            {
                if (currentMenu != null)
                {
                    currentMenu.Update(gameTime);
                    if (currentMenu.Exited)
                    {

                        // Both results are read before killCurrentMenu disposes the menu and
                        // clears the reference.
                        goBackToTitle = currentMenu.goBackToTitle;
                        playerColResult = currentMenu.playerColResult;

                        killCurrentMenu();

                        if (goBackToTitle)
                            Exit();

                        // Results 13 to 15 set the difficulty to the result minus 13, so 13 gives
                        // 0, 14 gives 1 and 15 gives 2. The practice menu for the player's current
                        // progress then reopens.
                        if (playerColResult > 12 && playerColResult < 16)
                        {
                            CalnoNorGame.player[0].diff = playerColResult - 13;
                            setPracticeLevelsMenu();
                        }
                        else if (playerColResult == 7)
                        {
                            // Result 7 forces the second practice menu and skips the level-15
                            // check in setPracticeLevelsMenu.
                            setPracticeLevelsMenu2();
                        }
                        else if (playerColResult == 8)
                        {
                            // Result 8 forces the first practice menu in the same way.
                            setPracticeLevelsMenu1();
                        }
                        else if (playerColResult == 9)
                        {
                            // Result 9 sets the global exit flag before leaving this scene.
                            CalnoNorGame.exitGame = true;
                            Exit();
                        }
                        else if (playerColResult == 6)
                        {
                            setAccomplishmentsMenu();
                        }
                        else if (playerColResult == 10)
                        {
                            setMainMenu();
                        }
                        else if (playerColResult == 11)
                        {
                            //Direct to marketplace
                            try
                            {
                                // The marketplace opens for player 0's controller index.
                                // goBackToTitle is set only if that call returns without throwing.
                                Guide.ShowMarketplace(CalnoNorGame.player[0].gpad.playerIndex);

                                this.goBackToTitle = true;
                                Exit();//exit this menu so that the MarketPlace becomes visible

                            }
                            catch//Marketplace does not work on 360 simulator
                            {
                                // When the call throws, the error text appears at alpha 2. The
                                // main menu is rebuilt because killCurrentMenu has already cleared
                                // currentMenu.
                                marketplaceError = true;
                                this.purchaseErrorAlpha=2f;
                                setMainMenu();
                            }
                        }
                        else if (playerColResult > 17 && playerColResult < 48)
                        {
                            // Every result from 18 to 47 inclusive starts a new game; the exact
                            // code stays in playerColResult.
                            startNewGame = true;
                            Exit();
                        }
                        else if (playerColResult == 5)
                        {
                            // Result 5 opens the difficulty menu. Any result not handled above
                            // leaves currentMenu null, so on later updates only the options or
                            // accomplishment menu runs, if one is set.
                            setDiffMenu();
                        }

                    }
                }
                else if (optionsMenu != null)
                {
                    // The options menu reports by string. Both "accept" and "cancelled" call
                    // savePlayerSettings before returning to the main menu, while
                    // "accomplishments" switches menus without saving.
                    string result = optionsMenu.Update(gameTime);
                    if (result == "accept" || result == "cancelled")
                    {
                        VELLARIXGame.savePlayerSettings();
                        optionsMenu = null;
                        setMainMenu();
                    }
                    else if (result == "accomplishments")
                    {
                        optionsMenu = null;
                        setAccomplishmentsMenu();                    
                    }
                }
                else if (accomplishmentsMenu != null)
                {
                    // Only "cancelled" closes the accomplishments view. It always returns to the
                    // main menu, even when the view was opened from options.
                    string result = accomplishmentsMenu.Update(gameTime);
                    if (result == "cancelled")
                    {
                        accomplishmentsMenu = null;
                        setMainMenu();
                    }
                }

            }

            if (marketplaceError)
            {
                // Starting at 2 and dropping 0.01 per update, the message lasts about 200 updates
                // before marketplaceError clears.
                purchaseErrorAlpha -= 0.01f;
                if (purchaseErrorAlpha <= 0)
                {
                    marketplaceError = false;
                }
            }

            base.Update(gameTime);
        }

        public override sealed void Draw(GameTime gameTime)
        {

            // currentMenu is drawn before base.Draw, and the options and accomplishment menus
            // after it, so those two are drawn over whatever the base scene draws.
            if (currentMenu != null)
                currentMenu.Draw(gameTime);
            base.Draw(gameTime);
            if (optionsMenu != null)
                optionsMenu.Draw(gameTime);

            if (accomplishmentsMenu != null)
                accomplishmentsMenu.Draw(gameTime);

            // The error text is centred at (640, 300) and tinted red, scaled by the fading alpha.
            if (marketplaceError)
                this.centerString(CalnoNorGame.gameFont[0], "** Purchase Error! ** Are you signed in to a Live! Account?", new Vector2(640, 300), Color.Red * purchaseErrorAlpha);

        }
    }
}
