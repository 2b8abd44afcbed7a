using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using BelvoMex;

namespace BelvoMex {
    public class XDrawableGameComponent : DrawableGameComponent {
        public bool
            Exiting,
            Exited;
        protected CalnoNorGame
            calnoNor;
        protected int
            textspacing;
        protected Vector2
            textpos;
        
        public XDrawableGameComponent(CalnoNorGame game) : base(game) {
            calnoNor = game;
        }

        public override void Initialize() {
            textpos = new Vector2(30f, 30f);
            textspacing = 25;

            base.Initialize();
        }

        /// <summary>
        /// Hides the screen from being updates or drawn
        /// </summary>
        public virtual void Hide() {
            Enabled = false;
            Visible = false;
        }
        /// <summary>
        /// Hides the screen from being drawn, but allows it to be updated
        /// </summary>
        public virtual void Cloak() {
            Visible = false;
        }
        /// <summary>
        /// Shows and allows the screen to be update and drawn.
        /// </summary>
        public virtual void Show() {
            Exiting = false;
            Exited = false;

            Enabled = true;
            Visible = true;
        }

        /// <summary>
        /// Puts the screen on hold from being updated.
        /// </summary>
        public virtual void Pause() {
            Enabled = false;
        }

        /// <summary>
        /// Resumes a paused screen.
        /// </summary>
        public virtual void resume() {
            Enabled = true;
        }

        public virtual void Exit() {
            Exiting = false;
            Exited = true;
            Enabled = false;
            Visible = false;
        }

        /// <summary>
        /// This will draw text at the current text position. The text will be 
        /// spaced by 25 units in a vertical list.  After it is used, it will simply move the 
        /// text position down to run a list of text.
        /// </summary>
        /// <param name="txt">The text you want to draw</param>
        protected void drawString(string txt) {
            calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], txt, calnoNor.ScreenVector(textpos), Color.White);
            textpos.Y += 25f;
        }

        protected void centerString(string txt) {
            Vector2 cs = calnoNor.ScreenVector(textpos);
            calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], txt, new Vector2(cs.X - (CalnoNorGame.gameFont[0].MeasureString(txt).X * 0.5f), cs.Y), Color.White);
            textpos.Y += 25f;
        }

        protected void rightString(string txt) {
            Vector2 cs = calnoNor.ScreenVector(textpos);
            calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], txt, new Vector2(cs.X - CalnoNorGame.gameFont[0].MeasureString(txt).X, cs.Y), Color.White);
        }

        protected  void drawString(SpriteFont font, string txt, Vector2 pos, Color color) {
            calnoNor.spriteBatch.DrawString(font, txt, calnoNor.ScreenVector(pos), color);
        }

        protected void centerString(SpriteFont font, string txt, Vector2 center, Color color) {
            Vector2 cs = calnoNor.ScreenVector(center);
            calnoNor.spriteBatch.DrawString(font, txt, new Vector2(cs.X - (font.MeasureString(txt).X * 0.5f), cs.Y), color);
        }

        protected void rightString(SpriteFont font, string txt, Vector2 right, Color color) {
            Vector2 cs = calnoNor.ScreenVector(right);
            calnoNor.spriteBatch.DrawString(font, txt, new Vector2(cs.X - font.MeasureString(txt).X, cs.Y), color);
        }
    }
}
