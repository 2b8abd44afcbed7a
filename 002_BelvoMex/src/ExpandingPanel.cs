/*
 * Draws a texture that fades in while growing out from a fixed center point, and shrinks and fades
 * back out after Exit is called. Each Draw call renders one frame and then advances alpha by
 * alphaPlus. The same alpha sets both the opacity and the scale, so the panel grows from baseAlpha
 * times its size up to full size. Exit sets Exiting, which routes the following Draw calls to
 * DrawOut until alpha is back at baseAlpha and Exited is set. Reset snaps alpha back without
 * animating.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace BelvoMex {
    public class ExpandingPanel : XDrawableGameComponent {
        private float baseAlpha;
        private float alpha;
        private float alphaPlus;
        private Vector2 pos;
        private Vector2 size;
        private Vector2 center;
        private Texture2D tex;
        public bool ready;
        public bool done;
        public ExpandingPanel(CalnoNorGame game, Texture2D tex, float x, float y, float width, float height, float percent, float percentPlus) : base(game) {
            this.tex = tex;
            pos.X = x; pos.Y = y;
            size.X = width; size.Y = height;
            baseAlpha = percent;
            alpha = percent;
            this.alphaPlus = percentPlus;
            center.X = x + width / 2;
            center.Y = y + height / 2;
        }

        public ExpandingPanel(CalnoNorGame game, Texture2D tex, float percent, float percentPlus)
            : base(game) {
            this.tex = tex;
            // Uses the texture's own pixel size and places its top-left corner half a size away
            // from (640, 360), so that point is the panel's middle.
            pos.X = 640 - tex.Width / 2;
            pos.Y = 360 - tex.Height / 2;
            size.X = tex.Width; size.Y = tex.Height;
            baseAlpha = percent;
            alpha = percent;
            this.alphaPlus = percentPlus;
            center.X = 640f;
            center.Y = 360f;
        }

        public void Reset() {
            alpha = baseAlpha;
        }

        public override void Exit() {
            Exiting = true;
        }

        public bool Draw() {
            if (Exiting) return DrawOut();
            Exited = false;
            ready = false;
            done = false;

            // Alpha is clamped before drawing, so the frame that reaches 1 draws at full size and
            // full opacity. For example, with baseAlpha 0.2 and alphaPlus 0.1, this happens on
            // about the ninth call.
            if (alpha >= 1f) {
                alpha = 1f;
                ready = true;
                done = true;
            }
            calnoNor.spriteBatch.Draw(tex,
                calnoNor.screenRectangleForcedSize(
                    center - (size * .5f * alpha),
                    size * alpha),
                    Color.White * alpha);


            // Alpha keeps rising past 1 after done, but the clamp above pulls it back on the next
            // call, so ready and done stay true on every later frame.
            alpha += alphaPlus;

            
            return done;
        }

        public bool DrawOut() {
            Exited = false;
            ready = false;
            done = false;

            // When alpha reaches baseAlpha, Exiting is cleared and Exited is set, so the next Draw
            // runs the grow-in path again starting from baseAlpha.
            if (alpha <= baseAlpha) {
                alpha = baseAlpha;
                Exiting = false;
                Exited = true;
                done = true;
            }
            calnoNor.spriteBatch.Draw(tex, calnoNor.screenRectangleForcedSize(
                    center - (size * .5f * alpha),
                    size * alpha),
                    Color.White * alpha);

            
            alpha -= alphaPlus;


            return done;
        }
    }

}
