/*
 * Shows a vertical menu of ten accomplishment entries over the rustBak texture, with the CheckBox
 * sprite pinned beside each entry the player has earned while saving is enabled. The constructor
 * builds each entry and its check box in the same loop pass, so each box attaches to the entry
 * just added. Draw uses the menu's selectedItem to pick the matching description from two parallel
 * string arrays. Below the description it shows either an ACCOMPLISHED! note or, when saving is
 * disabled, the reason in red at the same spot.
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
using BelvoMex.Menu;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Game2D;

namespace HostileHustle
{
    // A menu that explains what the player must do to 
    // ensure most accomplishments in the game
    public class AccomplishmentMenu : Menu
    {
        private Texture2D rustBak;
        string[] text1;
        string[] text2;

        public AccomplishmentMenu(CalnoNorGame game, bool[] accomplishment)
            : base(game, false, Drawable2D.sizeLogical)
        {
            rustBak = game.LoadTex("rustBak");

            GameObj2D cb = new GameObj2D(game, "OptionsMenu\\CheckBox");

            // text1 and text2 hold the first and second line of each description. They stay
            // index-parallel with the loop bound of 10 below and with selectedItem in Draw, so a
            // new accomplishment needs a string in both arrays and a matching loop bound.
            text1 = new string[] {   "Defeat the boss on the",
                                              "Get every space gem on",
                                              "Get every space gem on",
                                              "Defeat the boss on",
                                              "Get two active drones",
                                              "Destroy an armada with at",
                                              "Destroy an armada with at",
                                              "Damage or destroy at least",
                                              "Clear all armadas in a level",
                                              "Clear all armadas in ALL levels" };
            text2 = new string[] {   "'Insane' difficulty level",
                                              "a single level",
                                              "EVERY level",
                                              "any difficulty level",
                                              "at a time",
                                              "least 100% efficiency",
                                              "least 300% efficiency",
                                              "10 enemies in one hit",
                                              "without losing any health",
                                              "without losing any health" };

            Obj("Accomplishments\\accScreen");
            El(565, 196);

            for (int n = 0; n < 10; n++)
            {
                Obj("Accomplishments\\acc" + n, 1, 1, 1, 1);
                MenuEl(game, "cancelled");

                if (!CalnoNorGame.player[0].saveGameDisabled &&
                    CalnoNorGame.player[0].accomplishments[n])
                {
                    El(cb, 0, 0);
                    // el[els - 1] is the box El just appended and el[els - 2] is the entry MenuEl
                    // added before it, so the box follows that entry at an offset of (356, 43).
                    // The same cb object is passed on every loop pass.
                    el[els - 1].setMasterTo(el[els - 2], new Vector2(356, 43));
                }
            }


            // scroll type is VERTICAL
            menuScrollType = MenuScrollType.VERT;

            // set the starting menu position:
            origin = new Vector2(165, 360);

            menuOriginX = MenuOriginX.LEFT;

            // -- set menu interaction sounds
            snd_menuClick = AudioHandler.SetGameSound("menu");
        }

        public override void Draw(GameTime gameTime)
        {
            // Drawing the background before base.Draw keeps the menu elements and the later text
            // on top of it.
            calnoNor.spriteBatch.Draw(rustBak, Drawable2D.fullScreenRectangle, Color.White);
            

            base.Draw(gameTime);

            centerString(CalnoNorGame.gameFont[0], "Hostile Hustle", new Vector2(867, 245), Color.LightGreen);
            centerString(CalnoNorGame.gameFont[0], "Accomplishments", new Vector2(867, 275), Color.LightGreen);

            if (CalnoNorGame.player[0].saveGameDisabled)
            {
                string disabledReason = "DISABLED ";

                if (CalnoNorGame.player[0].saveGameDisabled)
                {
                    // The result reads "DISABLED - " plus the stored reason, with "- No Storage
                    // Device" appended when StorageHandler.Device is null.
                    disabledReason = disabledReason + "- " + CalnoNorGame.player[0].saveGameDisabledReason;
                }

                if (BelvoMex.XD_Storage.StorageHandler.Device == null)
                {
                    disabledReason += "- No Storage Device";
                }

                // This text and the ACCOMPLISHED! note share y = 425 but never show together,
                // since the note requires saving to be enabled.
                centerString(CalnoNorGame.gameFont[0], disabledReason, new Vector2(867, 425), Color.Red);
            }

            // selectedItem is used directly as the array index, so it has to stay within 0 to 9.
            centerString(CalnoNorGame.gameFont[0], text1[selectedItem], new Vector2(867, 335), Color.LightGreen);
            centerString(CalnoNorGame.gameFont[0], text2[selectedItem], new Vector2(867, 365), Color.LightGreen);

            if (!CalnoNorGame.player[0].saveGameDisabled &&
                CalnoNorGame.player[0].accomplishments[selectedItem])
            {

                centerString(CalnoNorGame.gameFont[0], "ACCOMPLISHED!", new Vector2(867, 425), Color.LightGreen);
            }
        }
    }
}
