/*
 * Two helpers that act on a Drawable2D. TextLabelHandler draws a string at the drawable's
 * position, with the camera offset added, converted from logical to physical coordinates by
 * Drawable2D's static scaler and offset, and justified left, center or right. GravityHandler moves
 * a drawable down on each Update by a speed that grows by gravity until it reaches
 * terminalDropSpeed. Draw uses the game's shared spriteBatch, so it has to run between that
 * batch's Begin and End.
 */
using System;
using Microsoft.Xna.Framework;

namespace BelvoMex.XD_Drawable2D
{
    class TextLabelHandler
    {

        public Microsoft.Xna.Framework.Graphics.SpriteFont font;
        public String text;
        public TextJustify textJustify;

        public TextLabelHandler(Drawable2D drawable2D, Microsoft.Xna.Framework.Graphics.SpriteFont font, String text, TextJustify textJustify)
        {
            this.font = font;
            this.text = text;
            this.textJustify = textJustify;
        }

        public void Update(Drawable2D drawable2D)
        {
        }

        public void Draw(Drawable2D drawable2D, float camx, float camy)
        {

            // Logical to physical: for x = 100, camx = -20, scaler 1.5 and offset 10, drawX = 80 *
            // 1.5 + 10 = 130; the result is truncated to an int.
            int drawX = (int)((((drawable2D.x + camx) * Drawable2D.scalerLogToPhy.X) + Drawable2D.offset.X));
            int drawY = (int)((((drawable2D.y + camy) * Drawable2D.scalerLogToPhy.Y) + Drawable2D.offset.Y));

            switch (textJustify)
            {
                // The width is measured in unscaled font pixels and taken away after scaling, so
                // center puts the middle of the text on drawX, and right ends the text there.
                case TextJustify.center:
                    CalnoNorGame.game.spriteBatch.DrawString(font,
                                        text,
                                        new Vector2(drawX - (font.MeasureString(text).X * 0.5f),
                                                    drawY),
                                                    drawable2D.color);
                    break;
                case TextJustify.left:
                    CalnoNorGame.game.spriteBatch.DrawString(font,
                                        text,
                                        new Vector2(drawX, drawY),
                                        drawable2D.color);
                    break;
                case TextJustify.right:
                    CalnoNorGame.game.spriteBatch.DrawString(font,
                                        text,
                                        new Vector2(drawX - font.MeasureString(text).X,
                                                    drawY),
                                        drawable2D.color);
                    break;
                // Any other justify value draws nothing.
                default:
                    break;
            }
        }

    }

    public class GravityHandler
    {
        float initialDropSpeed;
        float dropSpeed;
        float gravity;
        float terminalDropSpeed;

        public GravityHandler(Drawable2D drawable2D, float initialDropSpeed, float dropSpeed, float gravity, float terminalDropSpeed)
        {
            this.initialDropSpeed = initialDropSpeed;
            this.dropSpeed = dropSpeed;
            this.gravity = gravity;
            this.terminalDropSpeed = terminalDropSpeed;
        }

        /// <summary>
        /// Advances once per call, not per elapsed time: with dropSpeed 1 and gravity 0.5,
        /// successive calls move 1, 1.5, 2 and so on, up to terminalDropSpeed.
        /// </summary>
        public void Update(Drawable2D drawable2D)
        {
            drawable2D.y += dropSpeed;
            dropSpeed += gravity;

            if (dropSpeed > terminalDropSpeed) dropSpeed = terminalDropSpeed;
        }
    }
}
