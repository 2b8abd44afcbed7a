/*
 * A game object built from a sprite texture name that adds nothing beyond its GameObj2D base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using HostileHustle;
using HostileHustle.Visualizations;

namespace HostileHustle
{
    public class ParalyzerEmitter : GameObj2D
    {

        public ParalyzerEmitter(CalnoNorGame game, string spr_tex)
            : base(game,spr_tex)
        {

        }

    }
}
