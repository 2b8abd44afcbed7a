/*
 * Shows a live readout of player 0's gamepad. Each Update copies the pad's current state into gps,
 * and each Draw prints every button, stick and trigger field of that copy as a line of text
 * starting at (30,30), then lets the base level draw. The base level is built with false and
 * Vector2.Zero and adds no content of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Particles2D;

namespace HostileHustle
{
    public class ControllerTest : PlayLevel2D
    {
        GpadState gps;

        public ControllerTest(CalnoNorGame game)
            : base(game, false, Vector2.Zero)
        {
            // Starts with a fresh state so Draw has something to print even before Update has
            // copied the real pad.
            gps = new GpadState();
        }
		
		protected override void LoadContent()
        {
			base.LoadContent();      
		}
		
		public override void Initialize()
      {
         base.Initialize();
      }
		
        public override void Update(GameTime gameTime)
        {
            // Taken before base.Update, so the Draw that follows shows the state read in the same
            // frame.
            gps = CalnoNorGame.player[0].gpad.GetState();
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            // Reset every frame so the column of lines starts from the same corner on each draw.
            textpos = new Vector2(30, 30);

            drawString("A " + gps.A);
            drawString("B " + gps.B);
            drawString("X " + gps.X);
            drawString("Y " + gps.Y);
            drawString("Start " + gps.Start);
            drawString("Back " + gps.Back);
            drawString("DPadDown " + gps.DPadDown);
            drawString("DPadLeft " + gps.DPadLeft);
            drawString("DPadRight " + gps.DPadRight);
            drawString("DPadUp " + gps.DPadUp);
            drawString("LeftShoulder " + gps.LeftShoulder);
            drawString("LeftStick " + gps.LeftStick);
            drawString("RightShoulder " + gps.RightShoulder);
            drawString("RightStick " + gps.RightStick);
            drawString("ThumbStickLeft " + gps.ThumbStickLeft);
            drawString("ThumbStickRight " + gps.ThumbStickRight);
            drawString("TriggerLeft " + gps.TriggerLeft);
            drawString("TriggerRight " + gps.TriggerRight);
            
            base.Draw(gameTime);
        }
    }
}
