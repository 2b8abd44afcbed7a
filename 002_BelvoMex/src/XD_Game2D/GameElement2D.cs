/*
 * Places a shared GameObj2D template in the world as one live element. The element holds its own
 * copies of the template's movement lists, animation state, health and particle emitters. Update
 * runs once per frame in this order: it copies visibility to slaves, steps the animation, finishes
 * a pending destroy, moves slaves and walks the move list, then updates emitters and calls the
 * template's own Update. A destroy either swaps in the template's objOnDestroy template, which can
 * chain into further stages, or hides the element. Hide, Show, Pause and Resume propagate Visible
 * and Enabled to any slaves attached with setMasterTo or addSlave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Particles2D;
namespace BelvoMex.XD_Game2D {
    public class GameElement2D : XDrawableGameComponent {
        public GameObj2D gameObj2D;
        public Vector2 pos;
        public Vector2 startpos;
        /// <summary>
        /// Each move entry is paired with the moveto entry at the same index. That moveto value is
        /// the target position, measured relative to startpos, at which the step ends.
        /// </summary>
        public List<Vector2> move, moveto;
        public float rot;
        public List<List<Vector2>> moveset, movetoset;
        public int moveSetNum, movenum;
        public int movepausecounter;
        public bool moveonce;
        public bool moving;
        public bool animated, animating, animationDone;
        public int animCurrentRep;
        public int animFramesSkipped;
        public Vector2 animFrame;
        public List<AnimationFrameSet> animationFrameSet;
        public int currentAnimationFrameSet;
        public CollisionType2D collisionType;
        public int colResult;
        public CollisionAffects collisionAffects;
        public Color color;
        public int texNum;
        public float health;
        public bool destroying, destroyed;
        protected Random rn;
        public List<ParticleEmitter2D> particleEmitter;
        public GameElement2D master;
        public List<GameElement2D> slave;
        public List<Vector2> slaveOffset;
        /// <summary>
        /// These two flags let a master stop pushing its Visible/Enabled state
        /// (updateSlaveVisibility) or its position plus offset (updateSlavePosition) onto its
        /// slaves during Update.
        /// </summary>
        public bool updateSlavePosition, updateSlaveVisibility;

        /// <summary>
        /// This works exactly the same as the simpler GameObj2D but adds position and collision stuff to it.  
        /// </summary>
        /// <param name="game">Need a handle to the master game object.</param> 
        /// <param name="gameObj2D">That simpler GameObj2D</param> 
        public GameElement2D(CalnoNorGame game, GameObj2D gameObj2D) : base(game) {
            health = gameObj2D.defaultHealth;
            texNum = 0;
            rn = new Random();
            pos = Vector2.Zero;
            startpos = pos;
            // The random source must be assigned before this call, because setGameObj2D draws the
            // random start texture and start frame from rn.
            setGameObj2D(gameObj2D);
            this.collisionType = gameObj2D.collisionType;
            this.colResult = gameObj2D.colResult;
            this.collisionAffects = gameObj2D.collisionAffects;
            color = Color.White;
            updateSlavePosition = true;
            updateSlaveVisibility = true;
            rot = 0f;
            Show();
        }
        public GameElement2D(CalnoNorGame game, GameObj2D gameObj2D, Vector2 pos)
            : base(game) {
            health = gameObj2D.defaultHealth;
            texNum = 0;
            rn = new Random();
            this.pos = pos;
            startpos = pos;
            setGameObj2D(gameObj2D);
            this.collisionType = gameObj2D.collisionType;
            this.colResult = gameObj2D.colResult;
            this.collisionAffects = gameObj2D.collisionAffects;
            color = Color.White;
            updateSlavePosition = true;
            updateSlaveVisibility = true;
            rot = 0f;
            Show();
        }
        public GameElement2D(CalnoNorGame game, GameObj2D gameObj2D, Vector2 pos, Random rn)
            : base(game) {
            health = gameObj2D.defaultHealth;
            texNum = 0;
            this.rn = rn;
            this.pos = pos;
            startpos = pos;
            setGameObj2D(gameObj2D);
            this.collisionType = gameObj2D.collisionType;
            this.colResult = gameObj2D.colResult;
            this.collisionAffects = gameObj2D.collisionAffects;
            color = Color.White;
            updateSlavePosition = true;
            updateSlaveVisibility = true;
            rot = 0f;
            Show();
        }
        /// <summary>
        /// Copies the template's move lists into fresh lists, so that addMove and moveonce clearing
        /// affect only this element. It also clones each template emitter for this element and
        /// updates each clone once at pos, so the emitters start at the element's position.
        /// </summary>
        public void setGameObj2D(GameObj2D gameObj2D) {
            this.gameObj2D = gameObj2D;
            if (gameObj2D.useTexture && this.gameObj2D.randomstarttexture) {
                // A random start texture is only drawn when there is more than one texture.
                // rn.Next(count) returns an index from 0 to count minus 1.
                if (gameObj2D.tex.Count() > 1) {
                    texNum = rn.Next(this.gameObj2D.tex.Count());
                }
            }
            this.animated = gameObj2D.animated;
            this.animating = animated;
            this.animationDone = false;
            this.animCurrentRep = 0;
            this.animFramesSkipped = 0;
            animFrame = new Vector2(0f, 0f);
            // A random start frame picks any column below animFrames.X and any row below
            // animFrames.Y. It also randomizes the skip counter, so elements that share a template
            // don't animate in lockstep.
            if (gameObj2D.randomstartframe) {
                this.animFramesSkipped = rn.Next(gameObj2D.animFrameSkip);
                this.animFrame = new Vector2(rn.Next((int)gameObj2D.animFrames.X), rn.Next((int)gameObj2D.animFrames.Y));
            }
            move = new List<Vector2>();
            if (gameObj2D.move.Count > 0) {
                this.moving = true;
                for (int i = 0; i < gameObj2D.move.Count; i++) {
                    this.move.Add(gameObj2D.move[i]);
                }
            }
            moveto = new List<Vector2>();
            if (gameObj2D.moveto.Count > 0) {
                for (int i = 0; i < gameObj2D.moveto.Count; i++) {
                    this.moveto.Add(gameObj2D.moveto[i]);
                }
            }
            moveonce = gameObj2D.moveonce;
            setDefaultAnimationFrameSet();
            if (gameObj2D.useParticleEmitter) {
                this.particleEmitter = new List<ParticleEmitter2D>();
                foreach (ParticleEmitter2D pe in gameObj2D.particleEmitter) {
                    this.particleEmitter.Add(new ParticleEmitter2D(calnoNor, pe));
                }
                foreach (ParticleEmitter2D pe in this.particleEmitter) {
                    pe.Update(this.pos);
                }
            }
        }
        private void setDefaultAnimationFrameSet() {
            if (gameObj2D.animated) {
                this.animationFrameSet = new List<AnimationFrameSet>();
                // The default frame set covers the whole sprite grid. For a 4 by 2 grid, it runs
                // from (0,0) to (3,1).
                addAnimationFrameSet(Vector2.Zero, gameObj2D.animFrames - new Vector2(1f, 1f), gameObj2D.animReps, gameObj2D.animFrameSkip);
                setAnimationFrameSet(0);
            }
        }
        public void addAnimationFrameSet(Vector2 startFrame, Vector2 endFrame, int animReps, int animFrameSkip) {
            animationFrameSet.Add(
                new AnimationFrameSet(startFrame, endFrame, animReps, animFrameSkip)
                );
        }
        public void setAnimationFrameSet(int set) {
            // Because currentAnimationFrameSet starts at 0, the initial call
            // setAnimationFrameSet(0) leaves animFrame alone and keeps any random start frame.
            // Only switching to a different set rewinds to that set's startFrame.
            if (currentAnimationFrameSet != set) {
                currentAnimationFrameSet = set;
                this.animFrame = animationFrameSet[set].startFrame;
            }
            this.animating = true;
            this.animationDone = false;
        }
        /// <summary>
        /// Rebases startpos to the current position, so the moveto targets of the new set are
        /// measured from where the element is now.
        /// </summary>
        public void setMoveSet(int setnum) {
            this.moveSetNum = setnum;
            startpos = pos;
            move = moveset[setnum];
            moveto = movetoset[setnum];
            movenum = 0;
        }

        public virtual bool Collided(GameElement2D otherEl) {
            return this.gameObj2D.Collided(this.pos, otherEl.pos, otherEl);
        }
        public virtual bool Collided(Vector2 otherElPos, GameElement2D otherEl) {
            return this.gameObj2D.Collided(this.pos, otherElPos, otherEl);
        }
        public virtual void addMove(float mx, float my) {
            moving = true;
            move.Add(new Vector2(mx, my));
        }
        public virtual void addMoveTo(float mx, float my) {
            moveto.Add(new Vector2(mx, my));
        }
        /// <summary>
        /// A move X of 9999 marks a pause entry, which Update reads as "wait Y frames". The zero
        /// moveto entry keeps both lists the same length.
        /// </summary>
        public virtual void addMovePause(float frames) {
            move.Add(new Vector2(9999f, frames));
            moveto.Add(Vector2.Zero);
        }
        public virtual void addMove(int set, float mx, float my) {
            moving = true;
            moveset[set].Add(new Vector2(mx, my));
        }
        public virtual void addMoveTo(int set, float mx, float my) {
            movetoset[set].Add(new Vector2(mx, my));
        }
        public virtual void addMovePause(int set, float frames) {
            moveset[set].Add(new Vector2(9999f, frames));
            movetoset[set].Add(Vector2.Zero);
        }

        /// <summary>
        /// Takes the master's current Visible and Enabled state right away, then registers with the
        /// master's slave lists. addSlave reaches this same point from the master's side.
        /// </summary>
        public virtual void setMasterTo(GameElement2D el, Vector2 slaveOffset) {
            this.master = el;
            this.Visible = el.Visible;
            this.Enabled = el.Enabled;
            el.addSlaveFinal(this, slaveOffset);
        }
        public virtual void addSlave(GameElement2D el, Vector2 slaveOffset) {
            el.setMasterTo(this, slaveOffset);
        }
        public virtual void addSlaveFinal(GameElement2D el, Vector2 slaveOffset) {
            if (this.slave == null) {
                this.slave = new List<GameElement2D>();
                this.slaveOffset = new List<Vector2>();
            }
            this.slave.Add(el);
            this.slaveOffset.Add(slaveOffset);
        }
        public virtual void Update() {
            if (updateSlaveVisibility && this.slave != null && !this.destroying) {
                foreach (GameElement2D el in this.slave) {
                    el.Enabled = this.Enabled;
                    el.Visible = this.Visible;
                }
            }
            if (this.Visible && animating) {
                // The frame advances once every animFrameSkip + 1 updates. With a skip of 2, the
                // counter goes 0, 1, 2, and on the third update it resets and moves one frame.
                if (animFramesSkipped < animationFrameSet[currentAnimationFrameSet].animFrameSkip) {
                    animFramesSkipped++;
                } else {
                    animFramesSkipped = 0;
                    if (animFrame == animationFrameSet[currentAnimationFrameSet].endFrame) {
                        // If animReps is 0, the animation loops forever. Otherwise it plays that
                        // many passes and then stops, leaving animationDone set for the destroy
                        // check below.
                        if (animationFrameSet[currentAnimationFrameSet].animReps > 0) {
                            animCurrentRep++;
                            if (animCurrentRep >= animationFrameSet[currentAnimationFrameSet].animReps) {
                                this.animCurrentRep = 0;
                                this.animating = false;
                                this.animationDone = true;
                            } else {
                                this.animFrame = animationFrameSet[currentAnimationFrameSet].startFrame;
                            }
                        } else {
                            this.animFrame = animationFrameSet[currentAnimationFrameSet].startFrame;
                        }
                    } else {
                        // Frames are read row by row across the grid. Passing the last column
                        // wraps to column 0 of the next row. For example, with 4 columns, (3,0) is
                        // followed by (0,1).
                        this.animFrame.X += 1f;
                        if (animFrame.X >= gameObj2D.animFrames.X) {
                            animFrame.X = 0f;
                            animFrame.Y += 1f;
                        }
                    }
                }
            }
            // destroying is only set by a destroy that swapped in a final stage. That stage ends,
            // calling destroy again, once all its emitters report destroyed, or, if it has no
            // emitters, once its animation has finished its reps.
            if (destroying) {
                if (this.gameObj2D.useParticleEmitter) {
                    bool allDestroyed = true;
                    foreach (ParticleEmitter2D pe in this.particleEmitter) {
                        if (!pe.destroyed) allDestroyed = false;
                    }
                    if (allDestroyed) destroy();
                } else if (animationDone) {
                    destroy();
                }
            }
            if (Enabled) {
                if (this.updateSlavePosition && this.slave != null) {
                    foreach (GameElement2D el in this.slave) {
                        if (el.Enabled) {
                            // Each enabled slave is snapped to the master's position plus the
                            // offset stored at the slave's index in the slave list.
                            el.pos = this.pos + this.slaveOffset[this.slave.IndexOf(el)];
                        }
                    }
                }
                if (moving && move.Count > 0) {
                    if (move[movenum].X == 9999f) {
                        movepausecounter++;
                        // A pause entry counts frames and advances only after the counter goes
                        // above Y. A pause of 30 therefore holds for 31 updates.
                        if (movepausecounter > move[movenum].Y) {
                            movenum++;
                            movepausecounter = 0;
                        }
                    } else {
                        moveIt(move[movenum]);
                        // The step ends only when pos lands exactly on startpos + moveto. This
                        // requires the target to be an exact whole number of move steps away. For
                        // example, a move of (2,0) with a moveto of (10,0) ends after five
                        // updates.
                        if (pos == moveto[movenum] + startpos) {
                            movenum++;
                        }
                    }
                    // After the last entry, moveonce clears the list, which stops all movement
                    // through the Count check above. Otherwise, the path restarts from the first
                    // entry, still relative to the same startpos.
                    if (movenum >= moveto.Count) {
                        if (moveonce) {
                            move.Clear();
                        } else {
                            movenum = 0;
                        }
                    }
                }
            }
            if (this.gameObj2D.useParticleEmitter) {
                foreach (ParticleEmitter2D pe in this.particleEmitter) {
                    pe.Update(this.pos);
                }
            }
            this.gameObj2D.Update(this);
        }
        public void moveIt(Vector2 theMove) {
            pos += theMove;
        }

        public virtual void damage(int damageAmount) {
            damage((float)damageAmount);
        }
        public virtual void damage(float damageAmount) {
            // Health is clamped at 0 and destroy runs on the hit that reaches it. An element with
            // 10 health destroys on damage of 10 or more.
            health -= damageAmount;
            if (health <= 0f) {
                health = 0f;
                destroy();
            }
        }
        public virtual void destroy() {
            // Every slave is destroyed along with its master, whether the master is swapped to a
            // new stage or hidden.
            if (this.slave != null) {
                foreach (GameElement2D el in this.slave) {
                    el.destroy();
                }
            }
            if (gameObj2D.objOnDestroy != null) {
                // Health is reset from the outgoing template before the swap, because setGameObj2D
                // replaces gameObj2D on the next line.
                this.pos += this.gameObj2D.objOnDestroyOffset;
                this.health = this.gameObj2D.defaultHealth;
                setGameObj2D(this.gameObj2D.objOnDestroy);
                currentAnimationFrameSet = 0;
                movenum = 0;
                // The check runs on the new template. If this stage has no further stage, it is
                // marked destroying, so Update can end it later through destroy.
                if (gameObj2D.objOnDestroy == null) {
                    this.destroying = true;
                }
            } else {
                this.Hide();
                this.destroyed = true;
            }
        }
        /// <summary>
        /// Hide both hides and pauses. Cloak only hides, and this element keeps updating. Both push
        /// the resulting state to the slaves.
        /// </summary>
        public virtual void Hide() {
            this.Visible = false;
            this.Pause();
        }
        public virtual void Cloak() {
            this.Visible = false;
            this.UpdateSlave();
        }
        public virtual void Show() {
            this.Visible = true;
            this.Resume();
        }
        public virtual void Pause() {
            this.Enabled = false;
            this.UpdateSlave();
        }
        public virtual void Resume() {
            this.Enabled = true;
            this.UpdateSlave();
        }
        private void UpdateSlave() {
            if (this.slave != null) {
                foreach (GameElement2D el in this.slave) {
                    el.Visible = this.Visible;
                    el.Enabled = this.Enabled;
                }
            }
        }
        public virtual void Draw() {
            Draw(Vector2.Zero);
        }
        /// <summary>
        /// Emitters are drawn before the element's own sprite, so the sprite appears on top of its
        /// particles within the same batch.
        /// </summary>
        public virtual void Draw(Vector2 cam) {
            if (Visible) {
                SpriteBatch spriteBatch = calnoNor.spriteBatch;
                if (gameObj2D.useParticleEmitter) {
                    foreach (ParticleEmitter2D pe in this.particleEmitter) {
                        pe.Draw(spriteBatch, this.pos, cam);
                    }
                }
                    this.gameObj2D.Draw(spriteBatch, this, this.pos, cam);
                
            }
        }
    }
}
