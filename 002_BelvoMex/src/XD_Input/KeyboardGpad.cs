using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BelvoMex
{
    // The Windows version's gamepad: fills GpadState from the keyboard through WindowsGameSettings.mappedKey.
    public class KeyboardGpad : Gpad
    {
        private Keys[] mappedKey;

        public KeyboardGpad(CalnoNorGame game, PlayerIndex playerIndex, WindowsGameSettings settings)
            : base(game, playerIndex, true)
        {
            mappedKey = settings.mappedKey;
        }

        public override GpadState GetState()
        {
            return GetState(Keyboard.GetState());
        }

        public GpadState GetState(KeyboardState ks)
        {
            GpadState retval = new GpadState
            {
                DPadLeft = Button(ks, 0),
                DPadRight = Button(ks, 1),
                DPadUp = Button(ks, 2),
                DPadDown = Button(ks, 3),
                A = Button(ks, 14),
                B = Button(ks, 15),
                TriggerLeft = Button(ks, 18) == ButtonState.Pressed ? 1f : 0f,
                TriggerRight = Button(ks, 19) == ButtonState.Pressed ? 1f : 0f,
                LeftShoulder = Button(ks, 24),
                RightShoulder = Button(ks, 25),
                Start = Button(ks, 26),
                Pause = Button(ks, 26),
                Back = Button(ks, 23),
            };
            retval.ThumbStickLeft = new Vector2((retval.DPadRight == ButtonState.Pressed ? 1 : 0) - (retval.DPadLeft == ButtonState.Pressed ? 1 : 0),
                (retval.DPadUp == ButtonState.Pressed ? 1 : 0) - (retval.DPadDown == ButtonState.Pressed ? 1 : 0));
            retval.Select = (Button(ks, 22) == ButtonState.Pressed || retval.A == ButtonState.Pressed) ? ButtonState.Pressed : ButtonState.Released;
            retval.Cancel = (retval.Back == ButtonState.Pressed || retval.B == ButtonState.Pressed) ? ButtonState.Pressed : ButtonState.Released;
            return retval;
        }

        private ButtonState Button(KeyboardState ks, int slot)
        {
            return (mappedKey[slot] != Keys.F1 && ks.IsKeyDown(mappedKey[slot])) ? ButtonState.Pressed : ButtonState.Released;
        }
    }
}
