/*
 * Plays frames from a sprite sheet laid out as a grid of animFramesX columns by animFramesY rows.
 * The constructor shrinks the drawable's region to one cell, along with its width and height when
 * those are calculated, and registers the first frame set. Update advances the current cell once
 * every animFrameSkip plus one calls, in row order, handling repeats and completion. Draw then
 * writes that cell's offset and size back into the drawable's region.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace BelvoMex.XD_Drawable2D
{
    public class AnimationHandler
    {
        public int animFramesX;
        public int animFramesY;

        public int animCurrentRep;
        public int animFramesSkipped;

        public Vector2 animFrame;

        // animation frame sets
        public int currentAnimationFrameSet;
        public List<AnimationFrameSet> animationFrameSet;
        
        public bool animating; // true until animReps = 0
        public bool animationDone; // true if animating finished

        /// <summary>
        /// Size of one cell in the drawable's region units, fixed at construction.
        /// </summary>
        float width;
        float height;

        public AnimationHandler(Drawable2D drawable2D, int animFramesX, int animFramesY, Vector2 startFrame, Vector2 endFrame, int animReps, int animFrameSkip)
        {
            this.animFramesX = animFramesX;
            this.animFramesY = animFramesY;

            animCurrentRep = 0;
            animFramesSkipped = 0;

            animFrame = startFrame;

            currentAnimationFrameSet = 0;
            animationFrameSet = new List<AnimationFrameSet>();

            animating = true;
            animationDone = false;

            // Splits the drawable's current region into cells and changes the drawable in place;
            // for example, a 1300-wide region with 13 columns gives 100-wide cells.
            width = drawable2D.regionWidth / animFramesX;
            height = drawable2D.regionHeight / animFramesY;

            drawable2D.regionWidth = width;
            drawable2D.regionHeight = height;
            if (drawable2D.widthIsCalculated == true)
            {
                drawable2D.width = drawable2D.width / animFramesX;
                drawable2D.height = drawable2D.height / animFramesY;
            }

            addAnimationFrameSet(startFrame, endFrame, animReps, animFrameSkip);
        }

        public void addAnimationFrameSet(Vector2 startFrame, Vector2 endFrame, int animReps, int animFrameSkip)
        {
            animationFrameSet.Add(new AnimationFrameSet(startFrame, endFrame, animReps, animFrameSkip));
        }

        /// <summary>
        /// Jumps to the new set's start frame only when the set changes. Choosing the current set
        /// again keeps the frame and only clears the done flags. The rep and skip counters are not
        /// reset.
        /// </summary>
        public void setAnimationFrameSet(int set)
        {
            if (currentAnimationFrameSet != set)
            {
                currentAnimationFrameSet = set;
                animFrame = animationFrameSet[set].startFrame;
            }
            
            animating = true;
            animationDone = false;
        }

        public void Update(Drawable2D drawable2D)
        {
            // animation proccessing
            if (animFramesSkipped < animationFrameSet[currentAnimationFrameSet].animFrameSkip)  // skip a number of frames, based on the current frame set's animFrameSkip
            {
                animFramesSkipped++; // skip this frame
                return;
            }
            animFramesSkipped = 0; // this frame is not skipped, reset the counter
            
            if (animFrame == animationFrameSet[currentAnimationFrameSet].endFrame)
            {
                // With a positive animReps, reaching endFrame counts one repeat. Once the count is
                // reached the frame stops there; before that it restarts at startFrame. With
                // animReps zero or below, the animation loops forever. Update itself does not
                // check animating, so the flags only report progress.
                if (animationFrameSet[currentAnimationFrameSet].animReps > 0)
                {
                    animCurrentRep++;
                    if (animCurrentRep >= animationFrameSet[currentAnimationFrameSet].animReps)
                    {
                        animCurrentRep = 0;
                        animating = false;
                        animationDone = true;
                    }
                    else
                    {
                        animFrame = animationFrameSet[currentAnimationFrameSet].startFrame;
                    }
                }
                else
                {
                    animFrame = animationFrameSet[currentAnimationFrameSet].startFrame;
                }
            }
            else
            {
                // Steps one column, wrapping to the next row; for a 13 by 1 grid, column 12 wraps
                // to (0, 0).
                animFrame.X += 1;
                if (animFrame.X >= animFramesX)
                {
                    animFrame.X = 0;
                    animFrame.Y += 1;
                    // Running past the last row goes back to (0, 0), not to startFrame, and counts
                    // a repeat. On completion the frame is pinned to the last grid cell.
                    if (animFrame.Y >= animFramesY)
                    {
                        animFrame.Y = 0;
                        if (animationFrameSet[currentAnimationFrameSet].animReps > 0)
                        {
                            animCurrentRep++;
                            if (animCurrentRep >= animationFrameSet[currentAnimationFrameSet].animReps)
                            {
                                animCurrentRep = 0;
                                animating = false;
                                animationDone = true;
                                animFrame.X = (float)animFramesX - 1;
                                animFrame.Y = (float)animFramesY - 1;
                            }
                        }
                    }
                }
            }
        }

        public void Draw(Drawable2D drawable2D)
        {
            // For frame (3, 0) and 100-wide cells, the region starts at x 300.
            drawable2D.regionx = animFrame.X * width;
            drawable2D.regiony = animFrame.Y * height;

            drawable2D.regionWidth = width;
            drawable2D.regionHeight = height;
        }
    }
}
