/*
 * Shows a tall document, made of one or more textures stacked vertically, inside a framed window.
 * The first player scrolls it with the left thumbstick and closes it with B or Cancel. The two
 * ExpandingPanel members wrap the bg_texture and fg_texture images, and the document is drawn
 * between them only once the first panel reports ready. currentloc is the scroll position in
 * document pixels, and CheckBorders keeps it between zero and maxloc. Draw cuts the visible window
 * out of each texture that overlaps it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex
{
	public class ScrollingDoc : XDrawableGameComponent
	{
		private Vector2 scrollSpeed;
		private Vector2 locationOfDocFrame;
		private Vector2 sizeOfDocFrame;
		private Vector2 locationOfDocToDisplay;
		private Vector2 sizeOfDocToDisplay;
		private Vector2 actualSizeOfFullDocTexture;
		private Rectangle locationAndSizeOfDocToDisplay;
		private List<Vector2> docTextureOffset;
		private Texture2D bgtex;
		private Texture2D fgtex;
		private ExpandingPanel bg;
		private ExpandingPanel fg;
		private List<Texture2D> docTexture;
		private Vector2 currentloc;
		private Vector2 maxloc;

		public ScrollingDoc (CalnoNorGame game, Vector2 locationOfDocFrame, string bg_texture, string fg_texture, string doc_texture) : base(game)
		{
			this.Initialize(game, locationOfDocFrame, bg_texture, fg_texture, doc_texture, false);
		}

		public ScrollingDoc (CalnoNorGame game, Vector2 locationOfDocFrame, string bg_texture, string fg_texture, string doc_texture, bool multipleTextures) : base(game)
		{
			this.Initialize(game, locationOfDocFrame, bg_texture, fg_texture, doc_texture, multipleTextures);
		}

		public void Initialize(CalnoNorGame game, Vector2 locationOfDocFrame, string bg_texture, string fg_texture, string doc_texture, bool multipleTextures)
		{
			// Scroll amount in pixels per frame at full stick deflection.
			this.scrollSpeed = new Vector2(10f, 10f);
			this.docTexture = new List<Texture2D>();
			this.docTextureOffset = new List<Vector2>();
			this.bgtex = game.LoadTex(bg_texture);
			this.fgtex = game.LoadTex(fg_texture);
			// In multi-texture mode doc_texture is a name prefix, loaded as prefix0, prefix1 and
			// so on until loading fails.
			if (multipleTextures)
			{
				this.adddocTextures(doc_texture);
			}
			else
			{
				this.adddocTexture(doc_texture);
			}
			this.locationOfDocFrame = locationOfDocFrame;
			// The frame takes the size of the bg_texture image; the document's width and height
			// are read from its first texture.
			this.sizeOfDocFrame = new Vector2((float)this.bgtex.Width, (float)this.bgtex.Height);
			this.actualSizeOfFullDocTexture = new Vector2((float)this.docTexture[0].Width, (float)this.docTexture[0].Height);
			// A zero location centres the frame on a 1280x720 screen; for example, a 600x400 frame
			// lands at (340, 160).
			if (locationOfDocFrame == Vector2.Zero)
			{
				this.locationOfDocFrame = new Vector2((1280f - this.sizeOfDocFrame.X) / 2f, (720f - this.sizeOfDocFrame.Y) / 2f);
			}
			this.bg = new ExpandingPanel(base.calnoNor, this.bgtex, this.locationOfDocFrame.X, this.locationOfDocFrame.Y, this.sizeOfDocFrame.X, this.sizeOfDocFrame.Y, 0.1f, 0.05f);
			this.fg = new ExpandingPanel(base.calnoNor, this.fgtex, this.locationOfDocFrame.X, this.locationOfDocFrame.Y, this.sizeOfDocFrame.X, this.sizeOfDocFrame.Y, 0.1f, 0.05f);
			// setFrameSize reads the last document texture to compute maxloc, so the textures must
			// be added before this call.
			this.setFrameSize(this.sizeOfDocFrame);
			this.Reset();
		}

		/// <summary>
		/// Centres a viewport of the given size inside the frame and sets maxloc to the far corner
		/// of the last stacked texture minus the viewport. Example: textures 400 and 300 high at
		/// offsets 0 and 400 with a viewport 200 high give maxloc.Y = 400 + 300 - 200 = 500. The
		/// width limit uses only the last texture's width.
		/// </summary>
		public void setFrameSize(Vector2 sizeOfDocToDisplay)
		{
			this.locationOfDocToDisplay = (this.sizeOfDocFrame - sizeOfDocToDisplay) / 2f + this.locationOfDocFrame;
			this.maxloc = this.docTextureOffset[this.docTextureOffset.Count - 1] + new Vector2((float)this.docTexture[this.docTexture.Count - 1].Width, (float)this.docTexture[this.docTexture.Count - 1].Height) - sizeOfDocToDisplay;
			this.sizeOfDocToDisplay = sizeOfDocToDisplay;
			this.CheckBorders();
			this.locationAndSizeOfDocToDisplay = new Rectangle((int)this.locationOfDocToDisplay.X, (int)this.locationOfDocToDisplay.Y, (int)sizeOfDocToDisplay.X, (int)sizeOfDocToDisplay.Y);
		}

		public void Reset()
		{
			this.currentloc = new Vector2(0f, 0f);
		}

		public void CheckBorders()
		{
			if (this.currentloc.X < 0f)
			{
				this.currentloc.X = 0f;
			}
			if (this.currentloc.Y < 0f)
			{
				this.currentloc.Y = 0f;
			}
			if (this.currentloc.X > this.maxloc.X)
			{
				this.currentloc.X = this.maxloc.X;
			}
			if (this.currentloc.Y > this.maxloc.Y)
			{
				this.currentloc.Y = this.maxloc.Y;
			}
		}

		/// <summary>
		/// While exiting, input is ignored, and the component exits once the first panel has
		/// finished its own exit.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			if (this.Exiting)
			{
				bool exited = this.bg.Exited;
				if (exited)
				{
					base.Exit();
				}
			}
			else
			{
				GpadState state = CalnoNorGame.player[0].gpad.GetState();
				// Stick Y is negated so that pushing up scrolls toward the top of the document.
				this.currentloc += this.scrollSpeed * new Vector2(state.ThumbStickLeft.X, -state.ThumbStickLeft.Y);
				bool flag = state.B == ButtonState.Pressed || state.Cancel == ButtonState.Pressed;
				if (flag)
				{
					bool exiting = this.Exiting;
					if (!exiting)
					{
						this.Exit();
					}
				}
				this.CheckBorders();
				base.Update(gameTime);
			}
		}

		/// <summary>
		/// Places each new texture directly below the previous one: its offset is the previous
		/// offset plus the previous height, so heights 400 and 300 give offsets 0 and 400.
		/// </summary>
		public void adddocTexture(Texture2D tex)
		{
			this.docTexture.Add(tex);
			bool flag = this.docTexture.Count == 1;
			if (flag)
			{
				this.docTextureOffset.Add(new Vector2(0f, 0f));
			}
			else
			{
				Vector2 item = this.docTextureOffset[this.docTextureOffset.Count - 1] + new Vector2(0f, (float)this.docTexture[this.docTextureOffset.Count - 1].Height);
				this.docTextureOffset.Add(item);
			}
		}

		public void adddocTexture(string texName)
		{
			this.adddocTexture(base.calnoNor.LoadTex(texName));
		}

		public void adddocTextures(Texture2D[] texArray)
		{
			Texture2D[] array = texArray;
			for (int i = 0; i < array.Length; i++)
			{
				Texture2D tex = array[i];
				this.adddocTexture(tex);
			}
		}

		public void adddocTextures(string[] texNameArray)
		{
			string[] array = texNameArray;
			for (int i = 0; i < array.Length; i++)
			{
				string texName = array[i];
				this.adddocTexture(texName);
			}
		}

		/// <summary>
		/// The loop ends only when loading throws, and that exception is swallowed, so a missing
		/// first texture leaves the list unchanged.
		/// </summary>
		public void adddocTextures(string texName)
		{
			try
			{
				int num = 0;
				while (true)
				{
					this.adddocTexture(texName + num);
					num++;
				}
			}
		    catch
		    {
		        // ignored
		    }
		}

		public override void Exit()
		{
			this.Exiting = true;
			this.bg.Exit();
			this.fg.Exit();
		}

		public override void Draw(GameTime gameTime)
		{
			this.bg.Draw();
			for (int i = 0; i < this.docTexture.Count; i++)
			{
				bool flag = this.bg.ready;
				if (flag)
				{
					Rectangle locationAndSizeOfDocToDisplay = this.locationAndSizeOfDocToDisplay;
					// The viewport translated into this texture's own coordinates; textures lying
					// wholly above or below it are skipped.
					Rectangle sourceRectangle = new Rectangle((int)this.currentloc.X, (int)(this.currentloc.Y - this.docTextureOffset[i].Y), (int)this.sizeOfDocToDisplay.X, (int)this.sizeOfDocToDisplay.Y);
					bool flag2 = sourceRectangle.Bottom >= 0 && sourceRectangle.Top <= this.docTexture[i].Height;
					if (flag2)
					{
						// Trims whatever part of the viewport falls outside this texture, so that
						// neighbours tile without overlap. Example: viewport top at document y
						// 350, height 200, textures 400 and 300 high. The first texture draws its
						// rows 350 to 400 into the top 50 pixels. The second starts at Y -50, so
						// its destination moves down 50 and both heights shrink to 150.
						bool flag3 = sourceRectangle.Top < 0;
						if (flag3)
						{
							locationAndSizeOfDocToDisplay.Y -= sourceRectangle.Top;
							locationAndSizeOfDocToDisplay.Height += sourceRectangle.Top;
							sourceRectangle.Height += sourceRectangle.Top;
							sourceRectangle.Y = 0;
						}
						bool flag4 = sourceRectangle.Bottom > this.docTexture[i].Height;
						if (flag4)
						{
							locationAndSizeOfDocToDisplay.Height -= sourceRectangle.Bottom - this.docTexture[i].Height;
							sourceRectangle.Height -= sourceRectangle.Bottom - this.docTexture[i].Height;
						}
						base.calnoNor.spriteBatch.Draw(this.docTexture[i], base.calnoNor.screenRectangle(locationAndSizeOfDocToDisplay), sourceRectangle, Color.White);
					}
				}
			}
			this.fg.Draw();
			base.Draw(gameTime);
		}
	}
}
