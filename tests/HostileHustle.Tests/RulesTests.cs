/*
 * Checks smaller game rules directly, mostly without running frames. It covers how KeyboardGpad
 * turns keys into a GpadState, how a held menu button repeats, which world elements stop a falling
 * player and how PlatElsNoTriggers places copies. It also covers how WindowsGameSettings loads a
 * short key map file and how a pause menu animates focus and selection. Tests that need input
 * first make player 1 an active keyboard player with the default key map.
 */
using System.Linq;
using BelvoMex;
using BelvoMex.Menu;
using BelvoMex.XD_Platformer2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace HostileHustle.Tests
{
    public class RulesTests : IClassFixture<GameFixture>
    {
        readonly GameFixture f;
        public RulesTests(GameFixture f) { this.f = f; }

        KeyboardGpad JoinKeyboardPlayer()
        {
            // A new WindowsGameSettings carries the default key map that the key assertions below
            // rely on.
            KeyboardGpad pad = new KeyboardGpad(f.Game, PlayerIndex.One, new WindowsGameSettings());
            CalnoNorGame.player[0].gpad = pad;
            CalnoNorGame.player[0].active = true;
            return pad;
        }

        [Fact]
        public void KeyboardPadFillsTheGamepadStateByTheKeyMap()
        {
            KeyboardGpad pad = JoinKeyboardPlayer();
            // Left gives both a stick x of −1 and DPadLeft, and Up gives a y of +1, so the stick
            // reads (−1, 1).
            GpadState s = pad.GetState(new KeyboardState(Keys.Space, Keys.LeftAlt, Keys.Left, Keys.Up, Keys.Escape));
            Assert.Equal(ButtonState.Pressed, s.A);
            Assert.Equal(ButtonState.Pressed, s.Select);
            Assert.Equal(1f, s.TriggerRight);
            Assert.Equal(0f, s.TriggerLeft);
            Assert.Equal(new Vector2(-1, 1), s.ThumbStickLeft);
            Assert.Equal(ButtonState.Pressed, s.DPadLeft);
            Assert.Equal(ButtonState.Pressed, s.Pause);
            Assert.Equal(ButtonState.Released, s.Cancel);

            // A second state with no arrow key held brings the stick back to zero, and buttons
            // pressed only in the first state read released again.
            s = pad.GetState(new KeyboardState(Keys.LeftControl, Keys.Back, Keys.F1));
            Assert.Equal(1f, s.TriggerLeft);
            Assert.Equal(ButtonState.Pressed, s.Cancel);
            Assert.Equal(ButtonState.Released, s.Select);
            Assert.Equal(Vector2.Zero, s.ThumbStickLeft);
        }

        [Fact]
        public void HeldMenuButtonRepeatsAfterTheInitialDelayAndAgainOnlyAfterRelease()
        {
            KeyboardGpad pad = JoinKeyboardPlayer();
            // GameFixture.Keys sets the keyboard state that MenuButtonPressed reads.
            GameFixture.Keys(Keys.Down);
            Assert.Equal(ButtonPress.Down, pad.MenuButtonPressed(true, false));
            int quiet = 0;
            while (pad.MenuButtonPressed(true, false) == ButtonPress.None) quiet++;
            // Holding Down reports it once, then 29 polls report None, so the repeat comes on the
            // 30th poll.
            Assert.Equal(29, quiet);
            // With the first argument false, the still-held Down is not repeated.
            Assert.Equal(ButtonPress.None, pad.MenuButtonPressed(false, false));

            GameFixture.Keys(Keys.Enter); // another button counts as releasing the last
            Assert.Equal(ButtonPress.Select, pad.MenuButtonPressed(false, false));
            Assert.Equal(ButtonPress.None, pad.MenuButtonPressed(false, false));
            GameFixture.Keys();
            // Releasing every key and then pressing Enter again reports Select anew.
            Assert.Equal(ButtonPress.None, pad.MenuButtonPressed(false, false));
            GameFixture.Keys(Keys.Enter);
            Assert.Equal(ButtonPress.Select, pad.MenuButtonPressed(false, false));
            // Clears the static keyboard so later tests start with no keys held.
            GameFixture.Keys();
        }

        [Fact]
        public void QuestionMarkLetsThePlayerFallThroughWhileAPlatformHoldsHim()
        {
            JoinKeyboardPlayer();
            Level_01 level = new Level_01(f.Game, 0);
            PlatformerWorldElement[] els = level.el.Take(level.els).ToArray();
            // In these levels a question mark is the element with colResult 50, and the platform
            // is any other square element with colResult 0 that is not the player.
            PlatformerWorldElement questionMark = els.First(e => e.colResult == 50);
            PlatformerWorldElement platform = els.First(e => e.collisionType == CollisionType2D.square && e.colResult == 0 && e != level.player_el);
            PlatformerPlayer p = level.player_el;
            Level_05 level5 = new Level_05(f.Game, 0); // level 5 makes its question mark Solid
            PlatformerWorldElement solidQuestionMark = level5.el.Take(level5.els).First(e => e.colResult == 50);

            foreach (PlatformerWorldElement target in new[] { questionMark, platform, solidQuestionMark })
            {
                // Each target is tested alone: landed is cleared, and the player starts one pixel
                // above the target's top edge and moves 8 pixels down in one step, so he crosses
                // it during RockTheGravity.
                p.landed = false;
                p.oldpos = new Vector2(target.pos.X, target.pos.Y - p.gameObj2D.size.Y - 1);
                p.pos = p.oldpos + new Vector2(0, 8);
                p.dropSpeed = 8;
                p.RockTheGravity(new[] { target }, 1);
                // He lands on the platform and on level 5's solid question mark, but passes
                // through level 1's question mark.
                Assert.Equal(target != questionMark, p.landed);
            }
        }

        [Fact]
        public void PlatElsNoTriggersPlacesAnElementAtEachCoordinatePair()
        {
            JoinKeyboardPlayer();
            Level_01 level = new Level_01(f.Game, 0);
            // Four numbers make two coordinate pairs, (1, 2) and (3, 4), so two elements are
            // appended at the end of el.
            level.PlatElsNoTriggers(new PlatformerWorldElement(f.Game, level.obj[0]), new[] { 1, 2, 3, 4 });
            PlatformerWorldElement first = level.el[level.els - 2], second = level.el[level.els - 1];
            Assert.NotSame(first, second);
            Assert.NotEqual(first.pos, second.pos);
        }

        [Fact]
        public void KeyMapLoadsFromAnOlderSettingsFileAndKeepsTheDefaultsItLacks()
        {
            WindowsGameSettings settings = new WindowsGameSettings();
            // The file holds a leading 0 line and then one key per line, with the key at index 14
            // changed to X, and nothing after the keys.
            string file = "0\n" + string.Join("\n", settings.mappedKey.Select((k, i) => i == 14 ? "X" : k.ToString())) + "\n";
            settings.Load(new System.IO.StreamReader(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(file))));
            Assert.Equal(Keys.X, settings.mappedKey[14]);
            // The fields missing from the file keep their defaults.
            Assert.Equal(1280, settings.devX);
            Assert.Equal(853.33333f, settings.texY);
        }

        [Fact]
        public void MenuSelectionAnimationRunsThroughSlotsTwoToFive()
        {
            JoinKeyboardPlayer();
            PauseMenu menu = new PauseMenu(f.Game, true, false, false, false);
            // FinalizeMenu lays out the items, and one Update with Down held moves focus from item
            // 0 to item 1.
            menu.FinalizeMenu();
            GameFixture.Keys(Keys.Down);
            menu.Update(new GameTime());
            Assert.Equal((int)MenuAnimationSet.losefocus, menu.menuElement[0].currentAnimationFrameSet);
            Assert.Equal((int)MenuAnimationSet.gainfocus, menu.menuElement[1].currentAnimationFrameSet);
            GameFixture.Keys(Keys.Enter);
            string result = "";
            // Enter starts the selection animation, and Update returns an empty string until it
            // ends, so this loops for at most 300 updates.
            for (int i = 0; i < 300 && result == ""; i++) result = menu.Update(new GameTime());
            GameFixture.Keys();
            // The second item of this pause menu returns "quitgame". Its element ends in the
            // selected set and the first element ends in notselected.
            Assert.Equal("quitgame", result);
            Assert.Equal((int)MenuAnimationSet.notselected, menu.menuElement[0].currentAnimationFrameSet);
            Assert.Equal((int)MenuAnimationSet.selected, menu.menuElement[1].currentAnimationFrameSet);
        }
    }
}
