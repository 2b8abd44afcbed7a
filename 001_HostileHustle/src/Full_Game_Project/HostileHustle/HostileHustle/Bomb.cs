/*
 * Bomb is a game element with its own speed value, set to 4 when it is built. This class adds no
 * per-update behaviour of its own.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;

namespace HostileHustle
{
    public class Bomb : GameElement2D
    {
        public float speed;

        public Bomb(CalnoNorGame game, GameObj2D gameObj2D, Vector2 pos) : base(game, gameObj2D, pos)
        {
            speed = 4;
        }
        
    }
}
