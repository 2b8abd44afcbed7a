/*
 * An enemy ship whose constructor queues a closed square path. Each addMove step of 0.5 is paired
 * with a corner it runs to: (48,0), (48,48), (0,48) and back to (0,0). Each 48-unit side takes 96
 * steps.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex.XD_Game2D;

namespace HostileHustle
{
    public class Ship_Patroller:EnemyShip
    {
        public Ship_Patroller(BelvoMex.CalnoNorGame game, GameObj2D GameObj2D, Vector2 pos, int diff, System.Random rn)
            :base(game, GameObj2D, pos, diff, rn)
        {
            addMove(0.5f, 0f);
            addMoveTo(48f, 0f);

            addMove(0f, 0.5f);
            addMoveTo(48f, 48f);

            addMove(-0.5f, 0f);
            addMoveTo(0f, 48f);

            addMove(0f, -0.5f);
            addMoveTo(0f, 0f);
        }
    }
}
