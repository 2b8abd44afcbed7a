/*
 * A shield power-up effect that only supplies its texture to messageVis.
 */
using BelvoMex;

namespace HostileHustle.Visualizations
{
    public class Vis_shield:messageVis
    {
        public Vis_shield(CalnoNorGame game)
            :base(game)
        {
            bg = game.LoadTex("vis\\vis_pu_shield");
        }
    }
}
