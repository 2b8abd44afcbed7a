/*
 * A message visual that differs from messageVis only by loading its own background texture,
 * vis\vis_new_platform.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex;

namespace HostileHustle.Visualizations
{
    public class Vis_new_platform : messageVis
    {
        
        public Vis_new_platform(CalnoNorGame game)
            : base(game)
        {

            bg = game.LoadTex("vis\\vis_new_platform");

        }

    }
}
