using System.Linq;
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
using BelvoMex.Menu;
using BelvoMex.XD_Drawable2D;


namespace HostileHustle
{
    // Define a PauseMenu
    public class PauseMenu : Menu
    {
        private bool save_option;

        public PauseMenu(CalnoNorGame game, bool continue_option, bool restart_option, bool options_option, bool save_option)
            : base(game, false, Drawable2D.sizeLogical)
        {
            // Store bools
            this.save_option = save_option;


            // Define what kind of animation to play when leaving
            // the menu
            addMenuAnimation(MenuAnimationSet.RIGHT, new Vector2(0, 1), new Vector2(0, 5), 1, 3);

            // Define what kind of animation to play when coming
            // back from an Options menu
            addMenuAnimation(MenuAnimationSet.RETURNING_FROM_DIFFERENT_MENU, new Vector2(0, 0), new Vector2(0, 0), 1, 1);

            // Define what kind of animation to play when returning from
            // a subscreen menu
            addMenuAnimation(MenuAnimationSet.RETURNING_FROM_SUBSCREEN, new Vector2(0, 6), new Vector2(0, 8), 1, 3);

            // Define what kind of animation to play when entering a
            // subscreen menu
            addMenuAnimation(MenuAnimationSet.ENTERING_SUBSCREEN, new Vector2(0, 9), new Vector2(0, 14), 1, 2);


            minMenuSpacing = -40;


            if (continue_option)
            {
                Obj("PauseScreen\\ContinueGameButton", 1, 15, 1, 1);
                MenuEl(game, "continue");
            }

            if (restart_option)
            {
                Obj("PauseScreen\\RestartLevelButton", 1, 15, 1, 1);
                MenuEl(game, "restart");
            }

            if (options_option)
            {
                Obj("PauseScreen\\OptionsButton", 1, 15, 1, 1);
                MenuEl(game, "options");
            }

            Obj("PauseScreen\\EndPostButton", 1, 15, 1, 1);
            MenuEl(game, "quitgame");



            // -- set menu interaction sounds
            snd_menuClick = AudioHandler.SetGameSound("menu");
            snd_menuSelect = AudioHandler.SetGameSound("menuselect");
            snd_menuToggle = AudioHandler.SetGameSound("menutoggle");
        }

        public override void FinalizeMenu()
        {
            base.FinalizeMenu();

            int n = 1;
            // set the animation positions of each element appropriately
            for (int i = 0; i < menuElement.Count; i++)
            {
                // move off screen and setup animations
                menuElement[i].pos.X -= 580 * n;

                menuElement[i].addMove(60 * n, 0);
                menuElement[i].addMoveTo(20 * n, 0);
                menuElement[i].addMove(-10 * n, 0);
                menuElement[i].addMoveTo(0, 0);

                menuElement[i].moveonce = true;

                n = n * -1;
            }

        }

        public override void Draw(GameTime gameTime)
        {
            //
            // Use standard GameMenu drawing...
            //
            base.Draw(gameTime);
        }
    }
}
