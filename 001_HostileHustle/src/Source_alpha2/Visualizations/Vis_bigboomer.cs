/*
 * A message visualization that differs from messageVis only in its background, loaded in the
 * constructor from vis\\vis_pu_bigboomer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using HostileHustle.Visualizations;

namespace HostileHustle.Visualizations
{
    public class Vis_bigboomer : messageVis
    {
        public Vis_bigboomer(CalnoNorGame game)
            : base(game)
        {
            bg = game.LoadTex("vis\\vis_pu_bigboomer");
        }
    }
}
