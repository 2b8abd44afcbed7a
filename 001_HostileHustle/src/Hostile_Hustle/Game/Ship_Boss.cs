/*
 * Creates the boss ship with isShipBoss set and queues paired addMove/addMoveTo steps at 0.5 per
 * axis. These trace a rectangle through x 196 and -148 and y 0 and 48, then head back to (0, 0).
 */
using Microsoft.Xna.Framework;
using BelvoMex.XD_Game2D;

namespace HostileHustle
{
    public class Ship_Boss : EnemyShip
    {
        #region Constructors
        /// <summary> Constructor </summary>
        public Ship_Boss(BelvoMex.CalnoNorGame game, GameObj2D GameObj2D, Vector2 pos, int diff, System.Random rn)
            : base(game, GameObj2D, pos, diff, rn)
        {
            isShipBoss = true;

            addMove(0.5f, 0);
            addMoveTo(196, 0);
            addMove(0f, 0.5f);
            addMoveTo(196, 48);
            addMove(-0.5f, 0f);
            addMoveTo(-148, 48);
            addMove(0, -0.5f);
            addMoveTo(-148, 0);
            addMove(0.5f, 0f);
            addMoveTo(0, 0);
        }
        #endregion
    }
}
