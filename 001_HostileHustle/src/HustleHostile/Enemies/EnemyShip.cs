using System;
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Game2D;

//Parent namespace, used for ordering class files in directories
namespace HostileHustle
{
    public class EnemyShip : GameElement2D
    {
        /// <summary> Indicates if this ship is a boss monster.
        /// </summary>
        public bool isShipBoss;
        int diff;
        /// <summary> A counter for the duration of the hit texture being displayed.
        /// </summary>
        public int hitTextureCounter;
        
        public EnemyShip(
          CalnoNorGame game, GameObj2D GameObj2D, 
          Vector2 pos, int diff, System.Random rn)
            : base(game, GameObj2D, pos, rn)
        {
            this.diff = diff;
            isShipBoss = false;
        }

        public override void Update()
        {
             base.Update();
        }

        /// <summary> This function for adding movement to a position that is 
        /// dependent on difficulty. But it isn't used in this class for setting
        /// enemy ship movement.
        /// </summary>
		public sealed override void addMove(float mx, float my)
		{
            //***** Override ********
            if (diff == 0 || diff == 3)
            {
                mx /= 2f;
                my /= 2f;
            }
			base.addMove (mx, my);
		}

        /// <summary> This function for adding movement to a position that is 
        /// dependent on difficulty. But it isn't used in this class for setting
        /// enemy ship movement.
        /// </summary>
        public sealed override void addMove(int set, float mx, float my)
        {
            //***** Override ********
            if (diff == 0 || diff == 3)
            {
                mx /= 2f;
                my /= 2f;
            }
            base.addMove(set, mx, my);
        }

        /// <summary> This draw function draws the ship relative to a camera position.
        /// </summary>
        public void Draw(
          Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, 
          Vector2 cam, Vector2 pos)
        {

            if (Visible)
            {
                Draw(cam - pos);
            }

        }

    }
}
