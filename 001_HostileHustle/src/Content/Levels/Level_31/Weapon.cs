/*
 * Weapon is a GameElement2D base that adds fields for score scaling, speed, hit count and shake
 * state, plus an Update overload that takes a player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;

namespace HostileHustle
{
    // superclass of weapons
    public class Weapon : GameElement2D
    {
        public bool[] Visible2; // for loosing velocity particles
        public float scoreMult; // multiplies score points earned when destroyed
        public Vector2 speed;
        public int shipsHit;
        public bool hasShaken;

        public Weapon(CalnoNorGame game, GameObj2D gameObj2D, 
                      Vector2 pos)
            : base(game, gameObj2D, pos)
        {
            // init some variables
            Visible2 = new bool[10];
            scoreMult = 1;
            shipsHit = 0;
        }

        public virtual void Update(PlatformerPlayer player_el)
        {
            base.Update();
        }
    }
}
