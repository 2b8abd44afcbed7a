/*
 * Menu entry drawn as a GameElement2D that carries the string passed in as retval, and can hold
 * one MenuSlider and one MenuCheckBox attached after construction; calling AddSlider or
 * AddCheckBox again replaces the earlier one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Game2D;

namespace BelvoMex.Menu
{
    public class MenuElement : GameElement2D
    {
        public string retval;
        public MenuSlider menuSlider;
        public MenuCheckBox menuCheckBox;

        public MenuElement(CalnoNorGame game, GameObj2D gameObj2D, Vector2 pos, string retval)
            : base(game, gameObj2D, pos)
        {
            this.retval = retval;
        }

        public void AddCheckBox(MenuCheckBox menuCheckBox)
        {
            this.menuCheckBox = menuCheckBox;
        }

        public void AddSlider(MenuSlider menuSlider)
        {
            this.menuSlider = menuSlider;
        }
    }
}
