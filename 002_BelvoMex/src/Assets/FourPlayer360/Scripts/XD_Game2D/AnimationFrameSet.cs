/*
 * Holds one animation range for a sprite sheet: start and end cells as column/row vectors, a
 * repeat count, and the number of updates to skip between frames.
 */
using Microsoft.Xna.Framework;

namespace BelvoMex.XD_Game2D
{
    public class AnimationFrameSet
    {
        public Vector2 startFrame;
        public Vector2 endFrame;
        public int animReps;
        public int animFrameSkip;

        public AnimationFrameSet(Vector2 startFrame, Vector2 endFrame, int animReps, int animFrameSkip)
        {
            this.startFrame = startFrame;
            this.endFrame = endFrame;
            this.animReps = animReps;
            this.animFrameSkip = animFrameSkip;
        }
    }
}
