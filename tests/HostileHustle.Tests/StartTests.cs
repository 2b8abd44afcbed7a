using BelvoMex;
using Xunit;

namespace HostileHustle.Tests
{
    public class StartTests : IClassFixture<GameFixture>
    {
        readonly GameFixture f;
        public StartTests(GameFixture f) { this.f = f; }

        [Fact]
        public void StartsOnTheLogoScreenAt1280x720()
        {
            f.Frames(3);
            Assert.Equal(1280, f.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(720, f.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            Assert.Contains(f.Game.Components, c => c is LogoScreen);
        }
    }
}
