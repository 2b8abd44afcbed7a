/*
 * Runs a play session as a scene that hosts one level at a time. Update builds the level for
 * levelNum through loadLevel, adds it to Game.Components and waits until it reports Exited. Then
 * it removes the level, records shiny and healthy flags, high scores and progress in the saved
 * settings, and acts on the exit type. That means leaving the session, rebuilding the same level,
 * or advancing levelNum so the next Update loads the following one. Shield and drone state is
 * copied out of a level finished with NextLevel and reapplied to the next one in loadLevel.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using BelvoMex;
using BelvoMex.XD_Storage;
using BelvoMex.XD_Game2D;

namespace HostileHustle
{
    public sealed class PlayGame : Scene2D
    {
        /// <summary>
        /// Static, so every PlayGame shares one instance; each constructor replaces it, and
        /// newAccomplishment sends notices through it.
        /// </summary>
        public static LevelDisplay levelDisplay;
        /// <summary>
        /// Set only when a level exits with BossBeaten, just before the session exits.
        /// </summary>
        public bool bossBeaten;

        /// <summary>
        /// State carried from the last level finished with NextLevel. It stays false or zero until
        /// then, so the first level loaded gets no shield or drones from here.
        /// </summary>
        private bool droneLeftVisible;
        private bool droneRightVisible;
        private bool shieldVisible;
        private int shieldTexnum;
        private float shieldHealth;

        /// <summary>
        /// level is the running scene; levelp is the same object viewed as
        /// PlatformerLevel_VELLARIX, used to read exit type, flags and shield and drone state.
        /// </summary>
        public Scene2D level;
        public PlatformerLevel_VELLARIX levelp;
        /// <summary>
        /// False makes the next Update call loadLevel; cleared when a level exits, set at the start
        /// of loadLevel.
        /// </summary>
        public bool levelLoaded;
        /// <summary>
        /// 1-based, so arrays keyed by level use levelNum - 1.
        /// </summary>
        public int levelNum;
        public int gameSlotNum;
        private VELLARIXGame IxDrake;
        
        /// <summary>
        /// Loads saved player settings, makes player 0 the active gamer and resets them, and sets
        /// levelNum to practiceLevelNum. No level is built yet; the first Update does that.
        /// </summary>
        public PlayGame(CalnoNorGame game, bool loadNewGame, int gameSlotNum, int practiceLevelNum)
            : base(game, true, Vector2.Zero)
        {
            // A direct cast, so a game that is not a VELLARIXGame throws InvalidCastException
            // here.
            IxDrake = (VELLARIXGame)game;

            bossBeaten = false;

            levelDisplay = new LevelDisplay(game);
            this.gameSlotNum = gameSlotNum;

            VELLARIXGame.loadPlayerSettings();

            CalnoNorGame.player[0].setActiveGamer();
            CalnoNorGame.player[0].Reset();

            levelLoaded = false;

            levelNum = practiceLevelNum;
        }

        public override sealed void Update(GameTime gameTime)
        {
            // While loading or exiting nothing here advances, but base.Update below still runs
            // every frame.
            if (!stillLoading && !Exiting && !Exited)
            {
                levelDisplay.Update(gameTime);

                if (!levelLoaded)
                {
                    // Sets levelLoaded itself, so this runs once per level, not every frame.
                    loadLevel();
                }
                else
                {
                    if (level.Exited)
                    {
                        // Settings are saved as soon as any level exits; the branches below save
                        // again after changing them.
                        VELLARIXGame.savePlayerSettings();
                        levelLoaded = false;

                        // loadLevel added the level as a component; removing it stops the game
                        // running it alongside this scene.
                        Game.Components.Remove(level);

                        if (level is PlatformerLevel_VELLARIX)
                        {
                            levelp = (PlatformerLevel_VELLARIX)level;

                            if (levelp.isShinyLevel)
                            {
                                // levelNum is 1-based, so level 17 sets shinyLevel[16].
                                VELLARIXGame.savablePlayerSettings.shinyLevel[levelNum - 1] = true;

                                // The accomplishment needs every entry up to numOfLevels set; one
                                // false leaves achieved false, e.g. 29 shiny levels of 30 earn
                                // nothing yet.
                                bool achieved = true;
                                for (int i = 0; i < VELLARIXGame.savablePlayerSettings.numOfLevels; i++)
                                {
                                    if (!VELLARIXGame.savablePlayerSettings.shinyLevel[i]) achieved = false;
                                }

                                if(achieved) newAccomplishment(2);

                                VELLARIXGame.savePlayerSettings();
                            }

                            if (levelp.isHealthyLevel)
                            {
                                // Same pattern for healthy levels: flag this level, then award
                                // accomplishment 9 only if every level's flag is set.
                                VELLARIXGame.savablePlayerSettings.healthyLevel[levelNum - 1] = true;

                                bool achieved = true;
                                for (int i = 0; i < VELLARIXGame.savablePlayerSettings.numOfLevels; i++)
                                {
                                    if (!VELLARIXGame.savablePlayerSettings.healthyLevel[i]) achieved = false;
                                }

                                if (achieved) newAccomplishment(9);

                                VELLARIXGame.savePlayerSettings();
                            }

                            // The code treats a result above -1 as a place on the list. Only then
                            // is the score added and this level's whole list saved under a key
                            // with the zero-based index, e.g. LevelHighScores5 for level 6.
                            if (VELLARIXGame.levelHighScoreList[levelNum-1].CheckNewHighScore(
                                CalnoNorGame.player[0].levelScore, CalnoNorGame.player[0].GamerName) > -1)
                            {
                                VELLARIXGame.levelHighScoreList[levelNum - 1].Add(
                                    CalnoNorGame.player[0].levelScore, CalnoNorGame.player[0].GamerName);
                                StorageHandler.SaveGameData("HHGameData", "LevelHighScores"+(levelNum-1), VELLARIXGame.levelHighScoreList[levelNum - 1]);
                            }

                            // EndGame and SaveAndExit are handled alike: dispose the level and
                            // exit the session.
                            if (levelp.levelExitType == LevelExitType.EndGame)
                            {
                                level.Dispose();

                                Exit();
                            }
                            else if (levelp.levelExitType == LevelExitType.SaveAndExit)
                            {
                                level.Dispose();

                                Exit();
                            }
                            else if (levelp.levelExitType == LevelExitType.RestartLevel)
                            {
                                // levelNum is kept and levelLoaded is already false, so the next
                                // Update rebuilds this level from scratch and its constructor
                                // zeroes levelScore again.
                                CalnoNorGame.player[0].Reset();
                                level.Dispose();
                            }
                            else if (levelp.levelExitType == LevelExitType.BossBeaten)
                            {
                                // Records progress like NextLevel but then ends the session and
                                // sets bossBeaten instead of advancing.
                                UpdateUnlockedLevels(levelNum);
                                VELLARIXGame.savePlayerSettings();

                                bossBeaten = true;
                                level.Dispose();

                                Exit();
                            }
                            else if (levelp.levelExitType == LevelExitType.NextLevel)
                            {
                                // Receives the level just finished, before levelNum is incremented
                                // below.
                                UpdateUnlockedLevels(levelNum);
                                VELLARIXGame.savePlayerSettings();


                                // Read before Dispose and kept in fields so loadLevel can reapply
                                // them to the next level on the following Update.
                                shieldVisible = levelp.Shield.Visible;
                                shieldHealth = levelp.Shield.health;
                                shieldTexnum = levelp.Shield.texNum;

                                droneLeftVisible = levelp.DroneLeft.Visible;
                                droneRightVisible = levelp.DroneRight.Visible;

                                levelNum++;
                                level.Dispose();

                                // Finishing level 5 in trial mode makes levelNum 6 here, so the
                                // exit type becomes SaveAndExit and the scene exits rather than
                                // loading level 6.
                                if (Guide.IsTrialMode && levelNum >= 6)
                                {
                                    levelp.levelExitType = LevelExitType.SaveAndExit;

                                    Exit();
                                }
                            }
                        }
                        else
                        {
                            // Any other kind of level ends the session as soon as it exits.
                            level.Dispose();

                            Exit();
                        }
                    }
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Keeps highestLevelBeaten as a running maximum: with 12 stored, beating level 8 leaves 12
        /// and beating level 13 stores 13. The parameter hides the field of the same name.
        /// </summary>
        private void UpdateUnlockedLevels(int levelNum)
        {
            if (levelNum > VELLARIXGame.savablePlayerSettings.highestLevelBeaten)
            {
                VELLARIXGame.savablePlayerSettings.highestLevelBeaten = levelNum;
            }
        }

        public override sealed void Draw(GameTime gameTime)
        {
            // textpos is reset each frame before base.Draw, and levelDisplay is drawn after the
            // base scene.
            textpos = new Vector2(50, 50);
            base.Draw(gameTime);

            levelDisplay.Draw(gameTime);
        }

        private void loadLevel()
        {
            // Set before the switch so Update does not call this again next frame, even when the
            // default case exits.
            levelLoaded = true;

            // Numbers 1 to 30 each map to one level class. Any other value, such as 31 after
            // NextLevel from level 30, takes the default and calls Exit.
            switch (levelNum)
            {
                case 1:
                    level = new Level_01(calnoNor, gameSlotNum);
                    break;
                case 2:
                    level = new Level_02(calnoNor, gameSlotNum);
                    break;
                case 3:
                    level = new Level_03(calnoNor, gameSlotNum);
                    break;
                case 4:
                    level = new Level_04(calnoNor, gameSlotNum);
                    break;
                case 5:
                    level = new Level_05(calnoNor, gameSlotNum);
                    break;
                case 6:
                    level = new Level_06(calnoNor, gameSlotNum);
                    break;
                case 7:
                    level = new Level_07(calnoNor, gameSlotNum);
                    break;
                case 8:
                    level = new Level_08(calnoNor, gameSlotNum);
                    break;
                case 9:
                    level = new Level_09(calnoNor, gameSlotNum);
                    break;
                case 10:
                    level = new Level_10(calnoNor, gameSlotNum);
                    break;
                case 11:
                    level = new Level_11(calnoNor, gameSlotNum);
                    break;
                case 12:
                    level = new Level_12(calnoNor, gameSlotNum);
                    break;
                case 13:
                    level = new Level_13(calnoNor, gameSlotNum);
                    break;
                case 14:
                    level = new Level_14(calnoNor, gameSlotNum);
                    break;
                case 15:
                    level = new Level_15(calnoNor, gameSlotNum);
                    break;
                case 16:
                    level = new Level_16(calnoNor, gameSlotNum);
                    break;
                case 17:
                    level = new Level_17(calnoNor, gameSlotNum);
                    break;
                case 18:
                    level = new Level_18(calnoNor, gameSlotNum);
                    break;
                case 19:
                    level = new Level_19(calnoNor, gameSlotNum);
                    break;
                case 20:
                    level = new Level_20(calnoNor, gameSlotNum);
                    break;
                case 21:
                    level = new Level_21(calnoNor, gameSlotNum);
                    break;
                case 22:
                    level = new Level_22(calnoNor, gameSlotNum);
                    break;
                case 23:
                    level = new Level_23(calnoNor, gameSlotNum);
                    break;
                case 24:
                    level = new Level_24(calnoNor, gameSlotNum);
                    break;
                case 25:
                    level = new Level_25(calnoNor, gameSlotNum);
                    break;
                case 26:
                    level = new Level_26(calnoNor, gameSlotNum);
                    break;
                case 27:
                    level = new Level_27(calnoNor, gameSlotNum);
                    break;
                case 28:
                    level = new Level_28(calnoNor, gameSlotNum);
                    break;
                case 29:
                    level = new Level_29(calnoNor, gameSlotNum);
                    break;
                case 30:
                    level = new Level_30(calnoNor, gameSlotNum);
                    break;

                default:
                    Exit();
                    break;
            }


            if (level is PlatformerLevel_VELLARIX)
            {
                levelp = (PlatformerLevel_VELLARIX)level;

                // Only carried state that was visible is reapplied. Otherwise the new level's
                // shield and drones stay as its constructor made them.
                if (shieldVisible)
                {
                    levelp.Shield.Show();
                    levelp.Shield.health = shieldHealth;
                    levelp.Shield.texNum = shieldTexnum;
                }

                if (droneLeftVisible)
                {
                    levelp.DroneLeft.Show();
                }
                if (droneRightVisible)
                {
                    levelp.DroneRight.Show();
                }
            }

            // Makes the level a game component run by the game each frame; Update removes it again
            // once it reports Exited.
            Game.Components.Add(level);
        }

        /// <summary>
        /// Grants accomplishment accnum at most once. Nothing happens when saving is disabled for
        /// player 0 or the flag is already set, so a repeat call from Update shows no second
        /// notice.
        /// </summary>
        public void newAccomplishment(int accnum)
        {
            if (!CalnoNorGame.player[0].saveGameDisabled && !CalnoNorGame.player[0].accomplishments[accnum])
            {
                CalnoNorGame.player[0].accomplishments[accnum] = true;
                levelDisplay.newAccomplishment(accnum);
            }
        }
    }
}
