using System;
using System.Linq;
using BelvoMex;
using BelvoMex.XD_Storage;
using HostileHustle.Visualizations;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace HostileHustle.Tests
{
    public class LevelTests : IClassFixture<GameFixture>
    {
        readonly GameFixture f;
        readonly ScriptedGpad pad;
        int frame;

        public LevelTests(GameFixture f)
        {
            this.f = f;
            pad = new ScriptedGpad(f.Game);
            CalnoNorGame.player[0].gpad = pad;
            CalnoNorGame.player[0].active = true;
            CalnoNorGame.player[0].setGamer(Gamer.SignedInGamers[PlayerIndex.One]);
            StorageHandler.storageDeviceEnabled = true; // as the game sets it after the loading screen
        }

        PlayGame Play(int levelNum)
        {
            var playGame = f.StartLevel(levelNum);
            pad.State = new GpadState();
            Run(60, () => playGame.levelp != null && !playGame.levelp.stillCatchingUp); // built and faded in
            return playGame;
        }

        // Game frames. Drawing is slow under Xvfb: every frame is drawn while a scene fades in or out
        // (the fades step as they draw), otherwise one in thirty.
        void Run(int frames, Func<bool> until = null)
        {
            for (int i = 0; i < frames && (until == null || !until()); i++)
            {
                bool fading = f.Game.Components.OfType<Scene2D>().Any(s => s.stillCatchingUp || s.Exiting);
                if (!fading && frame++ % 30 != 0) f.Game.SuppressDraw();
                f.Game.Tick();
            }
        }

        [Fact]
        public void EveryLevelPlaysWithScriptedInput()
        {
            Guide.SetPaidForTesting(true);
            try
            {
                for (int n = 1; n <= 30; n++)
                {
                    var playGame = Play(n);
                    var level = playGame.levelp;
                    Assert.Equal("Level_" + n.ToString("00"), level.GetType().Name);
                    for (int i = 0; i < 120; i++)
                    {
                        pad.State = new GpadState
                        {
                            ThumbStickLeft = new Vector2(i < 60 ? 1 : -1, 0),
                            A = (i / 10) % 2 == 0 ? ButtonState.Pressed : ButtonState.Released,
                            TriggerRight = i % 3 == 0 ? 1 : 0,
                            TriggerLeft = i % 4 == 0 ? 1 : 0,
                            LeftShoulder = i == 50 ? ButtonState.Pressed : ButtonState.Released,
                            RightShoulder = i == 70 ? ButtonState.Pressed : ButtonState.Released,
                        };
                        if (i == 40) level.enemyArmada.ForEach(a => a.Show(level.cam)); // every wave in, as when climbed to
                        Run(1);
                    }
                    Assert.Same(level, playGame.level);
                    Assert.False(level.Exited);
                }
            }
            finally { Guide.SetPaidForTesting(false); }
        }

        [Fact]
        public void AShipHitHurtsThePlayerOnTheHardcoreDifficulties()
        {
            CalnoNorGame.player[0].diff = 3;
            CalnoNorGame.player[0].health = CalnoNorGame.player[0].healthCap = 100; // as the main menu sets them
            try
            {
                var level = Play(1).levelp;
                EnemyArmada armada = level.enemyArmada[0];
                armada.Show(level.cam);
                Run(1);
                for (int i = 0; i < 30 && CalnoNorGame.player[0].health == 100; i++)
                {
                    level.player_el.pos = armada.enemyShip.First(s => s.Enabled).pos + armada.pos;
                    Run(1);
                }
                Assert.True(CalnoNorGame.player[0].health < 100);
            }
            finally { CalnoNorGame.player[0].diff = 0; }
        }

        [Fact]
        public void LevelExitSavesProgressAndHighScoreThenTrialReturnsToLevelSelect()
        {
            var playGame = Play(5);
            var level = playGame.levelp;
            VELLARIXGame.savablePlayerSettings.highestLevelBeaten = 4; // as the level select lets level 5 be played
            level.scoreDisplay.addScore(120);
            var exit = Enumerable.Range(0, level.els).Select(i => level.el[i]).First(e => e.colResult == 4);
            exit.Show();
            level.player_el.pos = exit.pos;
            pad.State = new GpadState { TriggerRight = 1 };
            Run(200, () => f.Game.Components.OfType<MenuScreens>().Any());

            Assert.Equal(LevelExitType.SaveAndExit, level.levelExitType); // trial: after level 5 back to level select
            Assert.Contains(f.Game.Components, c => c is MenuScreens);
            Assert.Equal(5, VELLARIXGame.savablePlayerSettings.highestLevelBeaten);
            Assert.Equal(120, VELLARIXGame.levelHighScoreList[4].highScore[0]);
            Assert.Equal("Tester", VELLARIXGame.levelHighScoreList[4].highScoreName[0]);
        }

        [Fact]
        public void DeathShowsTheSkullRecordsTheScoreAndReturnsToLevelSelect()
        {
            var playGame = Play(2);
            var level = playGame.levelp;
            level.scoreDisplay.addScore(345);
            level.hitPlayer(100);
            Assert.IsType<Vis_Skull>(level.currentVis);
            Run(600, () => f.Game.Components.OfType<MenuScreens>().Any());

            Assert.Equal(LevelExitType.EndGame, level.levelExitType);
            Assert.Contains(f.Game.Components, c => c is MenuScreens);
            Assert.Contains(345, f.Game.highScoreList.highScore);
        }

        [Fact]
        public void BeatingTheBossShowsTheOutroThenLevelSelect()
        {
            Guide.SetPaidForTesting(true);
            try
            {
                var playGame = Play(30);
                var level = playGame.levelp;
                Run(20);
                pad.State = new GpadState { A = ButtonState.Pressed }; // jump up to start the level
                Run(400, () => level.enemyArmada[0].Visible);
                pad.State = new GpadState();
                for (int k = 0; k < 60 && !f.Game.Components.OfType<Outro>().Any(); k++)
                {
                    foreach (var ship in level.enemyArmada[0].enemyShip) ship.destroy(); // every ship shot down, new ones too
                    Run(50, () => f.Game.Components.OfType<Outro>().Any());
                }

                Assert.Equal(LevelExitType.BossBeaten, level.levelExitType);
                Assert.True(playGame.bossBeaten);
                Assert.Contains(f.Game.Components, c => c is Outro);
                Assert.Equal(30, VELLARIXGame.savablePlayerSettings.highestLevelBeaten);

                GameFixture.Keys(Keys.Enter); // Select ends the outro
                Run(120, () => f.Game.Components.OfType<MenuScreens>().Any());
                GameFixture.Keys();
                Assert.Contains(f.Game.Components, c => c is MenuScreens);
            }
            finally { Guide.SetPaidForTesting(false); }
        }
    }
}
