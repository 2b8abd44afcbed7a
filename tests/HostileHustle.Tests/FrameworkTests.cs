using System;
using System.Reflection;
using BelvoMex;
using BelvoMex.Panels;
using BelvoMex.SlideShow;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Particles2D;
using BelvoMex.XD_TopDown2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace HostileHustle.Tests
{
    // Framework parts the game itself does not reach, driven through their public calls.
    public class FrameworkTests : IClassFixture<GameFixture>
    {
        readonly GameFixture f;
        readonly GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1.0 / 30));
        public FrameworkTests(GameFixture f) { this.f = f; }

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
        void Drawn(Action draw) { f.Game.spriteBatch.Begin(); draw(); f.Game.spriteBatch.End(); }
        ScriptedGpad Pad() { var pad = new ScriptedGpad(f.Game); CalnoNorGame.player[0].gpad = pad; return pad; }

        [Fact]
        public void TopDownPlayerPassesACollectableAndStopsAtASolidElement()
        {
            var pad = Pad();
            var level = new TopDownLevel2D(f.Game, false, Vector2.Zero);
            level.player = new TopDownPlayer(f.Game, new GameObj2D(f.Game, "Particles\\spr_block"));
            level.player.pos = new Vector2(32, 32);
            var collectable = new GameObj2D(f.Game, "Particles\\spr_block") { collisionType = CollisionType2D.none };
            level.El(collectable, 4, 1);
            level.El(new GameObj2D(f.Game, "Particles\\spr_block"), 10, 1);
            pad.State.ThumbStickLeft = new Vector2(1, 0);
            for (int i = 0; i < 120; i++) level.Update(frame);
            Drawn(() => level.Draw(frame));
            float w = level.player.gameObj2D.size.X;
            Assert.InRange(level.player.pos.X, 320 - w - 5, 320 - w);
            Assert.Equal(32, level.player.pos.Y);
        }

        [Fact]
        public void SlideShowAdvancesThroughItsSlidesAndWraps()
        {
            var show = new BelvoMex.SlideShow.SlideShow(f.Game, 1, 1, 1, 1, 1, 1, true);
            show.addSlides(new[] { new Texture2D(f.Game.GraphicsDevice, 64, 64), new Texture2D(f.Game.GraphicsDevice, 64, 64) });
            show.slideShowPosition = SlideShowPosition.centered;
            int[] seen = new int[13];
            for (int i = 0; i < 13; i++) { show.Update(frame); Drawn(() => show.Draw(frame)); seen[i] = show.slidenum; }
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 0 }, seen);
        }

        [Fact]
        public void ScrollingDocScrollsToItsBordersAndClosesItsExpandingPanels()
        {
            var pad = Pad();
            var doc = new ScrollingDoc(f.Game, Vector2.Zero, "atoskip", "atoskip", "LoadScreen\\bg_loadScreen_xbox");
            Texture2D frameTex = f.Game.LoadTex("atoskip"), docTex = f.Game.LoadTex("LoadScreen\\bg_loadScreen_xbox");
            pad.State.ThumbStickLeft = new Vector2(1, -1);
            for (int i = 0; i < 100; i++) { doc.Update(frame); Drawn(() => doc.Draw(frame)); }
            Assert.Equal(new Vector2(docTex.Width - frameTex.Width, docTex.Height - frameTex.Height), Field<Vector2>(doc, "currentloc"));
            pad.State.B = ButtonState.Pressed;
            for (int i = 0; i < 60 && !doc.Exited; i++) { doc.Update(frame); if (!doc.Exited) Drawn(() => doc.Draw(frame)); }
            Assert.True(doc.Exited);
        }

        [Fact]
        public void FrameRateCounterCountsTheFramesDrawnInASecond()
        {
            var fps = new FrameRateCounter(f.Game);
            for (int i = 0; i < 31; i++) { fps.Update(frame); Drawn(() => fps.Draw(frame)); }
            Assert.Equal(30, Field<int>(fps, "frameRate"));
        }

        [Fact]
        public void AnimationHandlerStepsFromItsStartFrameWithSkipsAndStopsAfterItsReps()
        {
            var d = new Drawable2D(new Texture2D(f.Game.GraphicsDevice, 128, 32));
            var anim = new AnimationHandler(d, 4, 1, new Vector2(1, 0), new Vector2(3, 0), 1, 1);
            anim.Update(d); anim.Update(d); anim.Draw(d);
            Assert.Equal(new Vector4(64, 0, 32, 32), new Vector4(d.regionx, d.regiony, d.regionWidth, d.regionHeight));
            for (int i = 0; i < 4; i++) anim.Update(d);
            Assert.True(anim.animationDone);
            Assert.Equal(new Vector2(3, 0), anim.animFrame);
        }

        [Fact]
        public void ParticleEmitterEmitsAParticleThatDiesAfterItsLife()
        {
            var pe = new ParticleEmitter2D(f.Game, "Particles\\spr_smokeParticle", 1, 1, 1, new Random(1));
            pe.setLife(3, 3);
            pe.Update(new Vector2(100, 100));
            Drawn(() => pe.Draw(f.Game.spriteBatch, new Vector2(100, 100), Vector2.Zero));
            Assert.False(pe.destroyed);
            pe.Update(new Vector2(100, 100)); pe.Update(new Vector2(100, 100));
            Drawn(() => pe.Draw(f.Game.spriteBatch, new Vector2(100, 100), Vector2.Zero));
            Assert.True(pe.destroyed);
        }

        [Fact]
        public void PanelEndsAResizeAtItsTargetAndAHueIsDrawnAtFullOpacity()
        {
            var panel = new Panel(new Texture2D(f.Game.GraphicsDevice, 64, 64), 0, 0, 1);
            panel.ResizeAt(0, -150, 20, 750, 450, 1);
            for (int i = 0; i < 90; i++) panel.Update();
            Assert.Equal(new Vector2(-150, 20), new Vector2(panel.x, panel.y));

            var d = new Drawable2D(new Texture2D(f.Game.GraphicsDevice, 8, 8));
            d.SetHue(new Color(100, 50, 0));
            Assert.Equal(new Color(100, 50, 0), d.color);
        }

        static Particle2DBasic Particle(Texture2D tex, float fadeOut, float speed, float direction, float acceleration, float terminalSpeed, Vector2 minSize, Vector2 maxSize, Random rn)
        {
            return new Particle2DBasic(null, tex, Vector2.One, Vector2.Zero, false, 0, 0, 0, 0, 0, 0, fadeOut, fadeOut, true,
                speed, speed, terminalSpeed, direction, direction, acceleration, acceleration, false, 0, 0, 1, 1,
                Vector2.Zero, minSize, maxSize, true, false, false, 0, rn);
        }

        [Fact]
        public void ParticleSpawnsInsideItsEmitterKeepsItsCourseAtTerminalSpeedAndGoesWhenFadedOut()
        {
            var tex = new Texture2D(f.Game.GraphicsDevice, 8, 8);
            var rn = new Random(1);
            for (int i = 0; i < 20; i++)
            {
                Vector2 at = Particle(tex, 0, 0, 0, 0, 0, new Vector2(40, 40), new Vector2(50, 50), rn).pos;
                Assert.InRange(at.X, 40, 50); Assert.InRange(at.Y, 40, 50);
            }

            var p = Particle(tex, 0, 1, 45, 2, 3, Vector2.Zero, Vector2.One, rn);
            for (int i = 0; i < 4; i++) p.Update();
            Vector2 before = p.pos; p.Update();
            Vector2 step = p.pos - before;
            Assert.Equal(3, step.Length(), 3);
            Assert.Equal(step.X, -step.Y, 3);

            var fading = Particle(tex, 0.5f, 0, 0, 0, 0, Vector2.Zero, Vector2.One, rn);
            for (int i = 0; i < 3; i++) fading.Update();
            Assert.True(fading.destroyed);
        }

        [Fact]
        public void TouchGpadOldHoldsTheStickWhileAFingerStaysDraggedAndStartsAfreshOnANewTouch()
        {
            var touch = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) });
            Func<int, TouchLocationState, Vector2, object> at = (id, state, p) => touch.Invoke(null, new object[] { id, state, p });
            var pad = new TouchGpadOLD(f.Game, PlayerIndex.One);
            at(1, TouchLocationState.Pressed, new Vector2(300, 300)); pad.GetState();
            at(1, TouchLocationState.Moved, new Vector2(400, 300));
            float[] held = { pad.GetState().ThumbStickLeft.X, pad.GetState().ThumbStickLeft.X, pad.GetState().ThumbStickLeft.X };
            at(1, TouchLocationState.Released, new Vector2(400, 300)); pad.GetState(); pad.GetState();
            at(2, TouchLocationState.Pressed, new Vector2(400, 300));
            Assert.Equal(new float[] { 1, 1, 1, 0 }, new[] { held[0], held[1], held[2], pad.GetState().ThumbStickLeft.X });
        }
    }
}
