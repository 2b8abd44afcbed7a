/*
 * Plays a timed logo intro and then leaves the scene. All progress is driven from Draw, where each
 * panel's Draw(true) result gates the next step. The skull animation plays once the line panel
 * reports true, the three word panels follow, then a two-second pause, then the red line panel.
 * Once that panel reports true, only its DrawOut runs until it also reports true. Update only
 * checks the resulting flags and calls Exit, either at the end or early when addFirstPlayer
 * returns true.
 */
using BelvoMex.XD_Drawable2D;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace BelvoMex
{
    public class LogoScreen : Scene2D
    {
        FadingPanel glassonly;
        FadingPanel lineonly;
        XD_Game2D.GameObj2D skull;
        XD_Game2D.GameElement2D skullel;
        FadingPanel lethal;
        FadingPanel martini;
        FadingPanel games;
        Texture2D doneskull;
        FadingPanel redline;
        /// <summary>
        /// A negative value means the pause has not started yet; see the first branch in Draw.
        /// </summary>
        float pauseTimer;
        bool fullyloaded;
        bool fullygone;

        public LogoScreen(CalnoNorGame game) : base(game, true, Drawable2D.sizeLogical) 
        {
            glassonly = new FadingPanel(calnoNor, game.LoadTex("LogoScreen\\LOGO_spr_glassonly"), 515, 210, 250, 300, 0, 0.05f, new Vector2(-550, 0));
            lineonly = new FadingPanel(calnoNor, game.LoadTex("LogoScreen\\LOGO_spr_lineonly"), 515, 508, 250, 4, 0, 0.05f, new Vector2(550, 0));
            lethal = new FadingPanel(calnoNor, game.LoadTex("LogoScreen\\LOGO_spr_lethal"), 515, 370, 115, 35, 0, 0.03f, new Vector2(-10, -10));
            martini = new FadingPanel(calnoNor, game.LoadTex("LogoScreen\\LOGO_spr_martini"), 515, 410, 120, 40, 0, 0.03f, new Vector2(10, 0));
            games = new FadingPanel(calnoNor, game.LoadTex("LogoScreen\\LOGO_spr_games"), 515, 450, 120, 40, 0, 0.03f, new Vector2(0, 10));
            skull = new XD_Game2D.GameObj2D(calnoNor, "LogoScreen\\LOGO_ani_skull", 13, 1, 1, 1);
            skullel = new XD_Game2D.GameElement2D(calnoNor, skull, new Vector2(645, 210));
            doneskull = game.LoadTex("LogoScreen\\LOGO_spr_doneskull");

            redline = new FadingPanel(calnoNor, game.LoadTex("LogoScreen\\LOGO_spr_redline"), 515, 190, 250, 300, 0, 0.015f, new Vector2(0, -995));
            // Starts at -1 so the first frame after all earlier steps finish can tell the pause
            // has not begun.
            pauseTimer = -1f;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            // Leaves the scene as soon as this returns true, skipping whatever part of the
            // sequence remains.
            if (calnoNor.addFirstPlayer())
            {
                Exit();
            }

            if (fullygone == true)
            {
                Exit();
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            if (fullyloaded == false)
            {
                glassonly.Draw(true);
                if (lineonly.Draw(true) == true)
                {
                    skullel.Update();
                    skullel.Draw();

                    // The && chain short-circuits, so lethal is drawn only after the skull
                    // animation finishes, martini only once lethal returns true, and games only
                    // once martini does.
                    if (skullel.animationDone == true && lethal.Draw(true) == true && martini.Draw(true) == true && games.Draw(true) == true)
                    {
                        // The first qualifying frame only moves the timer from -1 to 0, and later
                        // frames add elapsed seconds. At 60 frames per second the red line
                        // therefore starts about 121 frames after that.
                        if (pauseTimer < 0) { pauseTimer = 0; } else { pauseTimer += (float)(gameTime.ElapsedGameTime.TotalSeconds); }
                        if (pauseTimer > 2) { fullyloaded = redline.Draw(true); }
                    }
                }
            }
            else
            {
                // After loading, the other panels are no longer drawn; the next Update sees
                // fullygone and exits.
                fullygone = redline.DrawOut(false);
            }
            base.Draw(gameTime);
        }
    }
}
