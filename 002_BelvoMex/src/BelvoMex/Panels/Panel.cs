/*
 * Schedules timed animations on a 2D panel (show, hide, move, resize, fade, drop, sound) and draws
 * it clipped to its parent panels. The *At methods append PanelAction entries whose start frame is
 * the time in seconds times 60 plus timeOffsetFrame. Once per frame, UpdateInternal starts each
 * action when the frame number reaches its start frame, works out per-frame steps, and applies
 * them until each animation's last frame. Child panels in panels get the parent's frame number on
 * update and are drawn inside the parent's clipped rectangle. The root panel is driven by Update
 * and Draw, which start from frame zero and the logical screen size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex.Panels
{
    public class Panel : Drawable2D
    {
        /// <summary>
        /// Frames per second used to turn seconds into frame counts; init fixes it at 60.
        /// </summary>
        int fps;

        protected GravityHandler gravityHandler;

        public Panel currentPanel = null;
        /// <summary>
        /// Frames added to every start frame as it is scheduled; addPanel also adds the parent's
        /// offset to a child's.
        /// </summary>
        public int timeOffsetFrame;
        /// <summary>
        /// Current frame number; a parent overwrites it on each update so children share the root's
        /// clock.
        /// </summary>
        public int frame;
        public Vector2 newSize;
        /// <summary>
        /// Target position of the running move or resize, snapped to on its last frame.
        /// </summary>
        public Vector2 newPosition;
        public float newAlpha;
        /// <summary>
        /// Per-frame steps added to size, position and alpha while the matching is* flag is set.
        /// </summary>
        public Vector2 resizeAmount;
        public Vector2 moveAmount;
        public float fadeAmount;
        /// <summary>
        /// Frame on which each animation applies its last step and clears its flag.
        /// </summary>
        public int resizeLastFrame;
        public int moveLastFrame;
        public int fadeLastFrame;
        public int dropLastFrame;
        public bool isResizing;
        public bool isMoving;
        public bool isFading;
        public bool isDropping;
        /// <summary>
        /// Sound cue played by PlaySound actions; init sets it to -1 and only the cue constructor
        /// sets another value.
        /// </summary>
        public int cueNum;

        TextLabelHandler textLabelHandler;

        public List<Panel> panels;

        #region "constructors"

        public Panel(Texture2D tex, float x, float y, float width, float height,
                     float alpha, Color color, float timeOffsetInSeconds) : base(tex)
        {
            init(x, y, width, height, alpha, color, timeOffsetInSeconds);
        }

        /// <summary>
        /// Width and height come from the texture size scaled into logical units.
        /// </summary>
        public Panel(Texture2D tex, float x, float y, float alpha)
            : base(tex)
        {
            init(x, y, tex.Width * scalerTexToLog.X, tex.Height * scalerTexToLog.Y, alpha, Color.White, 0);
        }

        public Panel(Texture2D tex, float x, float y)
            : base(tex)
        {
            init(x, y, tex.Width * scalerTexToLog.X, tex.Height * scalerTexToLog.Y, 1.0f, Color.White, 0);
        }

        public Panel(string texName, float x, float y, float width, float height,
                     float alpha, Color color, float timeOffsetInSeconds)
            : base(texName)
        {
            init(x, y, width, height, alpha, color, timeOffsetInSeconds);
        }

        public Panel(string texName, float x, float y, float alpha)
            : base(texName)
        {
            init(x, y, tex.Width * scalerTexToLog.X, tex.Height * scalerTexToLog.Y, alpha, Color.White, 0);
        }

        public Panel(string texName, float x, float y)
            : base(texName)
        {
            init(x, y, tex.Width * scalerTexToLog.X, tex.Height * scalerTexToLog.Y, 1.0f, Color.White, 0);
        }

        /// <summary>
        /// Text-only panel with no texture and zero size; its text is drawn by the
        /// TextLabelHandler.
        /// </summary>
        public Panel(SpriteFont font, string text,
                     float x, float y, TextJustify textJustify)
            : base((Texture2D)null)
        {
            init(x, y, 0, 0, 1.0f, Color.White, 0);
            textLabelHandler = new TextLabelHandler(this, font, text, textJustify);
        }

        public Panel(SpriteFont font, string text,
                     float x, float y,
                     float alpha, Color hue, TextJustify textJustify)
            : base((Texture2D)null)
        {
            init(x, y, 0, 0, alpha, hue, 0);
            textLabelHandler = new TextLabelHandler(this, font, text, textJustify);
        }

        /// <summary>
        /// Sound-cue panel with no texture or size and zero alpha, meant to carry PlaySoundAt
        /// actions.
        /// </summary>
        public Panel(int cueNum, float timeOffsetInSeconds)
        {
            init(0, 0, 0, 0, 0, Color.White, timeOffsetInSeconds);
            // Must follow init, which resets cueNum to -1.
            this.cueNum = cueNum;
        }

        /// <summary>
        /// Shared by every constructor; it also creates the action and child lists, so it must run
        /// before any *At or addPanel call.
        /// </summary>
        private void init(float x, float y, float width, float height,
                          float alpha, Color hue, float timeOffsetInSeconds)
        {
            fps = 60;
            this.width = width;
            this.height = height;
            this.x = x;
            this.y = y;
            SetAlpha(alpha);
            SetHue(hue);

            // Seconds become whole frames by truncation, e.g. 1.5 s gives 90 frames and 0.01 s
            // gives 0.
            timeOffsetFrame = (int)(timeOffsetInSeconds * fps);
            frame = 0;

            newSize = Vector2.Zero;
            newPosition = Vector2.Zero;
            newAlpha = 0;
            resizeAmount = Vector2.Zero;
            moveAmount = Vector2.Zero;
            fadeAmount = 0;
            resizeLastFrame = 0;
            moveLastFrame = 0;
            fadeLastFrame = 0;
            isResizing = false;
            isMoving = false;
            isFading = false;
            cueNum = -1;

            panelAction = new List<PanelAction>();
            panels = new List<Panel>();
        }



        #endregion

        #region "private classes"

        /// <summary>
        /// One scheduled action; startFrame and timeInFrames are in frames, and started stops it
        /// from running twice.
        /// </summary>
        protected class PanelAction
        {
            public ActionType actionType;
            public float startFrame;
            public float newX;
            public float newY;
            public float newW;
            public float newH;
            public float startAlpha;
            public float newAlpha;
            public int cueNum;
            public float timeInFrames;
            public bool started = false;
        }

        protected enum ActionType
        {
            Hide,
            Show,
            Resize,
            Move,
            RelativeMove,
            Fade,
            Drop,
            PlaySound
        }

        #endregion

        #region "event adding"

        #region "public methods"

        public void HideAt(float startTimeInSeconds)
        {
            panelAction.Add(new PanelAction());

            panelAction[panelAction.Count() - 1].actionType =
                ActionType.Hide;

            panelAction[panelAction.Count() - 1].startFrame =
                (int)(startTimeInSeconds * fps) + timeOffsetFrame;
        }

        public void ShowAt(float startTimeInSeconds)
        {
            // If this is the first action scheduled, the panel is hidden and paused at once so it
            // stays unseen until the show frame; if another action was added first, nothing is
            // hidden here.
            if (panelAction.Count == 0)
            {
                Hide();
                Pause();
            }

            panelAction.Add(new PanelAction());

            panelAction[panelAction.Count() - 1].actionType =
                ActionType.Show;

            panelAction[panelAction.Count() - 1].startFrame =
                (int)(startTimeInSeconds * fps) + timeOffsetFrame;
        }

        /// <summary>
        /// Animates the size to newWidth by newHeight and the position to newx, newy over the same
        /// duration.
        /// </summary>
        public void ResizeAt(float startTimeInSeconds, float newx, float newy, float newWidth, float newHeight,
                             float timeInSeconds)
        {
            panelAction.Add(new PanelAction());

            panelAction[panelAction.Count() - 1].actionType =
                ActionType.Resize;

            panelAction[panelAction.Count() - 1].startFrame =
                (int)(startTimeInSeconds * fps) + timeOffsetFrame;

            panelAction[panelAction.Count() - 1].newX = newx;

            panelAction[panelAction.Count() - 1].newY = newy;

            panelAction[panelAction.Count() - 1].newW = newWidth;

            panelAction[panelAction.Count() - 1].newH = newHeight;

            // Duration is kept as a float and not truncated, e.g. 0.5 s gives 30 frames.
            panelAction[panelAction.Count() - 1].timeInFrames =
                (timeInSeconds * fps);
        }

        public void MoveAt(float startTimeInSeconds, float newx, float newy,
                           float timeInSeconds)
        {
            panelAction.Add(new PanelAction());

            panelAction[panelAction.Count() - 1].actionType =
                ActionType.Move;

            panelAction[panelAction.Count() - 1].startFrame =
                (int)(startTimeInSeconds * fps) + timeOffsetFrame;

            panelAction[panelAction.Count() - 1].newX = newx;

            panelAction[panelAction.Count() - 1].newY = newy;

            panelAction[panelAction.Count() - 1].timeInFrames =
                timeInSeconds * fps;
        }

        /// <summary>
        /// newx and newy are offsets, added to the position the panel has when the action starts,
        /// not when it is scheduled.
        /// </summary>
        public void RelativeMoveAt(float startTimeInSeconds, float newx, float newy,
                           float timeInSeconds)
        {
            panelAction.Add(new PanelAction());

            panelAction[panelAction.Count() - 1].actionType =
                ActionType.RelativeMove;

            panelAction[panelAction.Count() - 1].startFrame =
                (int)(startTimeInSeconds * fps) + timeOffsetFrame;

            panelAction[panelAction.Count() - 1].newX = newx;

            panelAction[panelAction.Count() - 1].newY = newy;

            panelAction[panelAction.Count() - 1].timeInFrames =
                timeInSeconds * fps;
        }

        public void FadeAt(float startTimeInSeconds, float newAlpha,
                           float timeInSeconds)
        {
            panelAction.Add(new PanelAction());

            panelAction[panelAction.Count() - 1].actionType =
                ActionType.Fade;

            panelAction[panelAction.Count() - 1].startFrame =
                (int)(startTimeInSeconds * fps) + timeOffsetFrame;
            // -1 means the fade starts from whatever alpha the panel has on its start frame.
            panelAction[panelAction.Count() - 1].startAlpha = -1;

            panelAction[panelAction.Count() - 1].newAlpha =
                newAlpha;

            panelAction[panelAction.Count() - 1].timeInFrames =
                timeInSeconds * fps;
        }

        public void FadeAt(float startTimeInSeconds, float startAlpha,
                           float newAlpha, float timeInSeconds)
        {
            panelAction.Add(new PanelAction());

            panelAction[panelAction.Count() - 1].actionType =
                ActionType.Fade;

            panelAction[panelAction.Count() - 1].startFrame =
                (int)(startTimeInSeconds * fps) + timeOffsetFrame;
            panelAction[panelAction.Count() - 1].startAlpha =
                startAlpha;

            panelAction[panelAction.Count() - 1].newAlpha =
                newAlpha;

            panelAction[panelAction.Count() - 1].timeInFrames =
                timeInSeconds * fps;
        }

        public void DropAt(float startTimeInSeconds, float initialDropSpeed,
                           float dropSpeed, float gravity,
                           float terminalDropSpeed, float timeInSeconds)
        {
            panelAction.Add(new PanelAction());

            panelAction[panelAction.Count() - 1].actionType =
                ActionType.Drop;

            panelAction[panelAction.Count() - 1].startFrame =
                (int)(startTimeInSeconds * fps) + timeOffsetFrame;

            panelAction[panelAction.Count() - 1].timeInFrames =
                timeInSeconds * fps;

            // The handler is built now and replaced by any later DropAt, so every drop action uses
            // the last call's parameters.
            gravityHandler = new GravityHandler(this,
                initialDropSpeed, dropSpeed,
                gravity, terminalDropSpeed);
        }

        public void PlaySoundAt(float startTimeInSeconds)
        {
            // Plays the panel's cueNum when reached.
            panelAction.Add(new PanelAction());

            panelAction[panelAction.Count() - 1].actionType =
                ActionType.PlaySound;

            panelAction[panelAction.Count() - 1].startFrame =
                (int)(startTimeInSeconds * fps) + timeOffsetFrame;
        }

        #endregion

        #region "internal methods"

        /// <summary>
        /// Actions kept in the order added; none are removed, the started flag marks the ones
        /// already run.
        /// </summary>
        protected List<PanelAction> panelAction;

        #endregion

        #endregion

        #region "create panels"

        /// <summary>
        /// adds a panel to be drawn in the panels list
        /// </summary>
        public void addPanel(Panel panel)
        {
            // A child's actions already scheduled keep their old start frames, so only actions
            // added after this call are shifted by the parent's offset.
            panel.timeOffsetFrame += timeOffsetFrame;
            panels.Add(panel);
            currentPanel = panels[panels.Count() - 1];
        }

        /// <summary>
        /// gets the new time offset in frames based on a reference panel
        /// </summary>
        public void syncOffsetWith(Panel panel)
        {
            // Replaces this panel's offset with the other panel's instead of adding to it; start
            // frames already scheduled are not changed.
            timeOffsetFrame = panel.timeOffsetFrame;
        }

        #endregion

        #region "Internal functions"
        /// <summary>
        /// Per-frame step from start to end, e.g. 0 to 100 over 30 frames gives 3.333 per frame; a
        /// zero frame count gives an infinite or NaN step since this is float division.
        /// </summary>
        public float getDifference(float start, float end, float timeInFrames)
        {
            return (end - start) / (timeInFrames);
        }

        #endregion

        #region "Update"

        /// <summary>
        /// Passes the current frame and then advances it, so the first call handles frame 0.
        /// </summary>
        public void Update()
        {
            UpdateInternal(frame);
            frame++;
        }

        public void UpdateInternal(int currentFrameNum)
        {
            frame = currentFrameNum;

            // Children are updated first, with this panel's frame number, before its own actions
            // start.
            for (int i = 0; i < panels.Count; i++)
            {
                panels[i].UpdateInternal(frame);
            }

            for (int i = 0; i < panelAction.Count(); i++)
            {
                // Actions that start on the same frame run in list order, and a later one of the
                // same kind overwrites the steps set by an earlier one.
                if (!panelAction[i].started &&
                    frame >= panelAction[i].startFrame &&
                    !panelAction[i].started)
                {
                    panelAction[i].started = true;
                    switch (panelAction[i].actionType)
                    {
                        case ActionType.Fade:
                            isFading = true;
                            // Resolves the -1 sentinel to the current alpha on the start frame.
                            if (panelAction[i].startAlpha == -1)
                                panelAction[i].startAlpha = alpha;
                            fadeAmount =
                                getDifference(panelAction[i].startAlpha,
                                              panelAction[i].newAlpha,
                                              panelAction[i].timeInFrames);
                            // The last frame counts the start frame as the first step, e.g. start
                            // 60 with 30 frames gives 89, so the step is applied on frames 60 to
                            // 89, 30 times.
                            fadeLastFrame =
                                (int)(frame + panelAction[i].timeInFrames) -
                                1;
                            break;
                        case ActionType.Hide:
                            // Hide also pauses the panel, which ShowAt relies on when it hides a
                            // panel ahead of time.
                            Hide();
                            Pause();
                            break;
                        case ActionType.Move:
                            isMoving = true;
                            // Steps are computed from the position on the start frame, so an
                            // earlier move still running is overridden from where it is.
                            moveAmount.X = getDifference(x, panelAction[i].newX, panelAction[i].timeInFrames);
                            moveAmount.Y = getDifference(y, panelAction[i].newY, panelAction[i].timeInFrames);
                            newPosition = new Vector2(panelAction[i].newX, panelAction[i].newY);
                            moveLastFrame = (int)(frame + panelAction[i].timeInFrames - 1);
                            break;
                        case ActionType.RelativeMove:
                            isMoving = true;
                            moveAmount.X = getDifference(x, x + panelAction[i].newX, panelAction[i].timeInFrames);
                            moveAmount.Y = getDifference(y, y + panelAction[i].newY, panelAction[i].timeInFrames);
                            newPosition = new Vector2(x + panelAction[i].newX, y + panelAction[i].newY);
                            moveLastFrame = (int)(frame + panelAction[i].timeInFrames - 1);
                            break;
                        case ActionType.Resize:
                            // Resize also moves, and the size and position steps share one last
                            // frame.
                            isResizing = true;
                            isMoving = true;
                            resizeAmount.X = getDifference(width, panelAction[i].newW, panelAction[i].timeInFrames);
                            resizeAmount.Y = getDifference(height, panelAction[i].newH, panelAction[i].timeInFrames);

                            resizeLastFrame = (int)(frame + panelAction[i].timeInFrames - 1);
                            newPosition = new Vector2(panelAction[i].newX, panelAction[i].newY);

                            moveAmount.X = getDifference(x, panelAction[i].newX, panelAction[i].timeInFrames);
                            moveAmount.Y = getDifference(y, panelAction[i].newY, panelAction[i].timeInFrames);
                            moveLastFrame = (int)(frame + panelAction[i].timeInFrames - 1);
                            break;
                        case ActionType.Show:
                            Show();
                            break;
                        case ActionType.Drop:
                            isDropping = true;
                            // The drop itself is driven each frame by gravityHandler until this
                            // frame.
                            dropLastFrame = (int)(frame + panelAction[i].timeInFrames - 1);
                            break;
                        case ActionType.PlaySound:
                            AudioHandler.PlayGameSound(cueNum);
                            break;
                    }
                }
            }

            // Runs in the same call as the start, so an action's first step lands on its start
            // frame.
            if (isFading)
            {
                SetAlpha(alpha + fadeAmount);
                if (frame >= fadeLastFrame)
                {
                    isFading = false;
                }
            }

            if (isMoving)
            {
                x += moveAmount.X;
                y += moveAmount.Y;

                if (frame >= moveLastFrame)
                {
                    isMoving = false;
                    // Setting the exact target discards rounding left over from summing float
                    // steps.
                    x = newPosition.X;
                    y = newPosition.Y;
                }
            }

            if (isResizing)
            {
                width += resizeAmount.X;
                height += resizeAmount.Y;
                if (frame >= resizeLastFrame)
                {
                    isResizing = false;
                }
            }

            if (isDropping)
            {
                gravityHandler.Update(this);
                if (frame >= dropLastFrame)
                {
                    isDropping = false;
                    // A finished drop leaves the panel invisible.
                    visible = false;
                }
            }
        }
        #endregion

        #region "Draw"

        public void Draw()
        {
            // The root's parent rectangle is the whole logical screen, used both as the clip
            // bounds and the source region.
            DrawInternal(0, 0,
                          new Rectangle(0, 0,
                                        (int)sizeLogical.X, (int)sizeLogical.Y),
                          new Rectangle(0, 0,
                                        (int)sizeLogical.X, (int)sizeLogical.Y));
        }

        public void DrawInternal(float parentX, float parentY,
                                  Rectangle parentDrawablePos,
                                  Rectangle parentDrawableRegion)
        {
            Rectangle drawablePos;
            // Logical screen position is the panel's offset plus its parents' summed offsets,
            // truncated to whole units.
            drawablePos = new Rectangle((int)(x + parentX), (int)(y + parentY),
                                                (int)width,
                                                (int)height);

            Rectangle drawableRegion;
            // Source region in logical units: the whole texture scaled to logical size, or the
            // panel size when there is no texture.
            if (tex != null)
            {
                drawableRegion = new Rectangle(0, 0, (int)(tex.Width * scalerTexToLog.X),
                                                     (int)(tex.Height * scalerTexToLog.Y));
            }
            else
            {
                drawableRegion = new Rectangle(0, 0, (int)width, (int)height);
            }

            // Draws only when visible and overlapping the parent's clipped rectangle; if not,
            // neither this panel nor its children are drawn.
            if (visible && drawablePos.X + width > parentDrawablePos.X &&
               drawablePos.X < parentDrawablePos.X + parentDrawablePos.Width &&
               drawablePos.Y + height > parentDrawablePos.Y &&
               drawablePos.Y < parentDrawablePos.Y + parentDrawablePos.Height)
            {
                // Left clip, e.g. parent X 100 and panel X 80 with width 50: 20 units are cut, the
                // region starts at 20, both widths drop to 30 and X becomes 100.
                if (drawablePos.X < parentDrawablePos.X)
                {
                    drawableRegion.X += parentDrawablePos.X - drawablePos.X;
                    drawableRegion.Width -= parentDrawablePos.X - drawablePos.X;
                    drawablePos.Width -= parentDrawablePos.X - drawablePos.X;
                    drawablePos.X = parentDrawablePos.X;
                }

                // Right clip trims the overhang past the parent's right edge from both widths
                // without moving X.
                if (drawablePos.X + drawablePos.Width >
                    parentDrawablePos.X + parentDrawablePos.Width)
                {
                    drawableRegion.Width -= (drawablePos.X + drawablePos.Width) -
                      (parentDrawablePos.X + parentDrawablePos.Width);
                    drawablePos.Width -= (drawablePos.X + drawablePos.Width) -
                      (parentDrawablePos.X + parentDrawablePos.Width);
                }

                // Top and bottom clipping follow the same steps on the Y axis.
                if (drawablePos.Y < parentDrawablePos.Y)
                {
                    drawableRegion.Y += parentDrawablePos.Y - drawablePos.Y;
                    drawableRegion.Height -= parentDrawablePos.Y - drawablePos.Y;
                    drawablePos.Height -= parentDrawablePos.Y - drawablePos.Y;
                    drawablePos.Y = parentDrawablePos.Y;
                }

                if (drawablePos.Y + drawablePos.Height >
                    parentDrawablePos.Y + parentDrawablePos.Height)
                {
                    drawableRegion.Height -= (drawablePos.Y + drawablePos.Height) -
                       (parentDrawablePos.Y + parentDrawablePos.Height);
                    drawablePos.Height -= (drawablePos.Y + drawablePos.Height) -
                      (parentDrawablePos.Y + parentDrawablePos.Height);
                }

                // Children get this panel's clipped rectangle as their bounds and are submitted
                // before this panel's own texture.
                for (int i = 0; i < panels.Count(); i++)
                {
                    panels[i].DrawInternal(x + parentX, y + parentY,
                             drawablePos, drawableRegion);
                }

                if (tex != null)
                {
                    // Logical units become screen pixels by scaling and adding offset; width and
                    // height are differences of the converted edges, so shared edges round to the
                    // same pixel.
                    int texPosX = (int)(drawablePos.X *
                    scalerLogToPhy.X + offset.X);
                    int texPosY = (int)(drawablePos.Y *
                         scalerLogToPhy.Y + offset.Y);
                    int drawableWidth = (int)((drawablePos.X + drawablePos.Width) *
                         scalerLogToPhy.X + offset.X) - texPosX;
                    int drawableHeight = (int)((drawablePos.Y + drawablePos.Height) *
                         scalerLogToPhy.Y + offset.Y) - texPosY;

                    // Converts the clipped logical source region to texture pixels for the source
                    // rectangle.
                    int texRegionX = (int)(drawableRegion.X * scalerLogToTex.X);
                    int texRegionY = (int)(drawableRegion.Y * scalerLogToTex.Y);
                    int texRegionW = (int)(drawableRegion.Width * scalerLogToTex.X);
                    int texRegionH = (int)(drawableRegion.Height * scalerLogToTex.Y);

                    // Uses the game's shared SpriteBatch, so it must be called between its Begin
                    // and End.
                    CalnoNorGame.game.spriteBatch.Draw(
                                    tex,
                                    new Rectangle(texPosX, texPosY,
                                                  drawableWidth, drawableHeight),
                                    new Rectangle(texRegionX, texRegionY,
                                                  texRegionW, texRegionH),
                                    color);
                }
            }

            // The text label is drawn outside the visibility and clipping check, so it shows even
            // when the panel is hidden or off its parent.
            if (textLabelHandler != null)
                textLabelHandler.Draw(this, 0, 0);
        }
        #endregion
    }
}
