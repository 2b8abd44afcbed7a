/*
 * Platformer level that runs a fixed sequence of overridable steps each frame: the pause check,
 * cheats, player collisions, element collisions, the player update, element updates, the camera
 * and game-specific logic. Its platform elements live in their own array, separate from the
 * inherited one, and are placed in grid units with the PlatEl family. Most steps are empty hooks
 * for a concrete level to fill.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex.XD_Platformer2D
{
	public class PlatformerLevel2D : PlayLevel2D
	{

		protected Color platformColor;
		public bool paused;
		
		/// <summary>
		/// Hides the inherited el and els; the inherited Update and Draw loop over the base arrays,
		/// not this one.
		/// </summary>
		public PlatformerWorldElement[] el;
		public int els;
		
		public PlatformerPlayer player_el;
		
		public int playerColResult;
		
		protected GpadState gps;
		protected int elnum;

		public PlatformerLevel2D( CalnoNorGame game, bool fadeInAndOut, Vector2 logicalSceneSize ) : base( game, fadeInAndOut, logicalSceneSize )
		{

			platformColor = Color.White;
			
			el = new PlatformerWorldElement[2000];
			els = 0;

		}

		public override void Update( GameTime gameTime )
		{
			// Game logic is frozen while the fade-in runs and from the moment exit begins, but the
			// base update still runs.
			if( !stillCatchingUp && !Exiting && !Exited )
			{
				gps = CalnoNorGame.player[0].gpad.GetState();
			
				if( paused )
				{
					HandlePause( gameTime );
				}
				else
				{
					CheckForPause();
		
					HandleGodModeHacks();
		
					HandlePlayerCollisions();
			
					HandleElementCollisions();			

					UpdatePlayer();
	

					UpdatePlatformerElements();

					HandleCam();

					GameSpecificUpdate( gameTime );
				}
			}
			
			base.Update( gameTime );
		}
		
		protected virtual void HandlePause( GameTime gameTime )
		{
		}
		protected virtual void CheckForPause()
		{
		}

		protected virtual void HandleGodModeHacks()
		{
		}
		
		protected virtual void HandleElementCollisions()
		{
			for( Int32 j=0; j < els; j++ )
			{
				// Only moving elements run the gravity and collision pass against the full element
				// list.
				if( el[j] is PlatformerMovingElement )
				{
					el[j].RockTheGravity( el, els );
				}
			}					
		}

		protected virtual void HandlePlayerCollisions()
		{
			player_el.landed = false;
			// landed is cleared first, so it stays false unless the collision pass sets it. A
			// negative index means no element was hit, which gives a result of 0. player_el must
			// be assigned before the first update.
			elnum = player_el.RockTheGravity( el, els );
			
			playerColResult = elnum >= 0 ? el[elnum].colResult : 0;
		}

		protected virtual void UpdatePlayer()
		{
			player_el.Update( gps );
		}

		protected virtual void UpdatePlatformerElements()
		{
			for( Int32 j=0; j < els; j++ )
			{
				UpdateElement( j );
			}
		}

		protected virtual void UpdateElement( int e )
		{
			el[e].Update();
		}

		protected virtual void HandleCam()
		{
			
		}
		
		protected virtual void GameSpecificUpdate( GameTime gameTime )
		{
		}
		
		public virtual void PlatEl( PlatformerWorldElement pwe, Int32 x, Int32 y )
		{
			el[els++] = pwe;
			el[els-1].pos = new Vector2( (float)x, (float)y ) * gridSize;
			el[els-1].startpos = el[els-1].pos;
		}

		public virtual void PlatEl( GameObj2D gameObj, Int32 x, Int32 y )
		{
			PlatEl( new PlatformerWorldElement( calnoNor, gameObj ), x, y );
		}

		public virtual void PlatEl( Int32 x, Int32 y )
		{
			PlatEl( new PlatformerWorldElement( calnoNor, obj[objs-1] ), x, y );
		}
		
		public virtual void PlatElsNoTriggers( PlatformerWorldElement pwe, Int32[] loc )
		{
			for( Int32 i=0; i < loc.Length; i+=2 )
			{
				// Adds a new element for each x,y pair, sharing pwe's object; pwe itself is never
				// stored.
				PlatEl( new PlatformerWorldElement( calnoNor, pwe.gameObj2D ), loc[i], loc[i+1] );
			}
		}

		public virtual void PlatElsNoTriggers( GameObj2D gameObj, Int32[] loc )
		{
			for( Int32 i=0; i < loc.Length; i+=2 )
			{
				PlatEl( new PlatformerWorldElement( calnoNor, gameObj ), loc[i], loc[i+1] );
				// Only this overload tints its platforms with platformColor.
				el[els-1].color = platformColor;
			}
		}

		public virtual void PlatElsNoTriggers( Int32[] loc )
		{
			for( Int32 i=0; i < loc.Length; i+=2 )
			{
				PlatEl( loc[i], loc[i+1] );
			}
		}
		
		public override void Draw( GameTime gameTime )
		{
			base.Draw( gameTime );
		}
	}
}
