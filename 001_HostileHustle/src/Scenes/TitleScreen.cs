/*
 * The opening title sequence plays as a tree of timed panels. The constructor creates every panel
 * under one root and schedules fades, moves and drops by start point. Space fades in, the two
 * background halves slide together, then title pieces scatter with an explosion, and the skip
 * prompt gives way to the continue prompt. Each frame, Update advances that root and leaves the
 * scene once a first player is added after frame 30.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

using BelvoMex;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Storage;
using BelvoMex.Panels;

namespace HostileHustle
{
	//The STARTUP scene

	public class TitleScreen : Scene2D
	{
		Panel titleScreenPanel;

		Panel space;
		Panel bgright;
		Panel bgleft;
		Panel hostile;
		Panel[][] chunk;
		Panel boomSound;
		int snd_boom;

		Panel toSkip;
		Panel toContinue;

		public TitleScreen(CalnoNorGame game)
			: base(game, false, Drawable2D.sizeLogical)
		{
			int[] gridPosX = new int[] { 175, 350, 540, 700, 855 };
			int[] gridPosY = new int[] { 180, 190, 190, 205, 200 };

			titleScreenPanel = new Panel((Texture2D)null, 0, 0, 1280, 854, 1, Color.White, 0);

			game.Content.Load<Texture2D>("TitleScreen\\panel_space");
			space = new Panel(@"TitleScreen\panel_space", 0, 0);
			// The right half starts at x 1280 and the left at -640. The later moves bring them to
			// 640 and 0, so together they cover the 1280-wide screen.
			bgright = new Panel(@"TitleScreen//panel_bgright", 1280, 0);
			bgleft = new Panel(@"TitleScreen//panel_bgleft", -640, 0);

			hostile = new Panel(@"TitleScreen//panel_hostile", 125, 90);

			snd_boom = AudioHandler.SetGameSound("Explosion");
			boomSound = new Panel(snd_boom, 0);

			toSkip = new Panel("atoskip", Drawable2D.sizeLogical.X / 2 + 200, Drawable2D.sizeLogical.Y / 2 + 210);
			toContinue = new Panel("atocontinue", Drawable2D.sizeLogical.X / 2 + 200, Drawable2D.sizeLogical.Y / 2 + 210);

			chunk = new Panel[6][];

			titleScreenPanel.addPanel(space);
			titleScreenPanel.addPanel(bgright);
			titleScreenPanel.addPanel(bgleft);
			titleScreenPanel.addPanel(hostile);
			titleScreenPanel.addPanel(toSkip);
			titleScreenPanel.addPanel(toContinue);
			titleScreenPanel.addPanel(boomSound);

			for (int i = 0; i < 5; i++)
			{
				chunk[i] = new Panel[4];
				for (int j = 0; j < 4; j++)
				{
					// Asset names join row and column, so i = 1, j = 2 loads "chunk23" at that
					// row's grid point.
					chunk[i][j] = new Panel(@"TitleScreen//chunk" + (i + 1) + (j + 1), gridPosX[i], gridPosY[i]);

					titleScreenPanel.addPanel(chunk[i][j]);
				}
			}
			// The sixth row places its four pieces individually instead of using the grid arrays.
			chunk[5] = new Panel[5];
			chunk[5][0] = new Panel(@"TitleScreen//chunk61", 120, 100);
			chunk[5][1] = new Panel(@"TitleScreen//chunk62", 640, 100);
			chunk[5][2] = new Panel(@"TitleScreen//chunk63", 120, 310);
			chunk[5][3] = new Panel(@"TitleScreen//chunk64", 620, 320);

			titleScreenPanel.addPanel(chunk[5][0]);
			titleScreenPanel.addPanel(chunk[5][1]);
			titleScreenPanel.addPanel(chunk[5][2]);
			titleScreenPanel.addPanel(chunk[5][3]);

			space.FadeAt(0, 1, 1);
			bgright.FadeAt(2, 1, 0.5f);
			bgright.MoveAt(2, 640, 0, 1);
			bgleft.FadeAt(2, 1, 0.5f);
			bgleft.MoveAt(2, 0, 0, 1);

			hostile.ShowAt(3);

			// Each row pairs pieces that move in opposite directions. Pieces 0 and 1 shift by 500
			// either way, and pieces 2 and 3 by 300, all starting at 3.
			for (int i = 0; i < 6; i++)
			{
				chunk[i][0].ShowAt(3);
				chunk[i][0].RelativeMoveAt(3, -500, 0, 2);
				chunk[i][0].DropAt(3, -32, -32, 2, 32, 2);
				chunk[i][1].ShowAt(3);
				chunk[i][1].RelativeMoveAt(3, 500, 0, 2);
				chunk[i][1].DropAt(3, -32, -32, 2, 32, 2);
				chunk[i][2].ShowAt(3);
				chunk[i][2].RelativeMoveAt(3, -300, 0, 2);
				chunk[i][2].DropAt(3, 1, 1, 1, 32, 2);
				chunk[i][3].ShowAt(3);
				chunk[i][3].RelativeMoveAt(3, 300, 0, 2);
				chunk[i][3].DropAt(3, 1, 1, 1, 32, 2);

				boomSound.PlaySoundAt(3);
			}
			// The skip prompt fades out at 3.5 just as the continue prompt fades in at the same
			// spot.
			toSkip.FadeAt(0.5f, 1, 0.5f);
			toSkip.FadeAt(3.5f, 0, 0.5f);
			toContinue.FadeAt(3.5f, 1, 0.5f);

			calnoNor.deleteAllPlayers();
		}

		public override void Update(GameTime gameTime)
		{
			CalnoNorGame.player[0].active = false;

			// addFirstPlayer is evaluated every frame because it comes first. The frame count then
			// blocks an exit during the first 30 frames.
			if (calnoNor.addFirstPlayer() && titleScreenPanel.frame > 30)
			{
				this.Exit();
			}

			titleScreenPanel.Update();

			base.Update(gameTime);
		}

		public override void Draw(GameTime gameTime)
		{
			titleScreenPanel.Draw();

			base.Draw(gameTime);
		}
	}
}
