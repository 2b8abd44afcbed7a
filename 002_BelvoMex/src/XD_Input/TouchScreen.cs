/*
 * Declares a class that holds no state and has only an empty constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace BelvoMex
{
	public class TouchScreen
	{
		public TouchScreen()
		{
		}
	}
}
