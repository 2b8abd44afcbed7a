/*
 * Lays out a vertical list of MenuElement items in a 2D play level and runs them as a gamepad menu
 * for player 0. Items come first, plus any check boxes and sliders attached to the latest item.
 * The first Update runs FinalizeMenu once to space and anchor them, and Draw shows nothing until
 * then. Each later Update reads one menu press, then moves the selection or edits the attached
 * control. After a choice or cancel, it waits for the closing animation and returns the item's
 * retval or "cancelled"; otherwise it returns an empty string. HandleMenuScrolling eases the whole
 * list vertically to keep the selection in view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Game2D;

namespace BelvoMex.Menu
{
    public class Menu : PlayLevel2D
    {
        public MenuPosition menuPosition;
        public MenuOriginX menuOriginX;
        public MenuOriginY menuOriginY;
        public MenuSpacing menuSpacing;
        /// <summary>
        /// FinalizeMenu reads this only for dynamicSpaced, as the total height to fill.
        /// </summary>
        public float maxMenuHeight;
        public float minMenuSpacing;
        public float maxMenuSpacing;
        public Vector2 origin;
        public MenuScrollType menuScrollType;
        /// <summary>
        /// Screen-boundary scrolling reads X as the top limit and Y as the bottom limit for the
        /// selected item.
        /// </summary>
        public Vector2 menuScrollYBoundary;
        /// <summary>
        /// Once either flag is set, Update stops reading input and waits for the closing animation.
        /// </summary>
        protected bool itemIsSelected;
        protected bool menuIsCancelled;
        private float menuSpace;
        public AnimationFrameSet[] animationFrameSet;
        public List<MenuElement> menuElement;
        public string selectedRetVal;
        public int defaultSelectedItem;
        public int selectedItem;
        private bool menufinalized;

        protected int snd_menuClick;
        protected int snd_menuSelect;
        protected int snd_menuToggle;

        public Menu(CalnoNorGame game, Vector2 origin, bool fadeInAndOut, Vector2 logicalSceneSize)
            : base(game, fadeInAndOut, logicalSceneSize) 
        {
            this.origin = origin;
            Initialize();
        }

        public Menu(CalnoNorGame game, bool fadeInAndOut, Vector2 logicalSceneSize)
            : base(game, fadeInAndOut, logicalSceneSize)
        {
            this.origin = new Vector2(640.0f, 360.0f);
            Initialize();
        }

        public void Initialize()
        {
            // If Select or Cancel is already held when the menu is built, that button's initial
            // delay is started on player 0's pad before the menu reads presses.
            GpadState gState = CalnoNorGame.player[0].gpad.GetState();
            if (gState.Select == ButtonState.Pressed)
                CalnoNorGame.player[0].gpad.startInitialButtonDelay(ButtonPress.Select);

            if (gState.Cancel == ButtonState.Pressed)
                CalnoNorGame.player[0].gpad.startInitialButtonDelay(ButtonPress.Cancel);
            

            this.fadeInAlpha = 0.0f;
            this.fadeInSpeed = 0.0f;
            this.menuOriginX = MenuOriginX.center;
            this.menuOriginY = MenuOriginY.center;
            this.menuSpacing = MenuSpacing.staticSpaced;
            this.menuPosition = MenuPosition.relative;
            this.maxMenuHeight = 0.0f;
            this.maxMenuSpacing = 10.0f;
            this.minMenuSpacing = 10.0f;
            this.menuScrollType = MenuScrollType.screenBoundary;
            this.menuScrollYBoundary = new Vector2(100.0f, 620.0f);
            this.menuElement = new List<MenuElement>();
            // One slot per MenuAnimationSet value from spawn to deactivated, each starting with
            // zero start and end frames and reps and skip of 1 until addMenuAnimation replaces it.
            // MenuEl copies these into each item, so set animations before adding items.
            this.animationFrameSet = new AnimationFrameSet[6];
            for (MenuAnimationSet ms = MenuAnimationSet.spawn; ms <= MenuAnimationSet.deactivated; ms++)
            {
                this.animationFrameSet[(int)ms] = new AnimationFrameSet(Vector2.Zero, Vector2.Zero, 1, 1);
            }
            this.selectedItem = 0;
            this.menufinalized = false;
            this.snd_menuClick = -1;
            this.snd_menuSelect = -1;
            this.snd_menuToggle = -1;
        }

        public virtual void FinalizeMenu()
        {
            // The menu width comes from the first item alone, and the method needs at least one
            // item.
            Vector2 menusize = new Vector2(this.menuElement[0].gameObj2D.size.X, 0.0f);

            if (this.menuSpacing == MenuSpacing.absoluteSpaced)
            {
                // absoluteSpaced keeps the caller's positions, and the height runs to the bottom
                // of the last item.
                menusize.Y = this.menuElement[this.menuElement.Count - 1].pos.Y + this.menuElement[this.menuElement.Count - 1].gameObj2D.size.Y;
            }
            else
            {
                float tmp1 = 0.0f;
                foreach (GameElement2D el in this.menuElement)
                {
                    tmp1 += el.gameObj2D.size.Y;
                }

                float tmp2 = 0.0f;
                if (this.menuSpacing == MenuSpacing.staticSpaced)
                {
                    // For example, three items 40 high with a gap of 10 land at y 0, 50 and 100,
                    // making the menu 140 high.
                    this.menuSpace = this.minMenuSpacing;
                    tmp2 = this.menuSpace * (this.menuElement.Count - 1);
                }
                else if (this.menuSpacing == MenuSpacing.dynamicSpaced)
                {
                    // Spreads the room left in maxMenuHeight over the gaps. Three 40-high items in
                    // 200 get gaps of 40 and land at y 0, 80 and 160. If the items alone are
                    // taller than maxMenuHeight, they stack with no gap.
                    if (tmp1 > maxMenuHeight)
                    {
                        this.menuSpace = 0.0f;
                    }
                    else
                    {
                        tmp2 = maxMenuHeight - tmp1;
                        this.menuSpace = tmp2 / (this.menuElement.Count - 1);
                    }
                }
                float ypos = 0.0f;
                foreach (GameElement2D el in this.menuElement)
                {
                    // Only Y is rewritten here; each item keeps the X it was added with.
                    el.pos.Y = ypos;
                    ypos += el.gameObj2D.size.Y + this.menuSpace;
                }
                menusize.Y = tmp1 + tmp2;
            }

            if (this.menuPosition == MenuPosition.absolute)
            {
                // Absolute positioning uses item positions as given, so any spacing mode that
                // would recompute them is refused.
                if (this.menuSpacing != MenuSpacing.absoluteSpaced) throw new Exception("BELVOMEX EXCEPTION - MenuPosition.Absolute must use MenuSpacing.Absolute");
            }
            else if (this.menuPosition == MenuPosition.relative)
            {
                // Shifts every item so that the menu's bounding box sits on origin according to
                // the X and Y anchors. For example, a 200x140 menu centered on 640,360 is offset
                // by 540,290.
                Vector2 tmpOffset = Vector2.Zero;
                switch (this.menuOriginX)
                {
                    case MenuOriginX.center:
                        tmpOffset.X = this.origin.X - menusize.X / 2.0f;
                        break;
                    case MenuOriginX.left:
                        tmpOffset.X = this.origin.X;
                        break;
                    case MenuOriginX.right:
                        tmpOffset.X = this.origin.X - menusize.X;
                        break;
                }
                switch (this.menuOriginY)
                {
                    case MenuOriginY.center:
                        tmpOffset.Y = this.origin.Y - menusize.Y / 2.0f;
                        break;
                    case MenuOriginY.top:
                        tmpOffset.Y = this.origin.Y;
                        break;
                    case MenuOriginY.bottom:
                        tmpOffset.Y = this.origin.Y - menusize.Y;
                        break;
                }
                foreach (GameElement2D el in this.menuElement)
                {
                    el.pos += tmpOffset;
                }
            }

            foreach (GameElement2D el in this.menuElement)
            {
                el.setAnimationFrameSet(1);
                // startpos is recorded only after spacing and anchoring are applied.
                el.startpos = el.pos;
            }
            this.menuElement[selectedItem].setAnimationFrameSet(2);
            menufinalized = true;
        }

        public virtual string Update(GameTime gameTime)
        {
            // Cleared on each call, so an empty string means no result this frame.
            this.selectedRetVal = "";
            if (!this.menufinalized)
            {
                // The first call only lays out the menu; input, scrolling and base.Update begin on
                // the next call.
                this.FinalizeMenu();
            }
            else
            {
                // While waiting for the closing animation no input is read, but scrolling and
                // base.Update still run each frame.
                if (this.itemIsSelected)
                {
                    //wait for selected option animation to be done
                    if (this.menuElement[selectedItem].animationDone)
                        this.selectedRetVal = this.menuElement[selectedItem].retval;
                }
                else if (menuIsCancelled)
                {
                    //wait for cancel animation of first element to be done
                    if (this.menuElement[0].animationDone)
                        this.selectedRetVal = "cancelled";
                }
                else
                {
                    ButtonPress bp = CalnoNorGame.player[0].gpad.MenuButtonPressed(true, false);
                    if (bp == ButtonPress.Up)
                    {
                        // Selection stops at either end instead of wrapping. The old item gets the
                        // deselected set and the new one the activated set.
                        if (this.selectedItem > 0)
                        {
                            this.menuElement[selectedItem].setAnimationFrameSet((int)MenuAnimationSet.deselected);
                            this.selectedItem--;
                            this.menuElement[selectedItem].setAnimationFrameSet((int)MenuAnimationSet.activated);
                            AudioHandler.PlayGameSound(snd_menuClick);
                        }

                    }
                    else if (bp == ButtonPress.Down)
                    {
                        if (this.selectedItem < this.menuElement.Count - 1)
                        {
                            this.menuElement[selectedItem].setAnimationFrameSet((int)MenuAnimationSet.deselected);
                            this.selectedItem++;
                            this.menuElement[selectedItem].setAnimationFrameSet((int)MenuAnimationSet.activated);
                            AudioHandler.PlayGameSound(snd_menuClick);
                        }
                    }
                    else if (bp == ButtonPress.Left)
                    {
                        // Left and Right act only when the selected item has a slider attached.
                        if (this.menuElement[selectedItem].menuSlider != null)
                            this.menuElement[selectedItem].menuSlider.decreaseValue();
                    }
                    else if (bp == ButtonPress.Right)
                    {
                        if (this.menuElement[selectedItem].menuSlider != null)
                            this.menuElement[selectedItem].menuSlider.increaseValue();
                    }
                    else if (bp == ButtonPress.Select)
                    {
                        // A check box toggles in place and keeps the menu open. Any other item
                        // closes the menu, playing chosen on itself and deactivated on the rest.
                        if (this.menuElement[selectedItem].menuCheckBox != null)
                        {
                            this.menuElement[this.selectedItem].menuCheckBox.toggleValue();
                            AudioHandler.PlayGameSound(snd_menuToggle);
                        }
                        else
                        {
                            this.itemIsSelected = true;
                            for (int i = 0; i < this.menuElement.Count; i++)
                            {
                                if (i == this.selectedItem)
                                {
                                    this.menuElement[i].setAnimationFrameSet((int)MenuAnimationSet.chosen);
                                }
                                else
                                {
                                    this.menuElement[i].setAnimationFrameSet((int)MenuAnimationSet.deactivated);
                                }
                            }

                            AudioHandler.PlayGameSound(snd_menuSelect);
                        }
                    }
                    else if (bp == ButtonPress.Cancel)
                    {
                        // Cancel deactivates every item and plays no sound; Update then waits on
                        // item 0's animation alone.
                        this.menuIsCancelled = true;
                        for (int i = 0; i < this.menuElement.Count; i++)
                        {
                            this.menuElement[i].setAnimationFrameSet((int)MenuAnimationSet.deactivated);
                        }
                    }
                }
                this.HandleMenuScrolling();
                base.Update(gameTime);
            }
            return this.selectedRetVal;
        }

        public virtual void HandleMenuScrolling()
        {
            float yv = 0.0f;
            switch (this.menuScrollType)
            {
                case MenuScrollType.screenBoundary:
                    // Moves the list by half the selected item's distance outside the boundary
                    // range each frame. With the default 100 top limit, an item at y 60 moves 20,
                    // then 10, then 5, easing in.
                    if (menuElement[selectedItem].pos.Y < this.menuScrollYBoundary.X)
                        yv = (this.menuScrollYBoundary.X - menuElement[selectedItem].pos.Y) * 0.5f;
                    else if (menuElement[selectedItem].pos.Y > this.menuScrollYBoundary.Y - menuElement[selectedItem].gameObj2D.size.Y)
                        yv = (this.menuScrollYBoundary.Y - menuElement[selectedItem].gameObj2D.size.Y - menuElement[selectedItem].pos.Y) * 0.5f;
                    break;
                case MenuScrollType.selectedInCenter:
                    // Eases the selected item toward having its middle on origin.Y by halving the
                    // remaining gap each frame.
                    if (menuElement[selectedItem].pos.Y != origin.Y - menuElement[selectedItem].gameObj2D.size.Y * 0.5f)
                        yv = (origin.Y - menuElement[selectedItem].gameObj2D.size.Y * 0.5f - menuElement[selectedItem].pos.Y) * 0.5f;
                    break;
            }
            if (this.menuScrollType != MenuScrollType.none && yv != 0.0f)
            {
                for (int i = 0; i < this.menuElement.Count; i++)
                {
                    this.menuElement[i].pos.Y += yv;
                    // Pending moveto targets shift by the same amount, so queued movement stays in
                    // step with the scrolled list.
                    if (this.menuElement[i].moveto.Count > 0)
                    {
                        for (int j = 0; j < this.menuElement[i].moveto.Count; j++)
                        {
                            this.menuElement[i].moveto[j] += new Vector2(0.0f, yv);
                        }
                    }
                }
            }
        }

        public void MenuEl(CalnoNorGame game, string retval)
        {
            // Wraps the most recently added scene object at position zero, so that object must be
            // added just before this call.
            this.MenuEl(game, this.obj[this.objs - 1], Vector2.Zero, retval);
        }

        public void MenuEl(CalnoNorGame game, GameObj2D gameObj2D, Vector2 pos, string retval)
        {
            this.El(new MenuElement(game, gameObj2D, pos, retval), (int)pos.X, (int)pos.Y);
            // El appends the new item to the scene's element list, and menuElement tracks the same
            // instance for menu logic.
            this.menuElement.Add((MenuElement)this.el[this.els - 1]);
            // Copies the current animation sets by value in MenuAnimationSet order, so later
            // addMenuAnimation calls don't reach items already added.
            for (MenuAnimationSet ma = MenuAnimationSet.spawn; ma <= MenuAnimationSet.deactivated; ma++)
            {
                this.el[this.els - 1].addAnimationFrameSet(this.animationFrameSet[(int)ma].startFrame, this.animationFrameSet[(int)ma].endFrame, this.animationFrameSet[(int)ma].animReps, this.animationFrameSet[(int)ma].animFrameSkip);
            }
        }

        public void AddCheckBox(CalnoNorGame game, GameObj2D gameObj2D, Vector2 checkBoxPos)
        {
            // Attaches to the last item added, so call this right after the MenuEl it belongs to.
            this.El(new MenuCheckBox(game, gameObj2D, this.menuElement[this.menuElement.Count - 1], checkBoxPos), 0, 0);
            this.menuElement[this.menuElement.Count - 1].AddCheckBox((MenuCheckBox)this.el[this.els - 1]);
        }

        public void AddSlider(CalnoNorGame game, GameObj2D gameObj2D, float minValue, float maxValue, Vector2 posMinOffset, Vector2 posMaxOffset)
        {
            // Like the check box, the slider joins the last added item, and Left and Right presses
            // then reach it.
            this.El(new MenuSlider(game, gameObj2D, this.menuElement[this.menuElement.Count - 1], minValue, maxValue, posMinOffset, posMaxOffset), 0, 0);
            this.menuElement[this.menuElement.Count - 1].AddSlider((MenuSlider)this.el[this.els - 1]);
        }

        public void addMenuAnimation(MenuAnimationSet menuAnimationSet, Vector2 startFrame, Vector2 endFrame, int animReps, int animSkipFrame)
        {
            this.animationFrameSet[(int)menuAnimationSet] = new AnimationFrameSet(startFrame, endFrame, animReps, animSkipFrame);
        }

        public override void Draw(GameTime gameTime)
        {
            // Items aren't drawn until FinalizeMenu has positioned them.
            if (this.menufinalized)
            {
                base.Draw(gameTime);
            }
        }

    }
}
