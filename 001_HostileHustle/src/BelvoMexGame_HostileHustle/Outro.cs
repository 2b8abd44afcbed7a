/*
 * Plays the closing cutscene as a tree of panels driven by a schedule fixed in the constructor.
 * The constructor loads image and text panels and nests them under a centred frame inside one root
 * panel. It then queues every fade, resize, show and hide at set times and starts the outro song.
 * Each Update keeps player 0 inactive, checks for an exit press once the root panel's frame count
 * passes 30, and advances the root panel. Draw renders that same root, so both work only through
 * introScreenPanel.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using BelvoMex;
using BelvoMex.Panels;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace HostileHustle
{
    public class Outro : Scene2D
    {
        /// <summary>
        /// Root of the panel tree; Update and Draw touch only this panel, and its frame count gates
        /// the exit press.
        /// </summary>
        Panel introScreenPanel;
        /// <summary>
        /// Parent of every picture and caption panel.
        /// </summary>
        Panel frame;
        Panel boss;
        Panel explosion;
        Panel spaceCloseup;
        Panel windowView;
        Panel computerOnly;
        Panel enemyShip;
        Panel static1;
        Panel static2;
        Panel static3;
        Panel warning;
        Panel inTheEndText;
        Panel andDestroyedText;
        Panel withMyJobText;
        Panel nowThatTheText;
        Panel nowThatTheText1;
        Panel withAllTheText;
        Panel toSkip;
        Panel toContinue;

        public Outro(CalnoNorGame game)
            : base(game, false, XD_Drawable2D.Drawable2D.sizeLogical)
        {
            // Root panel with no texture, sized 1280 by 854; frame, toSkip and toContinue are
            // added under it.
            introScreenPanel = new Panel((Texture2D)null, 0, 0, 1280, 854, 1, Color.White, 0);
            boss = new Panel("OutroPanels\\boss", 0, 0, 0);
            explosion = new Panel("OutroPanels\\explosion", 0, 0, 0);
            spaceCloseup = new Panel("OutroPanels\\spaceCloseup", -300, -200, 1200, 800, 0, Color.White, 0);
            windowView = new Panel("OutroPanels\\windowView", 0, 0, 600, 400, 0, Color.White, 0);
            computerOnly = new Panel("OutroPanels\\computerOnly", 300, 125, 200, 150, 1, Color.White, 0);
            enemyShip = new Panel("OutroPanels\\enemyShip", 300, 125, 200, 150, 0, Color.White, 0);
            static1 = new Panel("OutroPanels\\static1", 300, 125, 200, 150, 1, Color.White, 0);
            static2 = new Panel("OutroPanels\\static2", 300, 125, 200, 150, 1, Color.White, 0);
            static3 = new Panel("OutroPanels\\static3", 300, 125, 200, 150, 1, Color.White, 0);
            warning = new Panel("OutroPanels\\warning", 300, 125, 200, 150, 1, Color.White, 0);
            // Captions are centred on x 640, mostly at y 635; the second line of the two-line
            // caption uses y 660 so it sits below the first.
            inTheEndText = new Panel(CalnoNorGame.gameFont[0], "In the end, I found the creature that was spawning the aliens...", 640, 635, 0, Color.White, TextJustify.Center);
            andDestroyedText = new Panel(CalnoNorGame.gameFont[0], "...and destroyed every last piece of it.", 640, 635, 0, Color.White, TextJustify.Center);
            withMyJobText = new Panel(CalnoNorGame.gameFont[0], "With my job done, The Corporation sent a ship to pick me up and take me home.", 640, 635, 0, Color.White, TextJustify.Center);
            nowThatTheText = new Panel(CalnoNorGame.gameFont[0], "Now that the aliens are no longer a problem,", 640, 635, 0, Color.White, TextJustify.Center);
            nowThatTheText1 = new Panel(CalnoNorGame.gameFont[0], "The Corporation can gather the rest of the gems whenever they like.", 640, 660, 0, Color.White, TextJustify.Center);
            withAllTheText = new Panel(CalnoNorGame.gameFont[0], "With all of the money I got from this job, I think it`s time I took a nice, long vacation...", 640, 635, 0, Color.White, TextJustify.Center);
            // Both prompts share one spot, 200 right of and 260 below the logical centre; the
            // schedule swaps them at one moment near the end.
            toSkip = new Panel("atoskip", XD_Drawable2D.Drawable2D.sizeLogical.X / 2 + 200, XD_Drawable2D.Drawable2D.sizeLogical.Y / 2 + 260, 0);
            toContinue = new Panel("atocontinue", XD_Drawable2D.Drawable2D.sizeLogical.X / 2 + 200, XD_Drawable2D.Drawable2D.sizeLogical.Y / 2 + 260, 0);

            // Centres the 600 by 400 frame in the logical screen; for a logical width of 1280, its
            // x is (1280 - 600) / 2 = 340.
            frame = new Panel("IntroPanels\\introFrame", (XD_Drawable2D.Drawable2D.sizeLogical.X - 600) / 2, (XD_Drawable2D.Drawable2D.sizeLogical.Y - 400) / 2,
                600, 400, 1, Color.White, 0);

            // The root holds the frame and the two prompts; all pictures and captions go under
            // frame instead.
            introScreenPanel.addPanel(frame);
            introScreenPanel.addPanel(toSkip);
            introScreenPanel.addPanel(toContinue);

            frame.addPanel(boss);
            frame.addPanel(explosion);
            frame.addPanel(spaceCloseup);
            frame.addPanel(windowView);
            frame.addPanel(computerOnly);
            frame.addPanel(enemyShip);
            frame.addPanel(static1);
            frame.addPanel(static2);
            frame.addPanel(static3);
            frame.addPanel(warning);
            frame.addPanel(inTheEndText);
            frame.addPanel(andDestroyedText);
            frame.addPanel(withMyJobText);
            frame.addPanel(nowThatTheText);
            frame.addPanel(nowThatTheText1);
            frame.addPanel(withAllTheText);

            // Captions follow one another: each fades in when the previous one fades out, at 1, 4,
            // 8, 14 and 21, and the two nowThat lines share 14 to 21.
            inTheEndText.FadeAt(1, 1, 0.25f);
            inTheEndText.FadeAt(4, 0, 0.25f);

            // The boss picture fades in from 0 and out from 2, while resizing over 4 to 750 by
            // 450; the explosion repeats this pattern starting at 4, placed 150 to the left.
            boss.FadeAt(0, 1, 2);
            boss.FadeAt(2, 0, 2);
            boss.ResizeAt(0, 0, 0, 750, 450, 4f);

            andDestroyedText.FadeAt(4, 1, 0.25f);
            andDestroyedText.FadeAt(8, 0, 0.25f);
                      
            explosion.FadeAt(4, 1, 2);
            explosion.FadeAt(6, 0, 2);
            explosion.ResizeAt(4, -150, 0, 750, 450, 4f);

            withMyJobText.FadeAt(8, 1, 0.25f);
            withMyJobText.FadeAt(14, 0, 0.25f);
            
            spaceCloseup.FadeAt(8, 1, 2);
            spaceCloseup.ResizeAt(11, 0, 0, 600, 400, 5.5f);
            spaceCloseup.FadeAt(17.5f, 0, 1);
            windowView.FadeAt(17.5f, 1, 0.5f);

            // computerOnly appears at 18, just after windowView starts fading in at 17.5.
            computerOnly.ShowAt(18);
            
            nowThatTheText.FadeAt(14, 1, 0.25f);
            nowThatTheText.FadeAt(21, 0, 0.25f);
            nowThatTheText1.FadeAt(14, 1, 0.25f);
            nowThatTheText1.FadeAt(21, 0, 0.25f);

            // timeReference 22 anchors the closing part, and later times are offsets from it; e.g.
            // timeReference + 7 = 29 is when withAllTheText starts a fade out of length 7.
            float loopTimeStep = 0.1f;
            float timeReference = 22;
            withAllTheText.FadeAt(21, 1, 0.25f);
            withAllTheText.FadeAt(timeReference + 7, 0, 7);

            // Static flicker: each pass spans three steps of 0.1. It shows static1, static2 and
            // static3 0.1 apart and hides each 0.2 after it appears, so the static3 hide overlaps
            // the next pass's static1 show. x runs 0, 0.3, ... up to about 19.8, giving 67 passes;
            // the first starts at 22 and the last at about 41.8.
            for (float x = 0; x < 20; x += (loopTimeStep * 3))
            {
                static1.ShowAt(x + timeReference);
                static2.ShowAt(x + timeReference + loopTimeStep);
                static3.ShowAt(x + timeReference + loopTimeStep + loopTimeStep);
                static1.HideAt(x + timeReference + loopTimeStep + loopTimeStep);
                static2.HideAt(x + timeReference + loopTimeStep + loopTimeStep + loopTimeStep);
                static3.HideAt(x + timeReference + loopTimeStep + loopTimeStep + loopTimeStep + loopTimeStep);
            }

            // The window view fades out at 24 and the enemy ship fades in at 25.
            windowView.FadeAt(timeReference + 2, 0, 1);
            enemyShip.FadeAt(timeReference + 3, 1, 1);

            float timeStep = 0.5f;
            // Warning blink: x takes 5 to 19 in steps of 1, so the warning shows at 27, 28, ... 41
            // and hides 0.5 after each, 15 blinks in all.
            for (float x = 5; x < 20; x += (timeStep * 2))
            {
                warning.ShowAt(x + timeReference);
                warning.HideAt(x + timeReference + timeStep);
            }

            // From 25 the six overlay panels grow over 17 to 600 by 450 at 0,0, and from 32 they
            // also fade out over 7.
            static1.ResizeAt(timeReference + 3, 0, 0, 600, 450, 17);
            static2.ResizeAt(timeReference + 3, 0, 0, 600, 450, 17);
            static3.ResizeAt(timeReference + 3, 0, 0, 600, 450, 17);
            computerOnly.ResizeAt(timeReference + 3, 0, 0, 600, 450, 17);
            enemyShip.ResizeAt(timeReference + 3, 0, 0, 600, 450, 17);
            warning.ResizeAt(timeReference + 3, 0, 0, 600, 450, 17);
            static1.FadeAt(timeReference + 10, 0, 7);
            static2.FadeAt(timeReference + 10, 0, 7);
            static3.FadeAt(timeReference + 10, 0, 7);
            computerOnly.FadeAt(timeReference + 10, 0, 7);
            enemyShip.FadeAt(timeReference + 10, 0, 7);
            warning.FadeAt(timeReference + 10, 0, 7);

            // The frame fades at 38; at 39 toSkip fades out while toContinue fades in, though the
            // exit press works the same with either prompt.
            frame.FadeAt(timeReference + 16, 0, 1f);
         
            toSkip.FadeAt(0.5f, 1, 0.5f);
            toSkip.FadeAt(timeReference + 17, 0, 0.5f);
            toContinue.FadeAt(timeReference + 17, 1, 0.5f);

            AudioHandler.SetAndStartBackSong("outro");
        }

        public override void Update(GameTime gameTime)
        {
            // Set on every update so player 0 stays inactive for the whole outro.
            CalnoNorGame.player[0].active = false;

            // addFirstPlayer is called on every update, before the frame check, since && evaluates
            // left to right; an exit happens only when it returns true while
            // introScreenPanel.frame is above 30.
            if (calnoNor.addFirstPlayer() && introScreenPanel.frame > 30)
            {
                // Exit does not return from Update, so the panel and base updates below still run
                // on this call.
                this.Exit();
            }

            // Advances the whole panel tree, which is what moves the queued fades, resizes and
            // visibility changes forward.
            introScreenPanel.Update();

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Draws the whole panel tree through its root before the base scene draw.
            introScreenPanel.Draw();

            base.Draw(gameTime);
        }
    }
}
