/*
 * Draws the in-game display: a vertical health bar with a cap marker, the space-gem count, a
 * weapon box that slides in from the left, the current fire mode, and a screen dim that deepens as
 * health falls. reset picks the weapon icon and label and sends the box back to its start
 * position. Update then slides the box in and drives the gem-text blink. Draw reads player 0's
 * health values and the counts its caller passes in; it is a plain method, not an override, so the
 * owner calls it directly.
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
using BelvoMex.XD_Drawable2D;

namespace HostileHustle
{
    public class WeaponAndHealthDisplay : XDrawableGameComponent
    {
        /// <summary>
        /// Vertical shift for the fire-mode text: 0 when there is no weapon box, and 50 to place it
        /// below the box when one is shown.
        /// </summary>
        private int precisionY;
        public int pos;
        public int startPos, finalPos, speed;
        public Texture2D weaponIcon;
        public Texture2D bigboomerIcon, LaserIcon;
        public Texture2D MultiShot3Icon, MultiShot5Icon;
        public Texture2D laserBar, missileBar;
        private Texture2D healthBar, healthBlock, healthCap, gemMarker, healthOverlay;
        private string leftTriggerText;
        /// <summary>
        /// gemDisplayBlinkCounter stays at -1 until Draw sees all gems collected. From then on,
        /// Update counts frames and flips gemDisplayBlinkVisible every 16 updates, and this class
        /// never sets the counter back to -1.
        /// </summary>
        private int gemDisplayBlinkCounter, gemDisplayBlinkCounterFrames;
        private bool gemDisplayBlinkVisible;
        public string weaponText;
        public float healthCapAtStart;
        public WeaponType weaponType;

        public WeaponAndHealthDisplay(CalnoNorGame game)
            : base(game)
        {
            precisionY = 0;
            
            bigboomerIcon = game.LoadTex("PowerUps\\spr_pu_bigboomer_icon");
            LaserIcon = game.LoadTex("PowerUps\\spr_pu_laser_icon");
            MultiShot3Icon = game.LoadTex("PowerUps\\spr_pu_multishot3_icon");
            MultiShot5Icon = game.LoadTex("PowerUps\\spr_pu_multishot5_icon");

            laserBar = game.LoadTex("PowerUps\\spr_laser_bar");
            missileBar = game.LoadTex("PowerUps\\spr_missile_bar");
            healthOverlay = game.LoadTex("spr_healthOverlay");
            gemMarker = game.LoadTex("WorldElements\\spr_gemMarker");
            healthBar = game.LoadTex("spr_healthBar");
            healthBlock = game.LoadTex("spr_healthBlock");
            healthCap = game.LoadTex("spr_healthCap");


            // set conditional text for the left trigger
            leftTriggerText = calnoNor.useKeyboard ? "Lt Ctrl" : "LT";

            // the gem display text can blink
            gemDisplayBlinkCounter = -1;
            gemDisplayBlinkCounterFrames = 15;
            gemDisplayBlinkVisible = false;

            // for the weapon display box - it will slide in when certain powerups are used
            startPos = -600;
            finalPos = 0;
            pos = startPos;

            // At 20 per update, the box travels from -600 to 0 in 30 updates.
            speed = 20;
        }

        public void reset(WeaponType weaponType, bool multi5shot)
        {
            // Returning pos to startPos makes the box slide in again each time reset is called.
            pos = startPos;
            this.weaponType = weaponType;

            // Any other weapon type, such as None, leaves weaponIcon and weaponText as they were;
            // Draw skips the box for None.
            switch (weaponType)
            {
                case WeaponType.MultiShot:
                    if (multi5shot)
                    {
                        weaponIcon = MultiShot5Icon;
                        weaponText = leftTriggerText + ": Multi(5)";
                    }
                    else
                    {
                        weaponIcon = MultiShot3Icon;
                        weaponText = leftTriggerText + ": Multi(3)";
                    }
                    break;
                case WeaponType.Laser:
                    weaponIcon = LaserIcon;
                    weaponText = leftTriggerText + ": Laser";
                    break;
                case WeaponType.BigBoomer:
                    weaponIcon = bigboomerIcon;
                    weaponText = leftTriggerText + ": BigBoomer";
                    break;
            }
        }


        public override sealed void Update(GameTime gameTime)
        {
            // With -600 and a step of 20, pos lands exactly on 0; a startPos that is not a
            // multiple of speed would stop past 0.
            if (pos < finalPos) pos += speed;
            if (gemDisplayBlinkCounter > -1)
            {
                gemDisplayBlinkCounter++;
                if (gemDisplayBlinkCounter > gemDisplayBlinkCounterFrames)
                {
                    gemDisplayBlinkCounter = 0;
                    gemDisplayBlinkVisible = !gemDisplayBlinkVisible;
                }
            }

            base.Update(gameTime);
        }

        public void Draw(int multiCount, int laserCount, int bigBoomerCount, int gotDiamonds, int totalDiamonds, int precisionDamageToShip)
        {
            // HEALTH BAR
            // draw health background
            calnoNor.spriteBatch.Draw(healthBar, calnoNor.screenRectangle(100f, 199f, 20f, 420f), Color.White * 128f);

            // The block height is 410 - 4.1 × health: 0 at 100 health, 205 at 50 and 410 at 0, so
            // the block grows as health drops.
            int healthDrawSize = (int)(410 - CalnoNorGame.player[0].health * 4.1f);

            // draw health 
            calnoNor.spriteBatch.Draw(healthBlock, calnoNor.screenRectangle(105f, 204f, 10f, healthDrawSize), Color.White * 128f);

            // This value is a Y position, not a height. A healthCap of 100 puts the 10-high marker
            // at 204, the top of the block, and 0 puts it at 614, which is 204 + 410, the block's
            // bottom.
            int healthCapDrawSize = (int)(614 - CalnoNorGame.player[0].healthCap * 4.1f);
            // The cap turns red as soon as healthCap differs at all from healthCapAtStart,
            // compared as exact floats.
            Color capColor = (CalnoNorGame.player[0].healthCap == healthCapAtStart) ? Color.White : Color.Red;

            // draw health cap
            calnoNor.spriteBatch.Draw(healthCap, calnoNor.screenRectangle(100, healthCapDrawSize, 20, 10), capColor);


            // SPACE GEM MARKER
            calnoNor.spriteBatch.Draw(gemMarker, calnoNor.screenRectangle(new Vector2(608, 115), gemMarker), Color.White);

            // Equal counts include 0 of 0, which also shows the blinking message. The first such
            // call starts the blink counter, and the text appears only while
            // gemDisplayBlinkVisible is true.
            if (gotDiamonds == totalDiamonds)
            {
                if (gemDisplayBlinkCounter == -1)
                {
                    gemDisplayBlinkCounter = 0;
                }

                if (gemDisplayBlinkVisible)
                {
                    centerString(CalnoNorGame.gameFont[0], "ALL GEMS", new Vector2(640, 115), Color.White);
                    centerString(CalnoNorGame.gameFont[0], "COLLECTED!", new Vector2(640, 146), Color.White);
                }
            }
            else
            {
                centerString(CalnoNorGame.gameFont[0], "" + gotDiamonds, new Vector2(640, 115), Color.White);
                centerString(CalnoNorGame.gameFont[0], "of " + totalDiamonds, new Vector2(640, 146), Color.White);
            }


            precisionY = 0;
            // WEAPON BOX
            if (weaponType != WeaponType.None)
            {
                precisionY = 50;
                calnoNor.spriteBatch.Draw(weaponIcon, calnoNor.screenRectangle(new Vector2(516 + pos, 115), weaponIcon), Color.White * .6f);
                rightString(CalnoNorGame.gameFont[0], weaponText, new Vector2(478 + pos, 115), Color.LightCyan);

                // sets the icon size and placement to be different in case the difficulty
                // level is easy or normal or not to help leave room on the menu
                float offset = CalnoNorGame.player[0].diff < 3 ? .25f : 1;

                if (weaponType == WeaponType.MultiShot)
                {
                    // Each missile mark starts 16 × offset pixels left of the previous one. Four
                    // marks start over a span of 12 pixels at offset .25, and 48 pixels at offset
                    // 1.
                    for (int n = 0; n < multiCount; n++)
                    {
                        calnoNor.spriteBatch.Draw(missileBar, calnoNor.screenRectangle(
                            new Vector2(478 - n * 16 * offset + pos, 146), missileBar), Color.White * .6f);
                    }
                }
                else if (weaponType == WeaponType.Laser)
                {
                    // The laser bar grows leftward from x = 478 + pos, at 5 × offset pixels per
                    // unit. For example, 20 units at offset 1 start at 378 and span 100.
                    calnoNor.spriteBatch.Draw(laserBar, calnoNor.screenRectangle(478 - laserCount * 5 * offset + pos, 146, laserCount * 5 * offset, 16), Color.White * .6f);
                }
                else if (weaponType == WeaponType.BigBoomer)
                {
                    rightString(CalnoNorGame.gameFont[0], "(One Time Use!)", new Vector2(478 + pos, 140), Color.Orange);
                }
            }
            if (precisionDamageToShip == 1)
            {
                // The fire-mode text also uses pos, so after each reset it slides in along with
                // the weapon box, even when no weapon is shown.
                rightString(CalnoNorGame.gameFont[0], "RAPID FIRE MODE", new Vector2(478 + pos, 115 + precisionY), Color.Red);
            }
            else
            {
                rightString(CalnoNorGame.gameFont[0], "PRECISION FIRE MODE", new Vector2(478 + pos, 115 + precisionY), Color.Red);
            }

            // DIM if health is low
            float healthOverlayVisibility = (100 - CalnoNorGame.player[0].health) * .01f;
            // Drawn last and sized to the full device area, the overlay covers everything drawn
            // before it. Its opacity is (100 - health) × 0.01: 0 at full health and 0.75 at 25.
            calnoNor.spriteBatch.Draw(healthOverlay, new Rectangle(0, 0, (int)Drawable2D.sizeDevice.X, (int)Drawable2D.sizeDevice.Y), Color.White * healthOverlayVisibility);
        }
    }
}
