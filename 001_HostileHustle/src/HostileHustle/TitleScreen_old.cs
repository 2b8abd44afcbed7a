/*
 * Title scene. It starts the background song, builds four fading panels and shows a "press A"
 * prompt once the first logo panel reports done. The constructor removes all players, and Update
 * polls addFirstPlayer every frame. As soon as a player is added, Update resets the storage
 * handler's device and flags and exits the scene.
 */
using BelvoMex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex.XD_Game2D;

namespace HostileHustle
{
    public class TitleScreen_old : Scene2D
    {
        FadingPanel bgbakl;
        FadingPanel bgbakr;
        FadingPanel bglogo;
        FadingPanel bglogo2;
        Texture2D pressA;
        public TitleScreen_old(CalnoNorGame game)
            :base(game, true, Vector2.Zero)
        {
            AudioHandler.SetOrResumeBackSong("latesong");
            // The two background halves are given offsets of -640 and +640 on X, and the two logo
            // panels -300 and +300 on Y. All share the same 0.01 fade step.
            bgbakl = new FadingPanel(calnoNor, game.LoadTex("TitleScreen\\bg_titleBakL"),
               0f, 0f, 1280f, 720, 0f, 0.01f, new Vector2(-1280 / 2, 0));
            bgbakr = new FadingPanel(calnoNor, game.LoadTex("TitleScreen\\bg_titleBakR"),
               0f, 0f, 1280f, 720, 0f, 0.01f, new Vector2(1280 / 2, 0));
            bglogo = new FadingPanel(calnoNor, game.LoadTex("TitleScreen\\bg_titleLogo"),
               0f, 0f, 1280f, 720, 0f, 0.01f, new Vector2(0, -300));
            bglogo2 = new FadingPanel(calnoNor, game.LoadTex("TitleScreen\\bg_titleLogo2"),
               0f, 0f, 1280f, 720, 0f, 0.01f, new Vector2(0, 300));

            pressA = game.LoadTex("Titlescreen\\spr_pressA");

            // Clearing players here lets the next player added through addFirstPlayer become the
            // first player.
            calnoNor.deleteAllPlayers();
        }
        public override sealed void Update(GameTime gameTime)
        {
            if (calnoNor.addFirstPlayer())
            {
                // The device is cleared, the declined flag is reset and storage is re-enabled
                // before Exit, so later code sees storage in that state.
                BelvoMex.XD_Storage.StorageHandler.Device = null;
                BelvoMex.XD_Storage.StorageHandler.storageDeclined = false;
                BelvoMex.XD_Storage.StorageHandler.storageDeviceEnabled = true;
                this.Exit();
            }
            base.Update(gameTime);
        }
        public override sealed void Draw(GameTime gameTime)
        {
            bgbakl.Draw(true);
            bgbakr.Draw(true);
            bglogo.Draw(true);
            bglogo2.Draw(true);
            // The prompt waits only on bglogo; the other panels' progress is not checked.
            if (bglogo.done)
            {
                calnoNor.spriteBatch.Draw(pressA,
                    calnoNor.screenRectangle(new Vector2(450, 600), pressA),
                    Color.White);
            }
            base.Draw(gameTime);
        }
    }
}
