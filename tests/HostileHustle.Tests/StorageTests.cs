/*
 * Exercises saving and loading through StorageHandler, whose files land under GameFixture.SaveDir,
 * and also checks HighScoreList ordering, guest play and trial locks. JoinAndChooseStorage repeats
 * the join and storage choice that follow the loading screen. Calling it again after the in-memory
 * data is cleared shows what a later run reads back. Shared data goes into a
 * HostileHustle-HHGameData folder and a player's settings into a folder named after the gamer,
 * here Tester, set through the HOSTILEHUSTLE_GAMERTAG environment variable.
 */
using System;
using System.IO;
using System.Linq;
using BelvoMex;
using BelvoMex.XD_Storage;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace HostileHustle.Tests
{
    public class StorageTests : IClassFixture<GameFixture>
    {
        readonly GameFixture f;
        public StorageTests(GameFixture f) { this.f = f; }

        // Player 1 joins with the local profile and storage is chosen, as after the loading screen.
        void JoinAndChooseStorage()
        {
            // Dropping the device and disabling storage make the join start with no device, so the
            // frames after storage is re-enabled choose one again.
            StorageHandler.Device = null;
            StorageHandler.storageDeviceEnabled = false;
            CalnoNorGame.player[0] = new Player(f.Game) { active = true, gpad = new ScriptedGpad(f.Game) };
            f.Frames(1);
            // Binds player 1 to the local profile before storage is enabled.
            CalnoNorGame.player[0].setActiveGamer();
            StorageHandler.storageDeclined = false;
            StorageHandler.storageDeviceEnabled = true;
            // Two frames let the game pick the device and load what is stored.
            f.Frames(2);
        }

        [Fact]
        public void ScoresProgressAndAccomplishmentsWrittenInOneRunAreReadInTheNext()
        {
            JoinAndChooseStorage();
            VELLARIXGame.savablePlayerSettings.highestLevelBeaten = 7;
            VELLARIXGame.savablePlayerSettings.shinyLevel[2] = true;
            VELLARIXGame.savablePlayerSettings.healthyLevel[4] = true;
            CalnoNorGame.player[0].accomplishments[3] = true;
            // Settings are saved per player, while scores are saved with SaveGameData into the
            // shared folder.
            VELLARIXGame.savePlayerSettings();
            VELLARIXGame.levelHighScoreList[2].Add(1500, "Tester");
            StorageHandler.SaveGameData("HHGameData", "LevelHighScores2", VELLARIXGame.levelHighScoreList[2]);
            f.Game.highScoreList.Add(9000, "Tester");
            StorageHandler.SaveGameData("HHGameData", "HighScores", f.Game.highScoreList);
            Assert.True(File.Exists(Path.Combine(GameFixture.SaveDir, "HostileHustle-HHGameData", "HighScores")));
            Assert.True(File.Exists(Path.Combine(GameFixture.SaveDir, "HostileHustle-HHGameData", "LevelHighScores2")));
            Assert.True(File.Exists(Path.Combine(GameFixture.SaveDir, "HostileHustle-Tester", "HHSettings")));

            // Next run: fresh data as on the first frame, before any device exists.
            f.Game.highScoreList = new HighScoreList(10);
            // All 30 level lists are emptied, not only the one saved to.
            for (int i = 0; i < 30; i++) VELLARIXGame.levelHighScoreList[i] = new HighScoreList(5);
            VELLARIXGame.savablePlayerSettings = new SavablePlayerSettings();
            JoinAndChooseStorage();

            Assert.Equal(9000, f.Game.highScoreList.highScore[0]);
            Assert.Equal("Tester", VELLARIXGame.levelHighScoreList[2].highScoreName[0]);
            Assert.Equal(1500, VELLARIXGame.levelHighScoreList[2].highScore[0]);
            Assert.Equal(7, VELLARIXGame.savablePlayerSettings.highestLevelBeaten);
            Assert.True(VELLARIXGame.savablePlayerSettings.shinyLevel[2] && VELLARIXGame.savablePlayerSettings.healthyLevel[4]);
            // Flags that were never set stay false, so loading restores just the set entries.
            Assert.False(VELLARIXGame.savablePlayerSettings.shinyLevel[4] || VELLARIXGame.savablePlayerSettings.healthyLevel[2]);
            Assert.True(CalnoNorGame.player[0].accomplishments[3]);
        }

        [Fact]
        public void HighScoresAreKeptInOrderWithinTheLimitWithoutDuplicates()
        {
            HighScoreList list = new HighScoreList(3);
            // Add returns the index the score takes, or −1 when it is not kept.
            Assert.Equal(0, list.Add(100, "a"));
            // 300 beats 100 and takes index 0, pushing 100 to index 1.
            Assert.Equal(0, list.Add(300, "b"));
            Assert.Equal(1, list.Add(200, "c"));
            // The same score and name again are refused, and 50 is refused because all three slots
            // hold higher scores.
            Assert.Equal(-1, list.Add(200, "c"));
            Assert.Equal(-1, list.Add(50, "d"));
            Assert.Equal(new[] { 300, 200, 100 }, list.highScore);
            Assert.Equal(new[] { "b", "c", "a" }, list.highScoreName);
        }

        [Fact]
        public void AGuestPlaysWithSavingOff()
        {
            // An empty gamertag makes player 1 join as "(Guest)" with saving disabled, so saving
            // settings writes no file.
            Environment.SetEnvironmentVariable("HOSTILEHUSTLE_GAMERTAG", "");
            try
            {
                JoinAndChooseStorage();
                Assert.Equal("(Guest)", CalnoNorGame.player[0].GamerName);
                Assert.True(CalnoNorGame.player[0].saveGameDisabled);
                Assert.Equal("No Gamer Logged In", CalnoNorGame.player[0].saveGameDisabledReason);
                VELLARIXGame.savePlayerSettings();
                Assert.False(File.Exists(Path.Combine(GameFixture.SaveDir, "HostileHustle-(Guest)", "HHSettings")));
            }
            finally
            {
                // Restores the Tester name that the other tests' save folder depends on.
                Environment.SetEnvironmentVariable("HOSTILEHUSTLE_GAMERTAG", "Tester");
            }
        }

        /// <summary>
        /// Counts the elements drawn with lockedObj among the first els entries; el and lockedObj
        /// come from PracticeLevelsMenu.
        /// </summary>
        class LevelsMenu : PracticeLevelsMenu
        {
            public LevelsMenu(CalnoNorGame game) : base(game) { }
            public int Locks { get { return el.Take(els).Count(e => e.gameObj2D == lockedObj); } }
        }

        [Fact]
        public void TrialShowsThePurchaseDoorAndLocksLevelsAboveSix()
        {
            JoinAndChooseStorage();
            // Even with level 10 beaten, the trial shows the element with colResult 11 on the main
            // menu and 9 locked levels.
            VELLARIXGame.savablePlayerSettings.highestLevelBeaten = 10;
            VELLARIXGame.savePlayerSettings();
            Assert.Contains(new MainMenu(f.Game).el, e => e != null && e.colResult == 11);
            Assert.Equal(9, new LevelsMenu(f.Game).Locks);

            // Once the game is paid for, that element is gone and 4 levels stay locked.
            Guide.SetPaidForTesting(true);
            try
            {
                Assert.DoesNotContain(new MainMenu(f.Game).el, e => e != null && e.colResult == 11);
                Assert.Equal(4, new LevelsMenu(f.Game).Locks);
            }
            finally
            {
                // Puts trial mode back for the other tests.
                Guide.SetPaidForTesting(false);
            }
        }
    }
}
