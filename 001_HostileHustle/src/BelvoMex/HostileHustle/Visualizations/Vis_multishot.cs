/*
 * A messageVis whose constructor only loads its bg texture, vis\vis_pu_multishot, from content;
 * all other behaviour comes from messageVis.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using BelvoMex;
using BelvoMex.XD_Drawable2D;

namespace HostileHustle.Visualizations
{
    public class Vis_multishot : messageVis
    {
        public Vis_multishot(CalnoNorGame game)
            : base(game)
        {
            this.bg = game.LoadTex("vis\\vis_pu_multishot");
        }
    }
}
