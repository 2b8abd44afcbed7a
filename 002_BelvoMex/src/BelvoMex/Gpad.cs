/*
 * Turns XNA game pad input into menu button presses and drives the pad's two rumble motors.
 * GetState builds a GpadState from GamePad.GetState, folding B or Back into Cancel and A or Start
 * into Select. MenuButtonPressed first asks LastButtonReleased whether the last reported menu
 * button has been let go. If it has, it reports a new press and starts the repeat delay; if not,
 * it counts calls down and reports the held button again. Each rumble motor has its own strength
 * and timer, which Update counts down in seconds, and every SetVibration call sends both current
 * strengths so that changing one motor leaves the other running. TouchGpadOLD replaces GetState
 * with a state built from touch points.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
namespace BelvoMex
{
    public class Gpad
    {
        /// <summary>
        /// Number of MenuButtonPressed calls between repeats of a held button once the first repeat
        /// has happened (3 from Initialize).
        /// </summary>
        public int menuButtonDelay;
        /// <summary>
        /// Calls left before the held button is reported again; it is decremented once per
        /// repeating MenuButtonPressed call, so it counts calls rather than time.
        /// </summary>
        public int menuButtonDelayCount;
        /// <summary>
        /// Length of the first wait before a held button starts repeating, loaded into
        /// menuButtonDelayCount by startInitialButtonDelay and Reset.
        /// </summary>
        private int initialDelay;
        /// <summary>
        /// MenuButtonPressed overwrites this at the start of every call with the result of
        /// LastButtonReleased.
        /// </summary>
        private bool menuButtonReleased; //By default, false, but each gamepad instance should be updated.

        /// <summary>
        /// Stick magnitude that must be exceeded, on either side, before the left stick counts as a
        /// direction in menus.
        /// </summary>
        private float deadzone; //xbox 360 controller has serious stick drift issues, correct with this.

        public Vector2 moveStick;

        /// <summary>
        /// The button that MenuButtonPressed repeats, and whose release LastButtonReleased watches;
        /// None means no button is being tracked.
        /// </summary>
        public ButtonPress LastMenuButtonPressed;


        public Microsoft.Xna.Framework.PlayerIndex playerIndex;
        /// <summary>
        /// Fixed at construction; together with rumbleDisabled it stops HighRumble and LowRumble
        /// from starting, but the Kill methods still call SetVibration.
        /// </summary>
        public readonly bool rumbleNotSupported;
        public bool rumbleDisabled;
        public bool highRumbling;
        public bool lowRumbling;
        public float lowRumbleValue;
        public float highRumbleValue;
        public float highRumbleTimer;
        public float lowRumbleTimer;
        /// <summary>
        /// Each motor stores the pad index it was started on, and its Kill method sends the stop to
        /// that same index.
        /// </summary>
        public PlayerIndex lowRumblePlayerIndex;
        public PlayerIndex highRumblePlayerIndex;

        protected CalnoNorGame calnoNor;

        public Gpad(CalnoNorGame game, PlayerIndex playerIndex, bool rumbleNotSupported)
        {
            this.rumbleNotSupported = rumbleNotSupported;
            Initialize(game, playerIndex);
        }

        /// <summary>
        /// Treats rumble as supported.
        /// </summary>
        public Gpad(CalnoNorGame game, PlayerIndex playerIndex)
        {
            rumbleNotSupported = false;
            Initialize(game, playerIndex);
        }

        /// <summary>
        /// Used by both constructors. Because LastMenuButtonPressed starts at None, the first
        /// MenuButtonPressed call treats the pad as released and can report a press at once.
        /// </summary>
        private void Initialize(CalnoNorGame game, PlayerIndex playerIndex)
        {
            menuButtonReleased = false;
            menuButtonDelay = 3;
            menuButtonDelayCount = 0;
            initialDelay = 30;
            moveStick = Vector2.Zero;
            LastMenuButtonPressed = ButtonPress.None;
            this.playerIndex = playerIndex;

            deadzone = 0.4f;

            calnoNor = game;
        }

        //Update is overridden by other child gamepad classes
        public virtual void Update(CalnoNorGame calnonor, GameTime gameTime)
        {
            
            // The timers hold seconds and are reduced by the frame's elapsed time; for example
            // LowRumble(0.5f, 0.25f) at 60 updates per second stops after about 15 updates.
            if (lowRumbling == true)
            {
                lowRumbleTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (lowRumbleTimer <= 0)
                {
                    lowRumbleTimer = 0; // Dont let it go negative
                    KillLowRumble();
                }
            }

            if (highRumbling == true)
            {
                highRumbleTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (highRumbleTimer <= 0)
                {
                    KillHighRumble();
                }
            }
        }


        /// <summary>
        /// Makes a button that is still held wait the full initialDelay before it repeats; a button
        /// that has been let go is seen as released on the next call anyway.
        /// </summary>
        public virtual void Reset()
        {
            menuButtonReleased = false;
            menuButtonDelayCount = initialDelay;
        }

        /// <summary>
        /// Sends the current low strength along with the new high one, so a low rumble that is
        /// already running keeps going.
        /// </summary>
        public virtual void HighRumble(float strength, float secondsToRumble)
        {
            if (!rumbleDisabled && !rumbleNotSupported)
            {
                highRumblePlayerIndex = playerIndex;
                highRumbleTimer = secondsToRumble;
                highRumbleValue = strength;
                highRumbling = true;
                GamePad.SetVibration(highRumblePlayerIndex, lowRumbleValue, highRumbleValue);
            }
        }

        /// <summary>
        /// Mirror of HighRumble for the other motor; the high strength already set is passed
        /// through unchanged.
        /// </summary>
        public virtual void LowRumble(float strength, float secondsToRumble)
        {
            if (!rumbleDisabled && !rumbleNotSupported)
            {
                lowRumblePlayerIndex = playerIndex;
                lowRumbleTimer = secondsToRumble;
                lowRumbleValue = strength;
                lowRumbling = true;
                GamePad.SetVibration(lowRumblePlayerIndex, lowRumbleValue, highRumbleValue);
            }
        }

        /// <summary>
        /// Stops only this motor; highRumbleValue is sent again so a running high rumble continues.
        /// </summary>
        public virtual void KillLowRumble()
        {
            lowRumbleTimer = 0f;
            lowRumbling = false;
            lowRumbleValue = 0f;
            GamePad.SetVibration(lowRumblePlayerIndex, lowRumbleValue, highRumbleValue);
        }

        /// <summary>
        /// Counterpart of KillLowRumble, called by Update once highRumbleTimer reaches zero.
        /// </summary>
        public void KillHighRumble()
        {
            highRumbleTimer = 0f;
            highRumbling = false;
            highRumbleValue = 0f;
            GamePad.SetVibration(highRumblePlayerIndex, lowRumbleValue, highRumbleValue);
        }

        // Basic Gamepad stuff

        private bool LastButtonReleased()
        {

            // Polls the pad only when a tracked button might still be held; otherwise it returns
            // true without reading the hardware.
            bool retval = false;

            //if, when this function gets called, menu is already released then return true
            //also, return true if the last menu button pressed was none
            if (menuButtonReleased == true || LastMenuButtonPressed == ButtonPress.None)
            {
                retval = true;
            }
            else
            {
                GpadState gps = GetState();
                switch (LastMenuButtonPressed)
                {
                    case ButtonPress.Select:
                        if (gps.Select == ButtonState.Released)
                            retval = true;
                        break;
                    case ButtonPress.Cancel:
                        if (gps.Cancel == ButtonState.Released)
                            retval = true;
                        break;
                    case ButtonPress.X:
                        if (gps.X == ButtonState.Released)
                            retval = true;
                        break;
                    case ButtonPress.Y:
                        if (gps.Y == ButtonState.Released)
                            retval = true;
                        break;
                    // For directions, release needs both the stick back inside the deadzone on
                    // that side and the matching d-pad direction up; a stick at X = -0.5 still
                    // holds Left, and at -0.3 it does not.
                    case ButtonPress.Left:
                        if (gps.ThumbStickLeft.X > -(deadzone) && gps.DPadLeft == ButtonState.Released)
                            retval = true;
                        break;
                    case ButtonPress.Right:
                        if (gps.ThumbStickLeft.X < (deadzone) && gps.DPadRight == ButtonState.Released)
                            retval = true;
                        break;
                    case ButtonPress.Down:
                        if (gps.ThumbStickLeft.Y > -(deadzone) && gps.DPadDown == ButtonState.Released)
                            retval = true;
                        break;
                    case ButtonPress.Up:
                        if (gps.ThumbStickLeft.Y < (deadzone) && gps.DPadUp == ButtonState.Released)
                            retval = true;
                        break;
                }
            }
            return retval;
        }

        /// <summary>
        /// Start feeds Pause, Start and Select, so holding Start is also reported as a Select press
        /// in menus.
        /// </summary>
        public virtual GpadState GetState()
        {
            GamePadState xstate = GamePad.GetState(playerIndex);

            GpadState retval = new GpadState
            {
                Pause = xstate.Buttons.Start,
                Cancel = (xstate.Buttons.B == ButtonState.Pressed || xstate.Buttons.Back == ButtonState.Pressed) ? ButtonState.Pressed : ButtonState.Released,
                Select = (xstate.Buttons.A == ButtonState.Pressed || xstate.Buttons.Start == ButtonState.Pressed) ? ButtonState.Pressed : ButtonState.Released,
                disconnected = !xstate.IsConnected,
                A = xstate.Buttons.A,
                B = xstate.Buttons.B,
                X = xstate.Buttons.X,
                Y = xstate.Buttons.Y,
                LeftShoulder = xstate.Buttons.LeftShoulder,
                RightShoulder = xstate.Buttons.RightShoulder,
                LeftStick = xstate.Buttons.LeftStick,
                RightStick = xstate.Buttons.RightStick,
                ThumbStickLeft = xstate.ThumbSticks.Left,
                ThumbStickRight = xstate.ThumbSticks.Right,
                TriggerLeft = xstate.Triggers.Left,
                TriggerRight = xstate.Triggers.Right,
                DPadDown = xstate.DPad.Down,
                DPadLeft = xstate.DPad.Left,
                DPadRight = xstate.DPad.Right,
                DPadUp = xstate.DPad.Up,
                Start = xstate.Buttons.Start,
                Back = xstate.Buttons.Back,
            };

            return retval;
        }

        /// <summary>
        /// Always asks for a press that repeats while held.
        /// </summary>
        public virtual ButtonPress MenuButtonPressedWithRotate()
        {
            return MenuButtonPressed(true, true);
        }

        /// <summary>
        /// Reports at most one button per call and should be called once per update. Trace with
        /// Select held: the first call returns Select and loads 30; the next 29 calls return None;
        /// the 30th returns Select and loads 3; after that Select comes back every 3rd call until
        /// it is released.
        /// </summary>
        public virtual ButtonPress MenuButtonPressed(bool repeat, bool rotateController)
        {
            ButtonPress retval = ButtonPress.None;


            //First, figure out if the button has been released first before.
            menuButtonReleased = LastButtonReleased();

            //if menubuttonreleased is true, we're looking for another pressed button
            //else,
            //  if it's repeatable, count down while the last button stays pressed, then return it and reset the count
            //  if it's not repeatable just return ButtonPress.None

            if (menuButtonReleased == true)
            {
                GpadState gps = GetState();
                // The order of the checks sets priority: face buttons win over directions, and a
                // diagonal stick is reported as Left or Right before Down or Up.
                if (gps.Select == ButtonState.Pressed)
                {
                    retval = ButtonPress.Select;
                }
                else if (gps.Cancel == ButtonState.Pressed)
                {
                    retval = ButtonPress.Cancel;
                }
                else if (gps.X == ButtonState.Pressed)
                {
                    retval = ButtonPress.X;
                }
                else if (gps.Y == ButtonState.Pressed)
                {
                    retval = ButtonPress.Y;
                }
                else if (gps.ThumbStickLeft.X < -deadzone || gps.DPadLeft == ButtonState.Pressed)
                {
                    retval = ButtonPress.Left;
                }
                else if (gps.ThumbStickLeft.X > deadzone || gps.DPadRight == ButtonState.Pressed)
                {
                    retval = ButtonPress.Right;
                }
                else if (gps.ThumbStickLeft.Y < -deadzone || gps.DPadDown == ButtonState.Pressed)
                {
                    retval = ButtonPress.Down;
                }
                else if (gps.ThumbStickLeft.Y > deadzone || gps.DPadUp == ButtonState.Pressed)
                {
                    retval = ButtonPress.Up;
                }

                //so, retval is not ButtonPress.None, this means a menu button has been pressed. reset the values!
                if (retval != ButtonPress.None)
                {
                    startInitialButtonDelay(retval);
                }
            }
            else
            {
                // Without repeat, a button that is still held yields None until it is released.
                if (repeat)
                {
                    menuButtonDelayCount--;
                    if (menuButtonDelayCount < 1) // retval = 'last button pressed'
                    {
                        retval = LastMenuButtonPressed;
                        menuButtonDelayCount = menuButtonDelay;
                    }
                    
                }
            }

            return retval;
        }

        /// <summary>
        /// Makes bp the tracked button, marks it as held and loads the long first delay so that
        /// repeats begin only after initialDelay calls.
        /// </summary>
        public virtual void startInitialButtonDelay(ButtonPress bp)
        {
            LastMenuButtonPressed = bp;
            menuButtonReleased = false;
            menuButtonDelayCount = initialDelay;
        }

        
    }
    /// <summary>
    /// Pad whose GetState comes from the touch panel rather than a game pad; its Update only runs
    /// the base rumble timers.
    /// </summary>
    public class TouchGpadOLD : Gpad
    {
        /// <summary>
        /// isTouched and startPos carry over between GetState calls: they hold the anchor point set
        /// by the first touch of a gesture.
        /// </summary>
        bool isTouched = false;
        Vector2 startPos;

        public TouchGpadOLD(CalnoNorGame game, PlayerIndex pi)
            : base(game, pi)
        {
        }

        public override void Reset()
        {
            ReleaseButtonsOnly();
            isTouched = false;
            startPos = Vector2.Zero;
        }

        private void ReleaseButtonsOnly()
        {

        }

        public override void Update(CalnoNorGame calnonor, GameTime gameTime)
        {
            base.Update(calnonor, gameTime);

        }

        /// <summary>
        /// GetState changes the anchor as a side effect. MenuButtonPressed can call it twice in one
        /// call, and the second read sees the anchor the first read set.
        /// </summary>
        public override GpadState GetState()
        {
            // Fields that are not assigned keep their defaults, so buttons read as Released and
            // the stick as zero.
            GpadState retval = new GpadState();
            ReleaseButtonsOnly();

            TouchCollection tc = TouchPanel.GetState();
            bool startTouching = false; TouchLocation tl = new TouchLocation();
            
            foreach (TouchLocation check_tl in tc)
            {
                // Touches at X above 600 only press Select and play no part in setting or clearing
                // the anchor.
                if (check_tl.Position.X > 600)
                {
                    //ugly hack, only for the capture system, obviously
                    retval.Select = ButtonState.Pressed;
                }
                else
                {
                    // On a gesture's first frame no direction is reported; if several touches
                    // arrive then, the last one in the collection becomes the anchor.
                    if (isTouched == false)
                    {
                        startTouching = true;
                        tl = check_tl;
                    }
                    else
                    {
                        startTouching = true;
                        // A move of more than 50 units from the anchor sets the stick fully to
                        // that side, with X tested before Y; moving up the screen (smaller Y)
                        // gives stick Y = +1, matching the pad's up direction.
                        if (check_tl.Position.X < startPos.X - 50)
                            retval.ThumbStickLeft.X = -1;
                        else if (check_tl.Position.X > startPos.X + 50)
                            retval.ThumbStickLeft.X = 1;
                        else if (check_tl.Position.Y < startPos.Y - 50)
                            retval.ThumbStickLeft.Y = 1;
                        else if (check_tl.Position.Y > startPos.Y + 50)
                            retval.ThumbStickLeft.Y = -1;
                    }
                }
            }

            // The anchor is fixed only when a gesture begins and is cleared once no touch at or
            // left of X 600 remains.
            if (startTouching)
            {
                if (isTouched == false)
                {
                    isTouched = true;
                    startPos = tl.Position;
                }
            }
            else
            {
                isTouched = false;
            }
            return retval;
        }

    }
}
