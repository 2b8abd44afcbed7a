using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.Panels;
using Microsoft.Xna.Framework.Graphics;

namespace HostileHustle
{
    public class Intro : Scene2D
    {
        Panel introScreenPanel;
        Panel frame;
        Panel toSkip;

        public Intro(CalnoNorGame game)
            : base(game, false, XD_Drawable2D.Drawable2D.sizeLogical)
        {
            introScreenPanel = new Panel((Texture2D)null, 0, 0, 1280, 854, 1, Color.White, 0);
            toSkip = new Panel("atoskip", XD_Drawable2D.Drawable2D.sizeLogical.X / 2 + 200, XD_Drawable2D.Drawable2D.sizeLogical.Y / 2 + 260, 0);
            frame = new Panel("IntroPanels\\introFrame", (XD_Drawable2D.Drawable2D.sizeLogical.X - 600) / 2, (XD_Drawable2D.Drawable2D.sizeLogical.Y - 400) / 2,
                600, 400, 1, Color.White, 0);

            introScreenPanel.addPanel(frame);
            introScreenPanel.addPanel(toSkip);

            toSkip.FadeAt(0.5f, 1, 0.5f);
        }

        public override void Update(GameTime gameTime)
        {
            CalnoNorGame.player[0].active = false;

            if (calnoNor.addFirstPlayer() && introScreenPanel.frame > 30)
            {
                this.Exit();
            }

            introScreenPanel.Update();

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            introScreenPanel.Draw();

            base.Draw(gameTime);
        }
    }
}
