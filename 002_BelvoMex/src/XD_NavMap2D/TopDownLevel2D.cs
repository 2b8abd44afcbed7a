/*
 * A top-down level that, each frame, reads the first player's gamepad, passes that state to the
 * player and handles collisions before the base level update. When drawing, it draws the player
 * and then calls the base draw. The grid is set to 32 by 32.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_TopDown2D;

namespace BelvoMex.XD_TopDown2D
{
	public class TopDownLevel2D : PlayLevel2D
	{
		public GameObj2D playerObj;
		public TopDownPlayer player;
		protected GpadState gps;

		public TopDownLevel2D(CalnoNorGame2D game, bool fadeInAndOut, Vector2 logicalSceneSize) : base(game, fadeInAndOut, logicalSceneSize)
		{
			this.gridSize = new Vector2(32f, 32f);
		}

		public override void Update(GameTime gameTime)
		{
			this.gps = CalnoNorGame.player[0].gpad.GetState();
			this.player.Update(this.gps);
			this.HandleCollisions();

			base.Update(gameTime);
		}


		public virtual void HandleCollisions()
		{
			this.player.rockThePhysics(el,els);
		}

		public override void Draw(GameTime gameTime)
		{
			this.player.Draw(cam);

			base.Draw(gameTime);
		}
	}
}
