/*
 * Level scene that keeps a fixed pool of objects and a list of placed elements, each element
 * wrapping an object at a grid position. Level code adds objects with the Obj methods, then places
 * elements with the El overloads, several of which reuse the most recently added object. Each
 * Update advances every placed element and a horizontal shake offset. Draw renders the elements
 * with cam before the base scene draws its fade filter over them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Particles2D;

namespace BelvoMex.XD_Game2D
{
	public class PlayLevel2D : Scene2D
	{

		public Vector2 cam;
		public Vector2 customCam;

		public GameObj2D[] obj;

		public GameElement2D[] el;

		public int objs;
		public int els;
		public int fxs;
		
		public Vector2 gridSize;

		public bool screenIsShaking;
		public int shakeCounter;
		public int shakedir;
		public int[] shakeSteps;
		public Vector2 shakerCam;

		public PlayLevel2D( CalnoNorGame game, bool fadeInAndOut, Vector2 logicalSceneSize ) : base( game, fadeInAndOut, logicalSceneSize )
		{

			// Fixed capacities: a 61st object or a 1001st element makes the post-increment index
			// throw IndexOutOfRangeException.
			obj = new GameObj2D[60];
			el = new GameElement2D[1000];

			objs = 0;
			els = 0;
			fxs = 0;
			
			gridSize = new Vector2( 1f, 1f );
			
			// Shake targets in order: the offset swings to 12, then to -12, then through narrower
			// swings until it settles at 0.
			shakeSteps = new int[] { 12, -12, 8, -8, 4, -4, 0 };


		}

		protected override void LoadContent()
		{
			base.LoadContent();
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		public override void Update( GameTime gameTime )
		{

			for( Int32 j=0; j < els; j++ )
			{
				el[j].Update();
			}

			// SCREEN SHAKER
			UpdateShaker();


			base.Update( gameTime );
		}
		
		protected virtual void Obj( string spr_tex )
		{
			obj[objs++] = new GameObj2D( calnoNor, spr_tex );
		}
		protected virtual void Obj( string spr_tex, int animFramesX, int animFramesY, int animReps, int animFrameSkip )
		{
			obj[objs++] = new GameObj2D( calnoNor, spr_tex, animFramesX, animFramesY, animReps, animFrameSkip );
		}
		protected virtual void LabelObj( SpriteFont labelFont, TextJustify textJustify, string label )
		{
			obj[objs++] = new GameObj2D( calnoNor, labelFont, textJustify, label );
		}
		protected virtual void ParticleEmitterObj( ParticleEmitter2D particleEmitter )
		{
			obj[objs++] = new GameObj2D( calnoNor, particleEmitter );
		}		

		public virtual void El( GameElement2D pwe, Int32 x, Int32 y )
		{
			el[els++] = pwe;
			// Grid coordinates are scaled by gridSize, so with gridSize (32,32), x 3 and y 2 give
			// pos (96,64); startpos keeps that first position.
			el[els-1].pos = new Vector2( (float)x, (float)y ) * gridSize;
			el[els-1].startpos = el[els-1].pos;
		}

		public virtual void El( GameElement2D pwe, Vector2 pos )
		{
			El( pwe, (int)pos.X, (int)pos.Y );
		}

		public virtual void El( GameObj2D gameObj, Int32 x, Int32 y )
		{
			El( new GameElement2D( calnoNor, gameObj ), x, y );
		}

		/// <summary>
		/// Wraps the last object added, so at least one Obj call must come before it.
		/// </summary>
		public virtual void El( Int32 x, Int32 y )
		{
			El( new GameElement2D( calnoNor, obj[objs-1] ), x, y );
		}

		public virtual void El( Vector2 pos )
		{
			El( (int)pos.X, (int)pos.Y );
		}

		public virtual void El( GameElement2D pwe, Int32[] loc )
		{
			for( Int32 i=0; i < loc.Length; i+=2 )
			{
				El( pwe, loc[i], loc[i+1] );
			}
		}

		public virtual void El( GameObj2D gameObj, Int32[] loc )
		{
			for( Int32 i=0; i < loc.Length; i+=2 )
			{
				El( new GameElement2D( calnoNor, gameObj ), loc[i], loc[i+1] );
			}
		}

		/// <summary>
		/// loc holds flat x,y pairs, so {0,5, 1,5} places two elements; an odd length throws when
		/// the final y is read.
		/// </summary>
		public virtual void El( Int32[] loc )
		{
			for( Int32 i=0; i < loc.Length; i+=2 )
			{
				El( loc[i], loc[i+1] );
			}
		}
		
		/// <summary>
		/// Scans every slot, so when names repeat the last match wins; returns null when no object
		/// matches.
		/// </summary>
		protected GameObj2D ObjByName( string name )
		{
			GameObj2D result = null;
			foreach( GameObj2D go in obj )
			{
				if( go != null && name == go.name )
					result = go;
			}
			
			return result;
		}

		public override void Exit()
		{
			base.Exit();
		}

		public void ShakeScreen()
		{
			screenIsShaking = true;
			shakerCam = Vector2.Zero;
			shakedir = 2;
			shakeCounter = 0;			
		}
		/// <summary>
		/// Moves 2 units per call toward the current target, then flips direction and takes the
		/// next target. From 0 it needs 6 calls to reach 12 and 12 more to reach -12. Once the
		/// final target 0 is reached, the shake stops and the offset resets.
		/// </summary>
		public void UpdateShaker()
		{
			if( screenIsShaking == true )
			{

				shakerCam.X += shakedir;

				if( ( shakedir > 0 && shakerCam.X >= shakeSteps[shakeCounter] ) || ( shakedir < 0 && shakerCam.X <= shakeSteps[shakeCounter] ) )
				{
					shakedir *= -1;
					shakeCounter++;
					if( shakeCounter >= shakeSteps.Length )
					{
						screenIsShaking = false;
						shakerCam = Vector2.Zero;
					}
				}
			}

		}

		public override void Draw( GameTime gameTime )
		{
		
			for( Int32 j=0; j < els; j++ )
			{
					el[j].Draw( cam );
			}
			
			base.Draw( gameTime );
		}
	}
}
