/*
 * Runs the game's scene flow and its saved data. Initialize and the constructor create empty
 * high-score and settings objects, and on each GameSpecificUpdate the game loads whatever is not
 * yet marked loaded. It then checks whether the active scene has exited and, if so, removes and
 * disposes it and shows the next one. Scenes go logo → title → intro → load → menu, and the menu
 * leads to exit, title, a new game or a loaded game. A finished game goes to the outro if the boss
 * was beaten, otherwise back to the menu, and the outro returns to the menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Storage;

namespace HostileHustle
{
    public class VELLARIXGame : CalnoNorGame2D
    {
        #region Fields
        // Game Screens
        private Scene2D logoScreen;
        private Scene2D menuScreen;
        private Scene2D titleScreen;
        private Scene2D loadScreen;
        /// <summary>
        /// The only scene whose Exited flag is checked. It must be set in LoadContent before the
        /// first GameSpecificUpdate reads it.
        /// </summary>
        private Scene2D activeScene;
        private Intro intro;
        private Outro outro;
        private PlayGame playGame;

        /// <summary>
        /// Makes loadInitialData run once, on the first GameSpecificUpdate.
        /// </summary>
        private bool initialDataLoaded = false;
        public static SavablePlayerSettings savablePlayerSettings;
        /// <summary>
        /// One list per level, 30 in all, each created in Initialize with capacity 5 and loaded
        /// under key "LevelHighScores" plus the level index.
        /// </summary>
        public static HighScoreList[] levelHighScoreList;
        #endregion

        #region Constructors
        /// <summary> Constructor </summary>
        public VELLARIXGame(bool updateSettings, Vector2 sizeLogical, Vector2 logicalTextureScaleSize,
            Vector2 sizeDevice, bool isFullScreen)
            : base("HostileHustle", sizeLogical, logicalTextureScaleSize, sizeDevice, isFullScreen)
        {
            highScoreList = new HighScoreList(10);

            savablePlayerSettings = new SavablePlayerSettings();

            initialDataLoaded = false;
        }
        #endregion

        #region Methods
        protected override void Initialize()
        {
            // Must be allocated here, before any update, because GameSpecificUpdate reads
            // levelHighScoreList[0] on every call.
            levelHighScoreList = new HighScoreList[30];
            for (int i = 0; i < 30; i++)
            {
                levelHighScoreList[i] = new HighScoreList(5);
            }
            
            base.Initialize();
        }

        protected override void LoadContent()
        {
            base.LoadContent();

            // Add logo screen first
            logoScreen = new LogoScreen(this);
            Components.Add(logoScreen);
            activeScene = logoScreen;
        }

        protected override void UnloadContent()
        {
            base.UnloadContent();
        }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        protected override void GameSpecificUpdate(GameTime gameTime)
        {
            // Loading is done here rather than in the constructor and is retried each update until
            // each object reports isLoaded.
            if (!initialDataLoaded) { loadInitialData(); }

            // Only list 0's isLoaded is checked, and while it is false all 30 lists are loaded
            // again on each update.
            if (!levelHighScoreList[0].isLoaded)
            {
                for (int i = 0; i < 30; i++)
                {
                    StorageHandler.LoadGameData("HHGameData", "LevelHighScores" + i, levelHighScoreList[i]);
                }
            }

            if (!highScoreList.isLoaded) { StorageHandler.LoadGameData("HHGameData", "HighScores", highScoreList); }
            if (!savablePlayerSettings.isLoaded) { loadPlayerSettings(); }
            
            // Monitor when game screens are exited to determine next action to take
            if (activeScene.Exited == true)
            {
                // If exiting from game, remove game components from ComponentManager and dispose items
                if (activeScene == playGame)
                {
                    // The score goes into the global list only when saving is enabled for the
                    // player and the level ended with LevelExitType.EndGame.
                    if (!player[0].saveGameDisabled && playGame.levelp.levelExitType == LevelExitType.EndGame)
                    {
                        highScoreList.Add(player[0].score, player[0].GamerName);
                        StorageHandler.SaveGameData("HHGameData", "HighScores", highScoreList);
                    }

                    Components.Remove(playGame);
                    player[0].gameOver = false;

                    if (playGame.bossBeaten)
                    {
                        outro = new Outro(this);
                        activeScene = outro;
                        outro.Show();
                        Components.Add(outro);
                    }
                    else
                    {
                        menuScreen = new MenuScreens(this, true);
                        activeScene = menuScreen;
                        menuScreen.Show();
                        Components.Add(menuScreen);
                    }

                    // playGame is disposed only after the next scene is in place. The return keeps
                    // each update to a single transition.
                    playGame.Dispose();
                    
                    return;
                }

                // If exiting from logo screen, remove logo screen from ComponentManager and dispose item
                if (activeScene == logoScreen)
                {
                    Components.Remove(logoScreen);
                    logoScreen.Dispose();

                    titleScreen = new TitleScreen(this);
                    activeScene = titleScreen;
                    titleScreen.Show();
                    Components.Add(titleScreen);

                    return;
                }

                // If exiting from title screen, remove title screen from ComponentManager and dispose item
                if (activeScene == titleScreen)
                {
                    Components.Remove(titleScreen);
                    titleScreen.Dispose();

                    intro = new Intro(this);
                    activeScene = intro;
                    intro.Show();
                    Components.Add(intro);

                    return;
                }

                // If exiting from outro screen, remove outro screen from ComponentManager and dispose item
                if (activeScene == outro)
                {
                    Components.Remove(outro);
                    outro.Dispose();

                    menuScreen = new MenuScreens(this, true);
                    activeScene = menuScreen;
                    menuScreen.Show();
                    Components.Add(menuScreen);

                    return;
                }

                // If exiting from intro screen, remove intro screen from ComponentManager and dispose item
                if (activeScene == intro)
                {
                    Components.Remove(intro);
                    intro.Dispose();

                    loadScreen = new LoadScreen(this);
                    activeScene = loadScreen;
                    loadScreen.Show();
                    Components.Add(loadScreen);
                    
                    return;
                }

                // If exiting from load screen, remove load screen from ComponentManager and dispose item
                if (activeScene == loadScreen)
                {
                    Components.Remove(loadScreen);
                    loadScreen.Dispose();

                    // After load screen completes, show the menu
                    menuScreen = new MenuScreens(this, false);
                    activeScene = menuScreen;
                    menuScreen.Show();
                    Components.Add(menuScreen);

                    // Storage state is reset after the load screen so later saves start with no
                    // device chosen and storage not declined.
                    StorageHandler.Device = null;
                    StorageHandler.storageDeclined = false;
                    StorageHandler.storageDeviceEnabled = true;
                    
                    return;
                }

                // If exiting from menu screen, dispose of item and add correct next part of game
                if (activeScene == menuScreen)
                {
                    MenuScreens menu = (MenuScreens)menuScreen;
                    Components.Remove(menuScreen);
                    menu.Dispose();
                    menuScreen = null;

                    // See what exit mode we are in
                    if (exitGame)         // If exit menu, exit game
                    {
                        Exit();
                        return;
                    }
                    else if (menu.goBackToTitle) 
                    {
                        titleScreen = new TitleScreen(this);
                        activeScene = titleScreen;
                        titleScreen.Show();
                        Components.Add(titleScreen);
                        return;
                    }
                    else if (menu.startNewGame) // If new game, start instance of game
                    {
                        // A new game uses slot -1 and a colour number offset from playerColResult:
                        // 18 gives 1 and 20 gives 3.
                        playGame = new PlayGame(this, false, -1, (menu.playerColResult-18)+1);
                        activeScene = playGame;
                        playGame.Show();
                        Components.Add(playGame);
                        return;
                    }
                    else if (menu.loadSavedGame)
                    {
                        // A loaded game passes the menu's slot number and -1 in place of the
                        // colour value.
                        playGame = new PlayGame(this, true, menu.gameSlotNum, -1);
                        activeScene = playGame;
                        playGame.Show();
                        Components.Add(playGame);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// On a successful add, the settings are marked unloaded so the next GameSpecificUpdate
        /// reloads them for the new player.
        /// </summary>
        public override bool addFirstPlayer()
        {
            bool addedPlayer = base.addFirstPlayer();
            if (addedPlayer == true)
            {
                savablePlayerSettings.isLoaded = false;
            }
            return addedPlayer;
        }

        /// <summary>
        /// Skipped when saving is disabled, leaving the current settings object untouched.
        /// Otherwise a fresh object is loaded under the gamer's name and its accomplishments are
        /// copied onto the player.
        /// </summary>
        public static void loadPlayerSettings()
        {
            if (!player[0].saveGameDisabled)
            {
                savablePlayerSettings = new SavablePlayerSettings();
                StorageHandler.LoadGameData(player[0].GamerName, "HHSettings", savablePlayerSettings);
                player[0].accomplishments = savablePlayerSettings.accomplishments;
            }
        }

        public static void savePlayerSettings()
        {
            // Practice mode still saves even though saving is disabled, but only if the reason
            // string matches "Practice Mode." exactly, including the period.
            if (!player[0].saveGameDisabled || player[0].saveGameDisabledReason == "Practice Mode.")
            {
                // Also requires a storage device that is enabled and not declined, which the
                // load-screen exit resets.
                if (StorageHandler.Device != null && StorageHandler.storageDeviceEnabled && !StorageHandler.storageDeclined)
                {
                    savablePlayerSettings.accomplishments = player[0].accomplishments;
                    StorageHandler.SaveGameData(player[0].GamerName, "HHSettings", savablePlayerSettings);
                }
            }
        }

        protected void loadInitialData()
        {
            // Replaces the list made in the constructor with a fresh one before loading
            // "HighScores" into it.
            highScoreList = new HighScoreList(10);
            StorageHandler.LoadGameData("HHGameData", "HighScores", highScoreList);

            loadPlayerSettings();

            initialDataLoaded = true;
        }
        #endregion
    }
}
