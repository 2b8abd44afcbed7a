/*
 * Builds a pop-up menu of three buttons: restart, saveexit and endpost. Each is a PauseScreen
 * sprite added with Obj and then made into a menu element by MenuEl with that action string. Two
 * animation sets are added before the buttons.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.Menu;
using BelvoMex.XD_Drawable2D;

namespace HostileHustle
{
    public class ContinueMenu : Menu
    {
        public ContinueMenu(CalnoNorGame game)
            : base(game, false, Drawable2D.sizeLogical)
        {
            addMenuAnimation(MenuAnimationSet.PopUpNoirFromBottom, new Vector2(0f, 0f), new Vector2(0f, 3f), 1, 1);
            addMenuAnimation(MenuAnimationSet.MoveNoirToLeft, new Vector2(0f, 4f), new Vector2(0f, 7f), 1, 1);
            Obj("PauseScreen\\RestartLevelButton", 1, 8, 1, 1);
            MenuEl(game, "restart");
            Obj("PauseScreen\\ExitButton", 1, 8, 1, 1);
            MenuEl(game, "saveexit");
            Obj("PauseScreen\\EndPostButton", 1, 8, 1, 1);
            MenuEl(game, "endpost");
        }
    } // end of class ContinueMenu : Menu
} // end of namespace
