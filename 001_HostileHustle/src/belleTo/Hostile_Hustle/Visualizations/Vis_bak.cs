/*
 * Space backdrop for a platform level. Two star textures scroll vertically at different fractions
 * of the camera's vertical movement, and an optional sky image follows half the camera height.
 * Update advances the offsets it keeps between frames, and Draw paints the back stars, then the
 * front stars, then the sky.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Game2D;

namespace HostileHustle.Visualizations
{
    public class Vis_bak : Vis
    {
        /// <summary>
        /// Stays null when skynum is 0 or less, and Draw then skips it.
        /// </summary>
        private Texture2D bg;
        private Texture2D scrollingStarsFG;
        private Texture2D scrollingStarBG;
        private float scrollingStarsFGY;
        private float scrollingStarsBGY;
        /// <summary>
        /// Camera Y from the previous Update, so the stars scroll by how far the camera moved
        /// rather than by its position.
        /// </summary>
        private float lastcam;

        public Vis_bak(CalnoNorGame game, int skynum, string starsFG, string starsBG)
            : base(game)
        {
            bg = null;
            if (skynum > 0) { bg = game.LoadTex("vis\\bak" + skynum); }
            alldone = false;

            scrollingStarsFG = game.LoadTex("vis\\vis_scrolling" + starsFG);
            scrollingStarBG = game.LoadTex("vis\\vis_scrolling" + starsBG);
            scrollingStarsFGY = 0f;
            scrollingStarsBGY = 0f;
            lastcam = 0f;
        } // end of constructor

        public override void Update(PlatformerLevel_VELLARIX pl, GameTime gameTime)
        {
            float fcamy = pl.ccam.Y;

            // Front stars move by 0.35 of the camera change and the back stars by 0.25, then both
            // wrap into 0 to 719. For example, lastcam 0 and camera Y -100 give 0 - 100 * 0.35 =
            // -35, which wraps to 685.
            scrollingStarsFGY -= (lastcam - fcamy) * 0.35f;
            while (scrollingStarsFGY < 0f) { scrollingStarsFGY += float.Parse("720"); }
            while (scrollingStarsFGY > (float.Parse("720") - 1f)) { scrollingStarsFGY -= float.Parse("720"); }
            scrollingStarsBGY -= (lastcam - fcamy) * 0.25f;
            while (scrollingStarsBGY < 0f) { scrollingStarsBGY += float.Parse("720"); }
            while (scrollingStarsBGY > (float.Parse("720") - 1f)) { scrollingStarsBGY -= float.Parse("720"); }
            lastcam = fcamy;

            base.Update(gameTime);
        } // end of function Update


        public override void Draw(PlatformerLevel_VELLARIX pl, GameTime gameTime)
        {
            // Each source rectangle starts at its layer's offset and spans 1280 by 720 logical
            // units converted to texture pixels. It is drawn over the whole logical screen at the
            // shaker camera X.
            calnoNor.spriteBatch.Draw(scrollingStarBG, calnoNor.screenRectangle(pl.shakerCam.X, 0f, Drawable2D.sizeLogical.X, Drawable2D.sizeLogical.Y), new Rectangle(0, (int)(scrollingStarsBGY * Drawable2D.scalerLogToTex.Y), (int)(float.Parse("1280") * Drawable2D.scalerLogToTex.X), (int)(float.Parse("720") * Drawable2D.scalerLogToTex.Y)), Color.White);
            calnoNor.spriteBatch.Draw(scrollingStarsFG, calnoNor.screenRectangle(pl.shakerCam.X, 0f, Drawable2D.sizeLogical.X, Drawable2D.sizeLogical.Y), new Rectangle(0, (int)(scrollingStarsFGY * Drawable2D.scalerLogToTex.Y), (int)(float.Parse("1280") * Drawable2D.scalerLogToTex.X), (int)(float.Parse("720") * Drawable2D.scalerLogToTex.Y)), Color.White);

            if (bg != null)
            {
                // The sky moves at half the camera's vertical speed and is 1400 units tall. It is
                // drawn after the stars, so it covers them where it is opaque.
                float temp = pl.ccam.Y * 0.5f;
                calnoNor.spriteBatch.Draw(bg, calnoNor.screenRectangle(0f, -temp - Drawable2D.sizeLogical.Y + 384f, Drawable2D.sizeLogical.X, 1400f), Color.White);           
            }
            base.Draw(gameTime);
        } //end of void Draw

    } // end of class Vis_bak : Vis
} // end of namespace
