/*
 * Drives level 1 frame by frame through GameFixture, with a ScriptedGpad acting as player 1's
 * controller, and checks what the pause menu, the options menu and a menu slider do. StartLevel1
 * installs the scripted pad before the level starts, and Until advances frames until a condition
 * holds. Press turns one button into a press frame followed by a release frame, so menus see a
 * fresh edge each time. Menu items are reached only by counting Down presses from the top, so the
 * tests depend on the item order.
 */
using System;
using System.Linq;
using System.Reflection;
using BelvoMex;
using BelvoMex.Menu;
using BelvoMex.XD_Game2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace HostileHustle.Tests
{
    public class PauseOptionsTests : IClassFixture<GameFixture>
    {
        readonly GameFixture f;
        readonly ScriptedGpad pad;
        public PauseOptionsTests(GameFixture f) { this.f = f; pad = new ScriptedGpad(f.Game); }

        // Level 1 started the way VELLARIXGame starts it after level select, played with the scripted pad.
        PlayGame StartLevel1()
        {
            CalnoNorGame.player[0] = new Player(f.Game) { active = true, gpad = pad };
            var playGame = f.StartLevel(1);
            // Returns only once the level exists and has finished catching up, so the tests press
            // buttons on a running level.
            Until(() => playGame.levelp != null && !playGame.levelp.stillCatchingUp);
            return playGame;
        }

        void Until(Func<bool> done)
        {
            // Gives up after 300 frames, and the assert after the loop then fails the test instead
            // of hanging it.
            for (int i = 0; i < 300 && !done(); i++) f.Frames(1);
            Assert.True(done());
        }

        // A new menu lays itself out on its first update and sees the last Select released on the next.
        void Opened(Func<bool> done)
        {
            Until(done);
            f.Frames(2);
        }

        void Press(Action<GpadState> button)
        {
            button(pad.State);
            f.Frames(1);
            // A new GpadState has every button released, so the second frame lets the menu see the
            // release before the next press.
            pad.State = new GpadState();
            f.Frames(1);
        }

        void Pause(PlatformerLevel_VELLARIX level)
        {
            Press(s => s.Pause = ButtonState.Pressed);
            Assert.True(level.paused);
        }

        void Down() { Press(s => s.DPadDown = ButtonState.Pressed); }
        void Select() { Press(s => s.Select = ButtonState.Pressed); }

        [Fact]
        public void PauseItemsContinueRestartAndEndThePost()
        {
            var playGame = StartLevel1();
            var level = playGame.levelp;

            Pause(level);
            // The first pause item resumes the same level object.
            Select();
            Until(() => !level.paused);
            Assert.Same(level, playGame.levelp);

            CalnoNorGame.player[0].health = 40;
            Pause(level);
            // The second item restarts: a new Level_01 replaces the old one, and health goes from
            // 40 back to 100 without leaving the game.
            Down(); Select();
            Until(() => playGame.levelp != level && playGame.levelp is Level_01);
            Assert.Equal(100, CalnoNorGame.player[0].health);
            Assert.False(playGame.Exited);

            level = playGame.levelp;
            Until(() => !level.stillCatchingUp);
            Pause(level);
            // The fourth item ends the level with SaveAndExit, and the menu screens come back as a
            // game component.
            Down(); Down(); Down(); Select();
            Until(() => f.Game.Components.OfType<MenuScreens>().Any());
            Assert.Equal(LevelExitType.SaveAndExit, level.levelExitType);
        }

        [Fact]
        public void OptionsOpensFromPauseAndEachControlWritesItsField()
        {
            var level = StartLevel1().levelp;
            var settings = VELLARIXGame.savablePlayerSettings;
            Pause(level);
            Down(); Down(); Select();
            // optionsMenuUp is private, so it is read by reflection, and the accomplishments menu
            // must still be closed.
            Opened(() => level.accomplishmentsMenu == null && (bool)typeof(PlatformerLevel_VELLARIX).GetField("optionsMenuUp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(level));

            Select();
            // Select on the music row and then one Left leave music disabled at a volume of 0.96,
            // compared to three decimal places.
            Press(s => s.DPadLeft = ButtonState.Pressed);
            Assert.True(AudioHandler.musicDisabled);
            Assert.Equal(0.96f, AudioHandler.musicVolume, 3);
            Down(); Select();
            Press(s => s.DPadLeft = ButtonState.Pressed);
            Assert.True(AudioHandler.defaultDisabled);
            Assert.Equal(0.96f, AudioHandler.defaultVolume, 3);
            Down(); Select();
            // The third row toggles tips alone, and the assertion checks that visualizations and
            // rumble stay on.
            Assert.True(settings.tipsDisabled && !settings.visualizationsDisabled && !pad.rumbleDisabled);
            Down(); Select();
            Assert.True(settings.visualizationsDisabled);

            Down(); Select();
            // The row after visualizations opens the accomplishments menu, and Cancel closes it
            // and resumes the level.
            Opened(() => level.accomplishmentsMenu != null);
            Press(s => s.Cancel = ButtonState.Pressed);
            Until(() => !level.paused && level.accomplishmentsMenu == null);
            // Audio levels and the tips and visualization flags are static and shared by every
            // test in the fixture, so they are put back here.
            AudioHandler.SetVolumeToUserLevels(false, false, 1f, 1f);
            settings.tipsDisabled = settings.visualizationsDisabled = false;
        }

        [Fact]
        public void SliderWithAMinimumKeepsItsValueAndThumbInsideItsRange()
        {
            var menu = new OptionsMenu(f.Game, CalnoNorGame.player[0]);
            menu.AddSlider(f.Game, new GameObj2D(f.Game, "OptionsMenu\\Slider"), 10, 20, new Vector2(82, 55), new Vector2(294, 55));
            MenuElement element = menu.menuElement[menu.menuElement.Count - 1];
            bool changed;
            // Range 10 to 20 at 50 percent gives 10 + 0.5 × 10 = 15, and the thumb sits halfway
            // along the track at 82 + 0.5 × (294 − 82) = 188, keeping y at 55.
            element.menuSlider.setValuePercent(0.5f);
            Assert.Equal(15, element.menuSlider.getValue(out changed));
            Assert.Equal(new Vector2(188, 55), element.slaveOffset[element.slaveOffset.Count - 1]);
        }
    }
}
