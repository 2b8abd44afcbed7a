/*
 * Base scene that can cover itself with a full-screen filter texture, which fades out when the
 * scene starts and back in before it leaves. The fade runs inside Draw, one step per call. Exit
 * only requests it, and the real exit happens once the filter is opaque again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex
{
	public class Scene2D : XDrawableGameComponent
	{

		public Color backColor;
		public bool stillLoading;
		public bool stillCatchingUp;

		protected float fadeInAlpha;
		protected float fadeInSpeed;
		
		protected Texture2D fadeFilter;
		
		protected bool fadeInAndOut;

		protected Vector2 logicalSceneSize;

		protected Vector2 physicalSceneSize;
		protected Texture2D renderedScene;

		public Scene2D( CalnoNorGame game, bool fadeInAndOut, Vector2 logicalSceneSize ) : base( game )
		{

			this.backColor = Color.Black * 0f;
			
			this.fadeInAndOut = fadeInAndOut;
			// A zero size means the scene fills the global logical screen; otherwise the physical
			// size is scaled from the given logical one.
			if( logicalSceneSize == Vector2.Zero )
			{
				this.logicalSceneSize = Drawable2D.sizeLogical;
				this.physicalSceneSize = Drawable2D.sizePhysical;		
			}
			else
			{
				this.logicalSceneSize = logicalSceneSize;
				this.physicalSceneSize = logicalSceneSize * Drawable2D.scalerLogToPhy;
			}

			this.stillLoading = false;
			this.stillCatchingUp = false;
			if( fadeInAndOut )
			{
				stillCatchingUp = true;
				fadeInAlpha = 1;
				// At 0.1 per Draw, fading from 1 to 0 takes about ten frames.
				fadeInSpeed = 0.1f;
				fadeFilter = game.Content.Load<Texture2D>("LoadScreen\\bg_fadeInFilter");
			}

		}

		public override void Update( GameTime gameTime )
		{
			base.Update( gameTime );
		}

		public override void Exit()
		{
			if( fadeInAndOut )
			{
				Exiting = true;
			}
			else
				base.Exit();
		}

		public override void Draw( GameTime gameTime )
		{
		
			if( fadeInAndOut && !stillLoading )
			{
				// Exiting is checked before catching up, so an exit requested in the middle of the
				// fade-in reverses from the current alpha.
				if( Exiting )
				{
					calnoNor.spriteBatch.Draw( fadeFilter, Drawable2D.fullScreenRectangle, new Color( 1f, 1f, 1f ) * fadeInAlpha );
					fadeInAlpha += fadeInSpeed;
					
					if( fadeInAlpha >= 1.0f )
					{
						fadeInAlpha = 1.0f;
						base.Exit();
					}										
				}
				else if( stillCatchingUp )
				{
					calnoNor.spriteBatch.Draw( fadeFilter, Drawable2D.fullScreenRectangle, new Color( 1f, 1f, 1f ) * fadeInAlpha );
					fadeInAlpha -= fadeInSpeed;
					
					if( fadeInAlpha <= 0 )
					{
						fadeInAlpha = 0;
	
						stillCatchingUp = false;
					}					
				}
			}
			
			// Subclasses that draw their own content before calling this get the filter drawn over
			// that content.
			base.Draw( gameTime );
		}
	}
}
