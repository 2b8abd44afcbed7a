/*
 * Title screen built like a small platform level. It has one patrol armada, two platform rows, and
 * portals for play, accomplishments and exit, plus purchase in trial mode. Each portal has popup
 * text. Every update keeps the player at full health and watches the Back button to reset the
 * storage choice, and Draw adds a faint label over the scene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Game2D;
using BelvoMex;
using BelvoMex.XD_Drawable2D;

namespace HostileHustle
{
    public class MainMenu : PlatformerMenu
    {
        public MainMenu(CalnoNorGame game)
            : base(game)
        {
            // A single Armada_Patrollers with values 1 and 500 and id 0, where the levels pass 3
            // as their second value.
            enemyArmada.Add(new Armada_Patrollers(calnoNor, 0, 1, 500, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 0));
            // The platform offsets pair up as in the levels: -5,0, 5,-1, 15,-1 and 25,0.
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, -1, 15, -1, 25, 0 });
            // This row and the sixth run past 30 characters. Each marks two = cells and passes
            // none for both.
            processLevelString("                          =----=---| none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                    =----=---------| none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            commitLevelString();

            // The Purchase portal is added only while Guide reports trial mode; the other three
            // portals are added unconditionally.
            if (Guide.IsTrialMode) { addPortal(27, 12, "Purchase", 11); }
            addPortal(21, 2, "Play!", 5);
            addPortal(24, 7, "Accomplishments", 6);
            addPortal(6, 2, "Exit Game", 9);

            // BackToChange is placed at -2, 3, and the title sprite, with collisions disabled, at
            // -3, 18.
            Obj("MenuScreen\\BackToChange");
            PlatEl(-2, 3);
            Obj("MenuScreen\\MenuTitle");
            obj[objs - 1].collisionType = CollisionType2D.temporarily_disabled;
            PlatEl(-3, 18);
            // Popup pages 0 to 2 are filled. Page 1 is set out of line order, which does no harm
            // because each line is indexed.
            popupString[0][0] = "PLAY HOSTILE HUSTLE!";
            popupString[0][1] = "Welcome aboard.";
            popupString[0][2] = "The Corporation is counting on you";
            popupString[0][3] = "to eliminate this alien menace.";
            popupString[0][4] = "Go forth, destroy some bad guys";
            popupString[0][5] = "and GET BACK THOSE GEMS!";
            popupString[0][6] = "Press " + buttonToPush + " to Start!";
            popupString[1][0] = "ACCOMPLISHMENTS";
            popupString[1][6] = "Press " + buttonToPush + " to View Accomplishments.";
            popupString[1][2] = "The Corporation rewards those";
            popupString[1][3] = "who perform above and beyond the";
            popupString[1][4] = "call of duty.";
            popupString[2][0] = "EXIT GAME";
            popupString[2][2] = "The Corporation requests that you";
            popupString[2][3] = "hang your head in shame as you";
            popupString[2][4] = "make your cowardly journey away.";
            popupString[2][6] = "Press " + buttonToPush + " to Quit.";
        } // end of constructor

        public sealed override void Update(GameTime gameTime)
        {
            // A changed gamer name makes setActiveGamer run before anything else this frame.
            if (CalnoNorGame.player[0].nameHasChanged) { CalnoNorGame.player[0].setActiveGamer(); }
            // Health and its cap are forced to 100 on every update, so whatever a level left is
            // overwritten while this menu runs.
            CalnoNorGame.player[0].health = 100f;
            CalnoNorGame.player[0].healthCap = 100f;
            // Back clears the chosen storage device and marks storage as enabled and not declined.
            // The check runs each frame, so holding Back repeats the reset.
            if (CalnoNorGame.player[0].gpad.GetState().Back == ButtonState.Pressed)
            {
                BelvoMex.XD_Storage.StorageHandler.Device = null;
                BelvoMex.XD_Storage.StorageHandler.storageDeclined = false;
                BelvoMex.XD_Storage.StorageHandler.storageDeviceEnabled = true;
            }
            base.Update(gameTime);
        }

        public sealed override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            // Drawn after base.Draw so the label sits on top, at 100,100 in white at 20 percent
            // opacity.
            drawString(CalnoNorGame.gameFont[0], "v1.12.221 2012-08-08", new Vector2(100f, 100f), Color.White * 0.2f);
        }
    } //end of class MainMenu : PlatformerMenu
} // end of namespace
