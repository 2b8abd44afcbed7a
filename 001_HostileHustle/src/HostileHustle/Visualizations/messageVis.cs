/*
 * Flash effect: bg is drawn centred at (640,360), grows 2% per update and fades from alpha 1 by
 * 0.02 per update. It sets alldone once counter reaches zero, after about 50 updates. Subclasses
 * must assign bg before Draw. counter and size are set only in the constructor.
 */
using BelvoMex;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Game2D;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace HostileHustle.Visualizations
{
    public class messageVis : Vis
    {
        protected Texture2D bg;

        protected float counter;
        protected float counterdown;

        Vector2 pos;
        Vector2 size;

        public messageVis(CalnoNorGame game)
            :base(game)
        {
            counter = 1;
            counterdown = 0.02f;
            pos = new Vector2(640, 360);
            size = new Vector2(640, 360);
            alldone = false;
        }
        public override void Update(PlatformerLevel_VELLARIX pl, GameTime gameTime)
        {
            counter -= counterdown;
            size *= 1.02f;
            if (counter <= 0)
            {
                alldone = true;
            }
            base.Update(gameTime);
        }
        public override void Draw(PlatformerLevel_VELLARIX pl, GameTime gameTime)
        {
            // pos - size with width size * 2 keeps the picture centred. The starting size covers 0
            // to 1280 by 0 to 720, and after 50 updates the half-width is about 1722.
            calnoNor.spriteBatch.Draw(bg, calnoNor.screenRectangle(pos - size, size * 2),
                Color.White * counter);
            base.Draw(gameTime);
        }
    }
}
