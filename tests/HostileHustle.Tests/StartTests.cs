/*
 * Boots the game from its first frame with the keyboard and checks each screen in turn, from logo
 * through title, intro and loading screen to the menus. Each screen is found among the game's
 * components, and Scene returns the first component of the given type or null once that screen is
 * gone.
 */
using System.Linq;
using BelvoMex;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace HostileHustle.Tests
{
    public class StartTests : IClassFixture<GameFixture>
    {
        readonly GameFixture f;
        public StartTests(GameFixture f) { this.f = f; }

        T Scene<T>() { return f.Game.Components.OfType<T>().FirstOrDefault(); }

        [Fact]
        public void SelectTakesTheKeyboardPlayerFromLogoThroughTitleIntroAndLoadingScreenToTheMenus()
        {
            f.Frames(3);
            // The back buffer is 1280 by 720 after the first frames.
            Assert.Equal(1280, f.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(720, f.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            Assert.NotNull(Scene<LogoScreen>());

            f.Tap(Keys.Enter);
            Assert.NotNull(Scene<TitleScreen>());
            f.Frames(40);
            f.Tap(Keys.Enter);
            Assert.NotNull(Scene<Intro>());
            // Pressing Enter on the title makes the keyboard the input and gives player 1 a
            // KeyboardGpad.
            Assert.True(f.Game.useKeyboard);
            Assert.IsType<KeyboardGpad>(CalnoNorGame.player[0].gpad);

            f.Frames(40);
            f.Tap(Keys.Enter);
            LoadScreen load = Scene<LoadScreen>();
            Assert.NotNull(load);
            f.Frames(400); // preloads every built file under Content, one a frame
            // After preloading, the loading screen stays up until Space is tapped.
            Assert.Same(load, Scene<LoadScreen>());
            f.Tap(Keys.Space, 3, 60);
            Assert.Null(Scene<LoadScreen>());
            Assert.NotNull(Scene<MenuScreens>());
        }
    }
}
