/*
 * Draws one textured panel that fades in over repeated Draw calls and, once its exit flag is set,
 * fades back out, optionally sliding between an offset and its resting position. Each call draws
 * one frame and moves alpha by one fixed step. The caller drives the animation by calling Draw
 * every frame and reading the returned bool, which ready and done mirror.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BelvoMex
{
	public class FadingPanel : XDrawableGameComponent
	{

		public float alpha;
		float baseAlpha;
		float alphaPlus;
		Texture2D tex;
		Vector2 pos;
		Vector2 size;
		Vector2 moveOffset;
		/// <summary>
		/// Offset added to pos when drawing. The offset constructor starts it at the full
		/// moveOffset, fading in shrinks it toward zero, and fading out grows it back.
		/// </summary>
		public Vector2 moveOffsetCurrent;
		public bool ready;
		public bool done;

		public FadingPanel( CalnoNorGame game, Texture2D tex,
							float x, float y, float width, float height,
							float alpha, float alphaPlus ) : base( game )
		{
		
			this.tex = tex;
			pos.X = x;
			pos.Y = y;
			size.X = width;
			size.Y = height;
			this.alpha = alpha;
			this.baseAlpha = alpha;
			this.alphaPlus = alphaPlus;
			
			moveOffset = new Vector2( 0, 0 );

		}
		
		public FadingPanel( CalnoNorGame game, Texture2D tex, 
							float x, float y, float width, float height,
							float percent, float percentPlus,
							Vector2 moveOffset ) : base( game )
		{
			this.tex = tex;
			pos.X = x;
			pos.Y = y;
			size.X = width;
			size.Y = height;
			this.alpha = percent;
			this.baseAlpha = percent;
			this.alphaPlus = percentPlus;			
			this.moveOffset = moveOffset;
			
			// With a fade-in from alpha 0, the panel ends at pos: for moveOffset (100,0) and step
			// 0.25, frames draw at offsets 100, 75, 50, 25 and 0 while alpha runs 0, 0.25, 0.5,
			// 0.75 and 1.
			this.moveOffsetCurrent = moveOffset;
		
		}
		
		public bool Draw( bool moveWhileFading )
		{

			if( Exiting )
			{
				return DrawOut( moveWhileFading );
			}

			this.Exited = false;
			ready = false;
			done = false;

			// Alpha is clamped to 1, so the frame that reports done draws fully opaque and
			// advances nothing further.
			if( alpha >= 1 )
			{
				alpha = 1;
				ready = true;
				done = true;
			}
			
			calnoNor.spriteBatch.Draw( tex, calnoNor.screenRectangleForcedSize( pos + moveOffsetCurrent, size ), Color.White * alpha );
			
			if( !done )
			{
				if( moveWhileFading )
					moveOffsetCurrent -= ( moveOffset * alphaPlus );
				alpha += alphaPlus;
			}

			return done;

		}
		
		public bool DrawOut( bool moveWhileFading )
		{

			this.Exited = false;
			ready = false;
			done = false;

			// Fading out stops at the starting alpha, not at zero, and clears Exiting so that the
			// next Draw fades in again.
			if( alpha <= baseAlpha )
			{
				alpha = baseAlpha;
				this.Exiting = false;
				this.Exited = true;
				done = true;
			}
			
			calnoNor.spriteBatch.Draw( tex, calnoNor.screenRectangleForcedSize( pos + moveOffsetCurrent, size ), Color.White * alpha );
			
			if( !done )
			{
				if( moveWhileFading )
					moveOffsetCurrent += ( moveOffset * alphaPlus );
				alpha -= alphaPlus;
			}

			return done;

		}

	}
}
