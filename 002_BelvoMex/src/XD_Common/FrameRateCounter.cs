/*
 * Draws the frames-per-second figure as four digits with a one-pixel drop shadow near the top-left
 * of the screen. Draw counts frames while Update sums elapsed game time. Each time more than a
 * second has gathered, the count becomes the shown rate and restarts from zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BelvoMex
{
	public class FrameRateCounter : XDrawableGameComponent
	{
		/// <summary>
		/// Cached strings for the digits 0 to 9, indexed by digit value, so Draw reuses them
		/// instead of converting numbers each frame.
		/// </summary>
		private string[] numbers;
		private int frameRate;
		private int frameCounter;
		private TimeSpan elapsedTime = TimeSpan.Zero;

		public FrameRateCounter(CalnoNorGame game) : base(game)
		{
			this.numbers = new string[10];
			for (int i = 0; i < 10; i++)
			{
				this.numbers[i] = i.ToString();
			}
		}

		protected override void LoadContent()
		{
		}

		public override void Update(GameTime gameTime)
		{
			this.elapsedTime += gameTime.ElapsedGameTime;
			if (this.elapsedTime > TimeSpan.FromSeconds(1.0))
			{
				// Subtracting one second, rather than resetting to zero, keeps the leftover time
				// so the next window stays on schedule.
				this.elapsedTime -= TimeSpan.FromSeconds(1.0);
				this.frameRate = this.frameCounter;
				this.frameCounter = 0;
			}
		}

		public override void Draw(GameTime gameTime)
		{
			this.frameCounter++;
			// Clamping keeps the rate to four digits, so each digit index below stays within 0..9.
			if (this.frameRate > 9999)
			{
				this.frameRate = 9999;
			}
			// Splits the rate into thousands, hundreds, tens and units; a rate of 60 gives 0, 0,
			// 6, 0 and is shown with leading zeros as 0060.
			int num = this.frameRate / 1000;
			int num2 = (this.frameRate - num * 1000) / 100;
			int num3 = (this.frameRate - num * 1000 - num2 * 100) / 10;
			int num4 = this.frameRate - num * 1000 - num2 * 100 - num3 * 10;
			// Each digit is drawn in black one pixel down and right, then in white on top. Its x
			// position adds the measured widths of the digits before it.
			base.calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], this.numbers[num], new Vector2(133f, 33f), Color.Black);
			base.calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], this.numbers[num], new Vector2(132f, 32f), Color.White);
			base.calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], this.numbers[num2], new Vector2(133f + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num]).X, 33f), Color.Black);
			base.calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], this.numbers[num2], new Vector2(132f + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num]).X, 32f), Color.White);
			base.calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], this.numbers[num3], new Vector2(133f + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num]).X + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num2]).X, 33f), Color.Black);
			base.calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], this.numbers[num3], new Vector2(132f + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num]).X + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num2]).X, 32f), Color.White);
			base.calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], this.numbers[num4], new Vector2(133f + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num]).X + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num2]).X + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num3]).X, 33f), Color.Black);
			base.calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], this.numbers[num4], new Vector2(132f + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num]).X + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num2]).X + CalnoNorGame.gameFont[0].MeasureString(this.numbers[num3]).X, 32f), Color.White);
		}
	}
}
