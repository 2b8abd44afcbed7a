using System;
using System.Linq;
using BelvoMex;
using BelvoMex.XD_Storage;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace HostileHustle.Tests
{
    public class MenuTests : IClassFixture<GameFixture>
    {
        readonly GameFixture f;
        readonly ScriptedGpad pad;
        public MenuTests(GameFixture f) { this.f = f; pad = new ScriptedGpad(f.Game); }

        // Player 1 joined with storage chosen and the given progress saved, then the menus as
        // VELLARIXGame opens them: after the loading screen (main menu) or after a level (level select).
        MenuScreens Open(bool afterLevel, int highestLevelBeaten = 0)
        {
            foreach (var scene in f.Game.Components.OfType<Scene2D>().ToList()) f.Game.Components.Remove(scene);
            CalnoNorGame.player[0] = new Player(f.Game) { active = true, gpad = pad };
            StorageHandler.Device = null;
            StorageHandler.storageDeclined = false;
            StorageHandler.storageDeviceEnabled = true;
            f.Frames(2);
            CalnoNorGame.player[0].setActiveGamer();
            VELLARIXGame.savablePlayerSettings.highestLevelBeaten = highestLevelBeaten;
            VELLARIXGame.savePlayerSettings();
            var screens = new MenuScreens(f.Game, afterLevel);
            screens.Show();
            f.Game.Components.Add(screens);
            return screens;
        }

        // Stands player 1 on the door with this result holding RT; a door that opens is left for where it leads.
        void Take(MenuScreens screens, int colResult)
        {
            var menu = screens.currentMenu;
            var door = menu.el.First(e => e != null && e.colResult == colResult);
            pad.State.TriggerRight = 1;
            for (int i = 0; i < 15 && !menu.Exiting; i++)
            {
                menu.player_el.pos = door.pos;
                f.Frames(1);
            }
            pad.State.TriggerRight = 0;
            if (menu.Exiting) Until(() => screens.currentMenu != menu);
        }

        void Until(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++) f.Frames(1);
            Assert.True(done());
        }

        [Fact]
        public void PlayLeadsToDifficultyWhoseDoorSetsItAndLeadsToLevelSelect()
        {
            var screens = Open(false);
            Take(screens, 5);
            Assert.Equal("DifficultyMenu", screens.currentMenu.GetType().Name);
            Take(screens, 15);
            Assert.Equal(2, CalnoNorGame.player[0].diff);
            Assert.IsType<PracticeLevelsMenu>(screens.currentMenu);
        }

        [Fact]
        public void ALevelDoorStartsANewGameAtThatLevel()
        {
            var screens = Open(true, 2);
            Take(screens, 20);
            Until(() => screens.Exited);
            Assert.True(screens.startNewGame);
            Assert.Equal(20, screens.playerColResult);
            Assert.False(screens.goBackToTitle || CalnoNorGame.exitGame);
        }

        [Fact]
        public void AccomplishmentsOpenAndCancelBackToTheMainMenu()
        {
            var screens = Open(false);
            Take(screens, 6);
            Assert.NotNull(screens.accomplishmentsMenu);
            pad.State.Cancel = ButtonState.Pressed;
            Until(() => screens.currentMenu != null);
            pad.State.Cancel = ButtonState.Released;
            Assert.IsType<MainMenu>(screens.currentMenu);
            Assert.Null(screens.accomplishmentsMenu);
        }

        [Fact]
        public void ExitGameSetsExitGame()
        {
            var screens = Open(false);
            Take(screens, 9);
            Until(() => screens.Exited);
            bool exitGame = CalnoNorGame.exitGame;
            CalnoNorGame.exitGame = false;
            Assert.True(exitGame);
        }

        [Fact]
        public void PurchaseShowsTheMarketplaceAndGoesBackToTheTitle()
        {
            var screens = Open(false);
            Take(screens, 11);
            Until(() => screens.Exited);
            Assert.True(screens.goBackToTitle);
            Assert.False(screens.startNewGame || screens.marketplaceError);
        }

        [Fact]
        public void LevelSetDoorsSwitchBetween1To15And16To30AndBackToMainMenu()
        {
            var screens = Open(true, 15);
            Assert.IsType<PracticeLevelsMenu2>(screens.currentMenu);
            Take(screens, 8);
            Assert.IsType<PracticeLevelsMenu>(screens.currentMenu);
            Take(screens, 7);
            Assert.IsType<PracticeLevelsMenu2>(screens.currentMenu);
            Take(screens, 10);
            Assert.IsType<MainMenu>(screens.currentMenu);
        }

        bool Starts(int highestLevelBeaten, int level)
        {
            var screens = Open(true, highestLevelBeaten);
            Take(screens, level + 17);
            return screens.currentMenu == null;
        }

        [Fact]
        public void LevelDoorsOpenUpToOnePastTheHighestBeatenAndNotAboveSixInTrial()
        {
            Assert.False(Starts(2, 4));
            Assert.False(Starts(6, 7));
            Assert.True(Starts(5, 6));
            Guide.SetPaidForTesting(true);
            try
            {
                Assert.True(Starts(6, 7));
            }
            finally
            {
                Guide.SetPaidForTesting(false);
            }
        }
    }
}
