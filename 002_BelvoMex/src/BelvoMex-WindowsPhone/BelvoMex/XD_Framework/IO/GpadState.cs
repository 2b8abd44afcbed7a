/*
 * Plain snapshot of one gamepad's sticks, triggers and buttons, filled in elsewhere and read by
 * gameplay code such as TopDownPlayer.
 */
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex
{
    public class GpadState
    {
        /// <summary>
        /// TopDownPlayer treats a stick exactly equal to Vector2.Zero as at rest and negates its Y
        /// for movement.
        /// </summary>
        public Vector2 ThumbStickLeft;
        public Vector2 ThumbStickRight;

        public float TriggerLeft;
        public float TriggerRight;

        public ButtonState A, B, X, Y;

        public ButtonState LeftShoulder, RightShoulder;

        public ButtonState LeftStick, RightStick;

        public ButtonState Start, Back;

        public ButtonState DPadLeft, DPadRight, DPadUp, DPadDown;

        public ButtonState Pause; // combined with start.

        public ButtonState Select; // combined with A.

        public ButtonState Cancel; // combined with B.

        public bool disconnected;
    }
}
