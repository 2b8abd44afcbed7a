/*
 * Draws the first player's picture, name and scores, and a "+N" popup for the latest points added.
 * addScore raises both the session and the level totals and restarts the popup. Update moves the
 * popup 1 left and lowers its alpha by 0.02 per frame, so it lasts about 50 frames. The score
 * lines appear only once the session score is above zero.
 */
using BelvoMex;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Storage;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace HostileHustle
{
    public class ScoreDisplay : XDrawableGameComponent
    {
        /// <summary>
        /// There is only one popup, so a new addScore replaces any popup still fading.
        /// </summary>
        AddedScore addedScore;

        int scoreLoc;
        Color gamerColor;

        public ScoreDisplay(CalnoNorGame game)
            : base(game)
        {
            addedScore = new AddedScore();
            gamerColor = Color.White * 0.6f;

            // This is the X anchor for every element: the picture at 100 left of it, the popup
            // starting 50 left of it, and the text at it.
            scoreLoc = 800;
        }
        public void addScore(int scoreToAdd)
        {
            CalnoNorGame.player[0].score += scoreToAdd;
            CalnoNorGame.player[0].levelScore += scoreToAdd;

            addedScore.score = scoreToAdd;
            addedScore.alpha = 1;
            addedScore.offset = 0;
            addedScore.visible = true;
        }

        public override sealed void Update(GameTime gameTime)
        {
            if (addedScore.visible)
            {
                addedScore.offset -= 1;
                addedScore.alpha -= 0.02f;

                // After about 50 frames, alpha is near 0 and offset near -50, so the popup has
                // drifted to scoreLoc - 100.
                if (addedScore.alpha <= 0)
                {
                    addedScore.visible = false;
                }
            }
            base.Update(gameTime);
        }
        public override sealed void Draw(GameTime gameTime)
        {
            calnoNor.spriteBatch.Draw(CalnoNorGame.player[0].gamerPicture,
                calnoNor.screenRectangle(new Vector2(scoreLoc - 100, 115),
                CalnoNorGame.player[0].gamerPicture), gamerColor);
            calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0],
                CalnoNorGame.player[0].GamerName, calnoNor.ScreenVector(scoreLoc, 115),
                Color.White);
            if (CalnoNorGame.player[0].score > 0)
            {
                // The session line appears only when the session total exceeds the level total,
                // that is, once points came from an earlier level.
                if (CalnoNorGame.player[0].score > CalnoNorGame.player[0].levelScore)
                {
                    drawString(CalnoNorGame.gameFont[0],
                        "SESSION SCORE: " + CalnoNorGame.player[0].score,
                            new Vector2(scoreLoc, 165), Color.Yellow);
                }
                drawString(CalnoNorGame.gameFont[0],
                    "LEVEL SCORE: " + CalnoNorGame.player[0].levelScore,
                        new Vector2(scoreLoc, 140), Color.Yellow);

                drawString(CalnoNorGame.gameFont[0],
                    "+" + addedScore.score,
                        new Vector2(scoreLoc - 50 + addedScore.offset, 140),
                        Color.White * addedScore.alpha);
            }
            base.Draw(gameTime);
        }
    }
}
