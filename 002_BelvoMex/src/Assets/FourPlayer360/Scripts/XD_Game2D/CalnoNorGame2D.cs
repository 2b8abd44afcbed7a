/*
 * Extends CalnoNorGame with one frame-wide sprite batch and an optional safe-area overlay. Draw
 * clears to black and opens the batch before base.Draw, so everything the base draws goes into
 * this single deferred, alpha-blended batch. The guideline texture is stretched over the full
 * device size and drawn last.
 */
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex
{
    public enum ButtonPress { None = 0, Left = 1, Right = 2, Up = 3, Down = 4, Select = 5, Cancel = 6, X = 7, Y = 8 };

    public enum AddMode { obj = 0, element = 1 };

    public enum AIType { none = 0, patrol = 1 };

    public class CalnoNorGame2D : CalnoNorGame
    {
        Texture2D safeGuidelines;
        public bool showSafeGuides;
        public bool showSafeCaptions;

        public CalnoNorGame2D(string gameName, Vector2 sizeLogical, Vector2 logicalTextureScaleSize, Vector2 sizeDevice, bool isFullScreen) : base(gameName, sizeLogical, logicalTextureScaleSize, sizeDevice, isFullScreen)
        {
            showSafeGuides = false;
        }

        protected override void LoadContent()
        {
            safeGuidelines = Content.Load<Texture2D>("safeGuidelinesLame");

            base.LoadContent();

        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            base.Draw(gameTime);

            if (showSafeGuides)
            {
                spriteBatch.Draw(safeGuidelines, new Rectangle(0, 0, (int)Drawable2D.sizeDevice.X, (int)Drawable2D.sizeDevice.Y), Color.White);
            }
            
            // Deferred sorting issues sprites in the order they were drawn, which is why the
            // overlay drawn last appears above everything when the batch ends.
            spriteBatch.End();
        }
    }
}
