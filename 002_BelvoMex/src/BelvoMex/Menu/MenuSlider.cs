/*
 * Maps a number in the range minValue to maxValue onto a position offset inside its master
 * MenuElement. The constructor attaches the slider through setMasterTo and treats the last
 * slaveOffset entry as its own. Every value change rewrites that entry, so the slider's drawn
 * position follows the value. hasChanged stays set until getValue reads and clears it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Game2D;

namespace BelvoMex.Menu
{
    public class MenuSlider : GameElement2D
    {
        private float value;
        private float minValue;
        private float maxValue;
        private float valueRange;

        private Vector2 displayRange;
        private Vector2 displayMult;
        private Vector2 posMinOffset;
        private int slaveOffsetIndex;

        private MenuElement masterElement;
        private bool hasChanged;

        public float stepPercent;

        public MenuSlider(CalnoNorGame game, GameObj2D gameObj2D, MenuElement masterElement, float minValue, float maxValue, Vector2 posMinOffset, Vector2 posMaxOffset)
            : base(game, gameObj2D, Vector2.Zero)
        {
            this.masterElement = masterElement;

            setMasterTo(masterElement, posMinOffset);

            // The slider's entry is taken as the last slaveOffset index right after setMasterTo;
            // setValueAbsolute writes to that index.
            slaveOffsetIndex = masterElement.slaveOffset.Count - 1;

            this.posMinOffset = posMinOffset;

            this.minValue = minValue;
            this.maxValue = maxValue;

            this.valueRange = maxValue - minValue;

            this.displayRange = posMaxOffset - posMinOffset;

            // Display units per unit of value. With range 0 to 10 and offsets (0,0) to (100,0)
            // this is (10,0), and a value of 5 gives an offset of (50,0). minValue and maxValue
            // must differ, or the division makes these values infinite or NaN.
            this.displayMult = new Vector2(this.displayRange.X / this.valueRange, this.displayRange.Y / this.valueRange);

            this.stepPercent = 0.04f;
           

        }

        /// <summary>
        /// No clamping happens here; increaseValue and decreaseValue clamp after the fact, while
        /// direct callers can place the value outside the range.
        /// </summary>
        public void setValueAbsolute(float value)
        {
            this.value = value;
            this.masterElement.slaveOffset[this.slaveOffsetIndex] = this.posMinOffset + new Vector2(this.displayMult.X * (value - this.minValue), this.displayMult.Y * (value - this.minValue));
            this.hasChanged = true;
        }

        /// <summary>
        /// 0 gives minValue and 1 gives maxValue; for range 2 to 6, 0.5 gives 4.
        /// </summary>
        public void setValuePercent(float valuePercent)
        {
            this.setValueAbsolute(valuePercent * this.valueRange + this.minValue);
        }

        public void increaseValue()
        {
            // Each step is stepPercent of the range (0.4 for a range of 10). An overshoot is
            // corrected by a second call that sets the value exactly to maxValue and moves the
            // offset again.
            this.setValueAbsolute(this.value + (this.valueRange * this.stepPercent));
            
            if(this.value > this.maxValue)
                this.setValueAbsolute(this.maxValue);
        }

        public void decreaseValue()
        {
            this.setValueAbsolute(this.value - (this.valueRange * this.stepPercent));
            
            if(this.value < this.minValue)
                this.setValueAbsolute(this.minValue);
        }

        /// <summary>
        /// The flag is cleared on every read, so a change is reported only once.
        /// </summary>
        public float getValue(out bool hasChanged)
        {
            hasChanged = this.hasChanged;
            this.hasChanged = false;
            return this.value;
        }
    }
}
