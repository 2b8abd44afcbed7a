/*
 * Shows two kinds of timed banners: a tip banner and an accomplishment banner. Each has two
 * centred text lines over a half-transparent background. newTip, newEfficiencyBonusMessage and
 * newAccomplishment set the text, size the background from measured string widths and place the
 * banner at Y 2000. Update then eases each banner toward its target Y and fades it out once it is
 * close. Draw renders a banner only while its visible flag is set, and tips are also skipped when
 * the player has disabled them.
 */
using BelvoMex;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using BelvoMex.XD_Drawable2D;
using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Media;
using BelvoMex.XD_Storage;

namespace HostileHustle
{
    public class LevelDisplay : XDrawableGameComponent
    {
        VELLARIXGame IxDrake;
        Texture2D tipBak;

        int y;
        int yspeed;
        Vector2 tippos;
        Vector2 tip2pos;
        Vector2 tipBakPos;
        Vector2 tipBackSize;
        float tipalpha;
        bool tipvisible;

        Vector2 accpos;
        Vector2 acc2pos;
        Vector2 accBakPos;
        Vector2 accBackSize;
        float accalpha;
        bool accomplishmentvisible;

        /// <summary>
        /// There are 25 messages ordered by efficiency bucket, from worst at index 0 to best at
        /// index 24. They are chosen in newEfficiencyBonusMessage.
        /// </summary>
        string[] effStrings;
        #region Strings
        #region Accomplishment Name Strings
        List<string> accs;
        #endregion Accomplishment Name Strings
        #region Tip Strings
        string acc;
        List<string> tips;
        /// <summary>
        /// tips and tips2 are parallel lists; AddTip appends to both at once, so matching indices
        /// form one tip.
        /// </summary>
        List<string> tips2;
        string tip;
        string tip2;
        #endregion Tip Strings
        #endregion

        public LevelDisplay(CalnoNorGame game)
            : base(game)
        {
            IxDrake = ((VELLARIXGame)game);

            tipBak = game.LoadTex("spr_healthBlock");

            y = 0;
            yspeed = 16;
            tipvisible = false;

            effStrings = new string[25];
            #region Efficiency Bonus Strings
            effStrings[0] = "Sad. I Am Without Words.";
            effStrings[1] = "Are You Shooting With Your Eyes Open?";
            effStrings[2] = "The ALIENS Have Better Aim Than You!";
            effStrings[3] = "Ammo doesn't Grow On Trees, You Know.";
            effStrings[4] = "OMG, Really?!?!?";
            effStrings[5] = "<WILDCARD> - Insert Your Own Self Insult Here.";
            effStrings[6] = "Where Did You Learn How To Aim?";
            effStrings[7] = "The Gun Only Points One Way!";
            effStrings[8] = "You DID get trained, right?";
            effStrings[9] = "You can do better than that!";
            effStrings[10] = "Wastin' a lot of ammo here.";
            effStrings[11] = "Meh.";
            effStrings[12] = "Alright.";
            effStrings[13] = "Not great.";
            effStrings[14] = "Not Bad, but Not Great.";
            effStrings[15] = "Not Bad.";
            effStrings[16] = "Pretty Good.";
            effStrings[17] = "Excellent!";
            effStrings[18] = "Alien Eliminator!";
            effStrings[19] = "Mad Weapons Skillz!";
            effStrings[20] = "Perfect!";
            effStrings[21] = "Better than Perfect!";
            effStrings[22] = "Weapons Master!";
            effStrings[23] = "Ammo Hoarder!";
            effStrings[24] = "Better Than Human!!!";
            #endregion
            #region Accomplishment Name Strings
            accs = new List<string>();
            tips = new List<string>();
            tips2 = new List<string>();
            accs.Add("Crazy Like a Fox");
            accs.Add("Ooooh...Shiny!");
            accs.Add("The Mother Load");
            accs.Add("No Longer Hostile");
            accs.Add("Always Good to Have a Friend... or Two");
            accs.Add("Accurate Is My Middle Name");
            accs.Add("Better than Human");
            accs.Add("BOOM");
            accs.Add("Invincible");
            accs.Add("Perfection");
            #endregion Accomplishment Name Strings
        }

        public override sealed void Update(GameTime gameTime)
        {
            if (tipvisible)
            {
                // Each frame moves the tip 10% of its remaining distance toward Y 340, so it never
                // quite arrives. Starting from 2000, the first step gives 1834. After about 31
                // frames it is below 406, within 66 of the target, and fading starts. At 0.003
                // alpha per frame, it takes about 300 frames to go from 1 to below 0.1, when the
                // banner switches off.
                float yd = tippos.Y - 340;
                tippos.Y -= yd * 0.1f;
                // The second line sits 20 below the first, and the background starts 5 above it.
                tip2pos.Y = tippos.Y + 20;
                tipBakPos.Y = tippos.Y - 5;

                if (tippos.Y < 406)
                {
                    tipalpha -= .003f;
                    if (tipalpha < .1f)
                    {
                        tipvisible = false;
                    }
                }
            }
            if (accomplishmentvisible)
            {
                // Uses the same easing and fade as the tip banner, with target Y 540 and fade
                // starting below 606, also 66 from the target.
                float yd = accpos.Y - 540;
                accpos.Y -= yd * 0.1f;
                acc2pos.Y = accpos.Y + 20;
                accBakPos.Y = accpos.Y - 5;

                if (accpos.Y < 606)
                {
                    accalpha -= .003f;
                    if (accalpha < .1f)
                    {
                        accomplishmentvisible = false;
                    }
                }
            }
            base.Update(gameTime);
        }

        public void AddTip(string tipline, string tip2line)
        {
            tips.Add(tipline);
            tips2.Add(tip2line);
        }
        /// <summary>
        /// Resets Y and alpha, so calling this while a tip is showing restarts the banner with the
        /// new text.
        /// </summary>
        public void newTip(string tip, string tip2)
        {
            tipvisible = true;

            this.tip = tip;
            this.tip2 = tip2;

            float xt = CalnoNorGame.gameFont[0].MeasureString(tip).X;
            float xt2 = CalnoNorGame.gameFont[0].MeasureString(tip2).X;

            tippos.X = 640;
            tip2pos.X = 640;
            tippos.Y = 2000f;
            tipalpha = 1f;
            // The background is as wide as the wider line plus 10. Its height is the first line's
            // height plus 30. It is centred horizontally on the device width.
            tipBackSize.X = (xt > xt2) ? xt : xt2;
            tipBackSize.X += 10;
            tipBackSize.Y = CalnoNorGame.gameFont[0].MeasureString(tip).Y + (15 * 2);

            tipBakPos.X = Drawable2D.sizeDevice.X / 2 - tipBackSize.X / 2;
        }
        public void newEfficiencyBonusMessage(int efficiencyPercent)
        {
            // Integer division by 5 maps 0 to 100 percent directly to indices 0 to 20, so 100%
            // gives 20. Higher values are capped by bucket: 105 to 154% give 20, 155 to 204% give
            // 21 (180% → 36 → 21), and so on, up to 24 from 305%. Input below -4 gives a negative
            // index and throws.
            int tipNum = efficiencyPercent / 5;
            if (tipNum > 60)
            {
                tipNum = 24;
            }
            else if (tipNum > 50)
            {
                tipNum = 23;
            }
            else if (tipNum > 40)
            {
                tipNum = 22;
            }
            else if (tipNum > 30)
            {
                tipNum = 21;
            }
            else if (tipNum > 20)
            {
                tipNum = 20;
            }
            newTip("Efficiency Bonus: " + efficiencyPercent + "%",
                effStrings[tipNum]);
        }
        /// <summary>
        /// accnum must be 0 to 9, one per entry in accs, or the list indexer throws.
        /// </summary>
        public void newAccomplishment(int accnum)
        {
            accomplishmentvisible = true;

            acc = accs[accnum];

            // The header text is measured so the background fits whichever is wider, the header or
            // the name.
            float xa = CalnoNorGame.gameFont[0].MeasureString("Accomplishment Fulfilled:").X;
            float xa2 = CalnoNorGame.gameFont[0].MeasureString(acc).X;

            accpos.X = 640;
            acc2pos.X = 640;
            accpos.Y = 2000;
            accalpha = 1;
            accBackSize.X = (xa > xa2) ? xa : xa2;
            accBackSize.X += 10;
            accBackSize.Y = CalnoNorGame.gameFont[0].MeasureString(acc).Y + (15 * 2);

            accBakPos.X = Drawable2D.sizeDevice.X / 2 - accBackSize.X / 2;
        }

        public override sealed void Draw(GameTime gameTime)
        {
            if (tipvisible)
            {
                // Disabling tips only hides them. tipvisible still animates and expires in Update.
                if (!VELLARIXGame.savablePlayerSettings.tipsDisabled)
                {
                    // The background's Y goes through the logical-to-physical scale and offset,
                    // while X and size are used as given. It is drawn at half the text alpha.
                    calnoNor.spriteBatch.Draw(tipBak,
                        new Rectangle((int)tipBakPos.X,
                                      (int)(tipBakPos.Y * Drawable2D.scalerLogToPhy.Y + Drawable2D.offset.Y),
                                      (int)tipBackSize.X,
                                      (int)tipBackSize.Y),
                        Color.White * (tipalpha * 0.5f));

                    centerString(CalnoNorGame.gameFont[0], tip,
                        tippos, (Color.White * tipalpha));
                    centerString(CalnoNorGame.gameFont[0], tip2,
                        tip2pos, (Color.White * tipalpha));

                }
            }
            if (accomplishmentvisible)
            {
                calnoNor.spriteBatch.Draw(tipBak,
                        new Rectangle((int)accBakPos.X,
                                      (int)(accBakPos.Y * Drawable2D.scalerLogToPhy.Y + Drawable2D.offset.Y),
                                      (int)accBackSize.X,
                                      (int)accBackSize.Y),
                        Color.White * (accalpha * 0.5f));

                centerString(CalnoNorGame.gameFont[0], "Accomplishment fulfilled:",
                    accpos, (Color.White * accalpha));
                centerString(CalnoNorGame.gameFont[0], acc,
                    acc2pos, (Color.White * accalpha));
            }
            base.Draw(gameTime);
        }
    }
}
