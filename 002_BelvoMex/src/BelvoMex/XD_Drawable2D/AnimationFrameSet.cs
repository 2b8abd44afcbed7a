/*
 * One entry in AnimationHandler's frame-set list: start and end cells as column and row, a repeat
 * count where zero or less loops forever, and the number of updates to skip between frames.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace BelvoMex.XD_Drawable2D
{
    public class AnimationFrameSet
    {
        public Vector2 startFrame;
        public Vector2 endFrame;
        public int animReps;
        public int animFrameSkip;
        /// <summary>
        /// Not set by the constructor, so it stays false unless assigned.
        /// </summary>
        public bool randomStartFrame;

        public AnimationFrameSet(Vector2 startFrame, Vector2 endFrame, int animReps, int animFrameSkip)
        {
            this.startFrame = startFrame;
            this.endFrame = endFrame;
            this.animReps = animReps;
            this.animFrameSkip = animFrameSkip;
        }
    }
}
