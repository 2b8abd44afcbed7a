/*
 * Full-screen visual that fades in its rust background while enlarging it around a fixed centre,
 * and sets alldone once the fade is finished.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex;

namespace HostileHustle.Visualizations
{
    public class Vis_Skull : Vis
    {
        protected Texture2D bg;
        protected float counter, counterdown;
        private Vector2 pos, size;

        public Vis_Skull(CalnoNorGame game) : base(game)
        {
            counter = 1f;
            counterdown = 0.003f;
            pos = new Vector2(640f, 360f);
            size = new Vector2(640f, 360f);
            alldone = false;
            bg = game.LoadTex("rustBak");
        }

        public override void Update(PlatformerLevel_VELLARIX pl, GameTime gameTime)
        {
            // At 0.003 per update, counter falls from 1 to 0 in about 334 updates, at which point
            // alldone is set.
            counter -= counterdown;
            
            size *= 1.015f;

            if (counter <= 0f)
                alldone = true;

            base.Update(gameTime);
        }

        public override void Draw(PlatformerLevel_VELLARIX pl, GameTime gameTime)
        {
            
            // The rectangle starts at pos - size and spans size * 2, so it stays centred on (640,
            // 360) while it grows; its opacity is 1 - counter.
            calnoNor.spriteBatch.Draw(bg, calnoNor.screenRectangle( pos - size, size * 2f), Color.White * (1f - counter));

            base.Draw(gameTime);
        }

    }
}
