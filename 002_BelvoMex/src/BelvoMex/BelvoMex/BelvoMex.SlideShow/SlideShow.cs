/*
 * Cycles a list of textures as a timed slideshow: each slide fades in, holds at full alpha, fades
 * out, then the next slide replaces it. Update runs a small state machine over DipslayStage.
 * displayNextSlide advances the index, wrapping to the first slide, and calls reset to draw new
 * random fade and hold lengths from the min/max ranges using calnoNor.rn. At least one slide must
 * be present by the first Update and Draw, since the first Update goes straight to slide 0. Draw
 * uses the index, rectangle and alpha that Update leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex.SlideShow
{
    /// <summary>
    /// SlideShow.cs - Create a slideshow of your own design.
    /// 
    /// Easily add new slides, customize positioning and
    /// timing, and playback. Written in a strict hierarchy in order of control.
    /// </summary>
    public class SlideShow : Scene2D
    {
        /// <summary>
        /// starting is used only before the first slide is picked; after that the cycle is
        /// fadingIn, displaying, fadingOut, then fadingIn again for the next slide.
        /// </summary>
        enum DipslayStage { starting, fadingIn, displaying, fadingOut }
        
        private float alpha;
        public bool repeat;
        public int slidenum;
        public int fadeInFramesMin;
        public int fadeInFramesMax;
        public int fadeOutFramesMin;
        public int fadeOutFramesMax;
        public int displayFramesMin;
        public int displayFramesMax;
        private int displayFrames;
        private int displayFrame;
        /// <summary>
        /// Per-frame alpha steps for fading in and out, which reset sets to 1/(n+1) for a random n.
        /// For example, n of 29 gives a step of 1/30, so alpha reaches 1.0 after about 30 Update
        /// calls.
        /// </summary>
        private float slideFadeInAlpha;
        private float slideFadeOutAlpha;
        private DipslayStage displaystage;
        public List<Texture2D> slide;
        public SlideShowPosition slideShowPosition;
        private int slidex;
        private int slidey;
        private int slidew;
        private int slideh;
        
        public SlideShow(CalnoNorGame game, int fadeInFramesMin, int fadeInFramesMax, int displayFramesMin, int displayFramesMax, int fadeOutFramesMin, int fadeOutFramesMax, bool repeat)
            : base(game, true, Drawable2D.sizeLogical)
        {            
            this.fadeInFramesMin = fadeInFramesMin;
            this.fadeInFramesMax = fadeInFramesMax;
            this.fadeOutFramesMin = fadeOutFramesMin;
            this.fadeOutFramesMax = fadeOutFramesMax;
            this.displayFramesMin = displayFramesMin;
            this.displayFramesMax = displayFramesMax;
            this.repeat = repeat;

            // Starts one before the first slide so that the first displayNextSlide lands on index
            // 0.
            this.slidenum = -1;
            this.slide = new List<Texture2D>();

            this.slideShowPosition = SlideShowPosition.random;

            this.reset();
            // This replaces the fadingIn stage that reset just set, so the first Update picks and
            // positions slide 0 before any fading happens.
            displaystage = DipslayStage.starting;
        }

        public void reset()
        {
            this.displayFrame = 0;
            this.displayFrames = calnoNor.rn.Next(this.displayFramesMin, this.displayFramesMax);
            this.alpha = 0.0f;
            this.slideFadeInAlpha = 1.0f / (calnoNor.rn.Next(this.fadeInFramesMin, this.fadeInFramesMax) + 1);
            this.slideFadeOutAlpha = 1.0f / (calnoNor.rn.Next(this.fadeOutFramesMin, this.fadeOutFramesMax) + 1);
            this.displaystage = DipslayStage.fadingIn;
        }

        public void addSlide(Texture2D tex)
        {
            this.slide.Add(tex);
        }

        public void addSlide(string texName)
        {
            this.addSlide(calnoNor.LoadTex(texName));
        }

        public void addSlides(Texture2D[] texArray)
        {
            foreach (Texture2D tex in texArray)
            {
                this.addSlide(tex);
            }
        }

        public void addSlides(string[] texNameArray)
        {
            foreach (string texName in texNameArray)
            {
                this.addSlide(texName);
            }
        }

        /// <summary>
        /// Loads texName followed by 0, 1, 2 and so on until LoadTex throws. The empty catch ends
        /// the loop, so loading stops at the first missing number and keeps every texture loaded
        /// before it.
        /// </summary>
        public void addSlides(string texName)
        {
            try
            {
                for (int i = 0; ; i++)
                {
                    this.addSlide(texName + i);
                }
            }
            catch { }
        }

        /// <summary>
        /// Each pass picks a random index among the first i entries, appends that texture to the
        /// end and removes it from its old place. The tail fills with picked slides in random
        /// order, and the list keeps its length.
        /// </summary>
        public void shuffleSlides()
        {
            int tmp;
            for (int i = this.slide.Count; i > 0; i--)
            {
                tmp = calnoNor.rn.Next(i);
                this.slide.Add(this.slide[tmp]);
                this.slide.RemoveAt(tmp);
            }
        }

        private void displayNextSlide()
        {
            this.reset();
            this.slidenum++;
            // Wrapping to 0 here makes the show loop through the list.
            if (this.slidenum >= this.slide.Count)
            {
                this.slidenum = 0;
            }
            switch (this.slideShowPosition)
            {
                case SlideShowPosition.centered:
                    this.slidew = this.slide[this.slidenum].Width;
                    this.slideh = this.slide[this.slidenum].Height;
                    // Centers the slide at its own size on a 1280x720 area. The shift halves the
                    // size, so a 400x300 slide lands at 440,210.
                    this.slidex = 640 - (this.slidew >> 1);
                    this.slidey = 360 - (this.slideh >> 1);
                    break;
                case SlideShowPosition.fullScreen:
                    this.slidex = 0;
                    this.slidey = 0;
                    this.slidew = 1280;
                    this.slideh = 720;
                    break;
                case SlideShowPosition.random:
                    this.slidew = this.slide[this.slidenum].Width;
                    this.slideh = this.slide[this.slidenum].Height;
                    // Next excludes its bound, so x falls in 0..1280-w-1 and a slide that fits
                    // stays fully inside the area. A slide exactly 1280 wide gets Next(0), which
                    // returns 0.
                    this.slidex = calnoNor.rn.Next(1280 - this.slidew);
                    this.slidey = calnoNor.rn.Next(720 - this.slideh);
                    break;
            }
        }

        public override void Update(GameTime gameTime)
        {
            switch (displaystage)
            {
                case DipslayStage.fadingIn:
                    this.alpha += this.slideFadeInAlpha;
                    if (this.alpha >= 1.0f)
                    {
                        this.alpha = 1.0f;
                        displaystage = DipslayStage.displaying;
                    }
                    break;
                case DipslayStage.displaying:
                    this.displayFrame++;
                    // The strict comparison holds the slide at full alpha for displayFrames+1
                    // Update calls.
                    if (this.displayFrame > this.displayFrames)
                    {
                        displaystage = DipslayStage.fadingOut; ;
                    }
                    break;
                case DipslayStage.fadingOut:
                    this.alpha -= this.slideFadeOutAlpha;
                    if (this.alpha <= 0.0f)
                    {
                        this.alpha = 0.0f;
                        this.displayNextSlide();
                    }
                    break;
                case DipslayStage.starting:
                    this.displayNextSlide();
                    break;
            }
            base.Update(gameTime);
        }


        public override void Draw(GameTime gameTime)
        {
            // Multiplying Color.White by alpha scales every channel, which fades the texture
            // without tinting it.
            calnoNor.spriteBatch.Draw(this.slide[this.slidenum], calnoNor.screenRectangle(this.slidex, this.slidey, this.slidew, this.slideh), Color.White * this.alpha);
            base.Draw(gameTime);
        }
    }
}
