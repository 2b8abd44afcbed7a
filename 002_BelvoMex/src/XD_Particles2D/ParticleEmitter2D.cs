/*
 * A configurable 2D particle emitter. Its setters store ranges for life, fade, speed, direction,
 * acceleration, spin, scale and emitter area, and each spawned Particle2DBasic receives those
 * ranges together with the shared Random. Update, called once per frame with the emitter position,
 * spawns clusters after random delays into a fixed ring buffer and overwrites the oldest slot when
 * the buffer is full. It can also leave fading trail copies of live particles in a second ring
 * buffer, and it updates everything. Draw renders trails, then particles, and sets destroyed once
 * a pass finds nothing left to draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex.XD_Particles2D
{
    public class ParticleEmitter2D
    {
        public int minNumOfParticles;
        /// <summary>
        /// Limit on particles spawned over the emitter's lifetime, compared against totalPars; 0
        /// means unlimited.
        /// </summary>
        public int maxNumOfParticles;
        /// <summary>
        /// Length the loops assume for par. par is allocated only in the constructors, so a later
        /// setNumOfParticles must not raise this above par's length.
        /// </summary>
        public int maxNumOfParticlesDisplayed;
        public int minDelay;
        public int maxDelay;
        public int minParticleClusterSize;
        public int maxParticleClusterSize;
        /// <summary>
        /// Frames left before the next cluster; it starts at 0, so the first Update spawns at once.
        /// </summary>
        public int delaycounter;
        /// <summary>
        /// Set by Draw when a pass finds no live particle or trail; once true, Draw does nothing
        /// further.
        /// </summary>
        public bool destroyed;
        public CalnoNorGame calnoNor;
        public Texture2D tex;
        public string texName;
        public Vector2 textureSizeOnScreen;
        public float minScale;
        public float maxScale;
        public Vector2 emitterOffset;
        public Vector2 minEmitterSize;
        public Vector2 maxEmitterSize;
        public bool followEmitter;
        public bool rectangularEmitter;
        public float gravity;
        public float terminalDropSpeed;
        public float minSpeed;
        public float maxSpeed;
        public float minDirection;
        public float maxDirection;
        public float minAcceleration;
        public float maxAcceleration;
        public float terminalSpeed;
        public bool reversed;
        public bool destroyWhenStopped;
        public bool isOrbiting;
        public float orbitSpeed;
        public int minLifeOfParticle;
        public int maxLifeOfParticle;
        public float minFadeInSpeed;
        public float maxFadeInSpeed;
        public float minFadeOutSpeed;
        public float maxFadeOutSpeed;
        public bool destroyWhenFaded;
        public float minSpinSpeed;
        public float maxSpinSpeed;
        public bool trails;
        public float trailAlpha;
        public float trailFade;
        public int maxNumOfTrailingPars;

        /// <summary>
        /// The copy constructor hands the same instance to the copy.
        /// </summary>
        private Random rn;

        /// <summary>
        /// Ring buffer of particles: pars is the next slot to write, and totalPars counts every
        /// particle ever spawned.
        /// </summary>
        protected Particle2DBasic[] par;
        /// <summary>
        /// Ring buffer of trail snapshots, with tPars as the next slot to write.
        /// </summary>
        protected Particle2DBasic[] trailingPar;
        protected int pars;
        protected int totalPars;
        protected int tPars;
        protected int totalTPars;
        /// <summary>
        /// A snapshot is taken once trailDelayCounter exceeds this value, so a value of 2 means
        /// every third frame.
        /// </summary>
        protected int trailDelay;
        protected int trailDelayCounter;

        /// <summary>
        /// Leaves all fields at their defaults, with par and rn null.
        /// </summary>
        public ParticleEmitter2D()
        {
        }

        // minimal constructor
        public ParticleEmitter2D(CalnoNorGame game, string spr_tex, int minNumOfParticles, int maxNumOfParticles, int maxNumOfParticlesOnScreen, Random rn)
        {
            // par is sized from maxNumOfParticlesOnScreen here, matching what setNumOfParticles
            // stores below. Defaults: one particle per cluster every 1 to 4 frames (Random.Next
            // excludes the upper bound), life 500, speed 1 to 5, direction 0 to 359, and no fade,
            // spin or trails.
            this.calnoNor = game;
            this.setTexture(game, spr_tex);
            this.par = new Particle2DBasic[maxNumOfParticlesOnScreen];
            this.followEmitter = false;
            this.terminalDropSpeed = 0f;
            this.gravity = 0f;
            this.setNumOfParticles(minNumOfParticles, maxNumOfParticles, maxNumOfParticlesOnScreen);
            this.setDelayBetweenClusters(1, 5);
            this.setClusterSize(1, 1);
            this.setLife(500, 500);
            this.setFade(0f, 0f, 0f, 0f, false);
            this.setSpeed(1f, 5f);
            this.setDirection(0f, 359f);
            this.setAcceleration(0f, 0f, 5f, false);
            this.SetSpin(0f, 0f);
            this.setScale(1f, 1f);
            this.setEmitterOffset(0, 0);
            this.setEmitterSize(1, 1);
            this.rn = rn;
            this.trails = false;
            this.rectangularEmitter = true;
            this.reversed = false;
            this.isOrbiting = false;
        }

        // constructor for copying emitters
        public ParticleEmitter2D(CalnoNorGame game, ParticleEmitter2D pe)
        {
            // Copies settings only. The texture is reloaded by name, empty particle buffers are
            // allocated, and the Random is shared with the source. Counters and already spawned
            // particles are not carried over.
            this.calnoNor = game;
            this.setTexture(game, pe.texName);
            this.textureSizeOnScreen = pe.textureSizeOnScreen;
            this.followEmitter = pe.followEmitter;
            this.terminalDropSpeed = pe.terminalDropSpeed;
            this.gravity = pe.gravity;
            this.minNumOfParticles = pe.minNumOfParticles;
            this.maxNumOfParticles = pe.maxNumOfParticles;
            this.maxNumOfParticlesDisplayed = pe.maxNumOfParticlesDisplayed;
            this.minDelay = pe.minDelay;
            this.maxDelay = pe.maxDelay;
            this.minParticleClusterSize = pe.minParticleClusterSize;
            this.maxParticleClusterSize = pe.maxParticleClusterSize;
            this.minLifeOfParticle = pe.minLifeOfParticle;
            this.maxLifeOfParticle = pe.maxLifeOfParticle;
            this.minFadeInSpeed = pe.minFadeInSpeed;
            this.maxFadeInSpeed = pe.maxFadeInSpeed;
            this.minFadeOutSpeed = pe.minFadeOutSpeed;
            this.maxFadeOutSpeed = pe.maxFadeOutSpeed;
            this.destroyWhenFaded = pe.destroyWhenFaded;
            this.minSpeed = pe.minSpeed;
            this.maxSpeed = pe.maxSpeed;
            this.minDirection = pe.minDirection;
            this.maxDirection = pe.maxDirection;
            this.minAcceleration = pe.minAcceleration;
            this.maxAcceleration = pe.maxAcceleration;
            this.destroyWhenStopped = pe.destroyWhenStopped;
            this.terminalSpeed = pe.terminalSpeed;
            this.minSpinSpeed = pe.minSpinSpeed;
            this.maxSpinSpeed = pe.maxSpinSpeed;
            this.minScale = pe.minScale;
            this.maxScale = pe.maxScale;
            this.emitterOffset = pe.emitterOffset;
            this.minEmitterSize = pe.minEmitterSize;
            this.maxEmitterSize = pe.maxEmitterSize;
            this.par = new Particle2DBasic[this.maxNumOfParticlesDisplayed];
            this.trails = pe.trails;
            this.trailFade = pe.trailFade;
            this.trailAlpha = pe.trailAlpha;
            this.maxNumOfTrailingPars = pe.maxNumOfTrailingPars;
            this.trailDelay = pe.trailDelay;
            this.rectangularEmitter = pe.rectangularEmitter;
            this.reversed = pe.reversed;
            this.isOrbiting = pe.isOrbiting;
            this.orbitSpeed = pe.orbitSpeed;
            if (this.trails)
            {
                this.trailingPar = new Particle2DBasic[this.maxNumOfTrailingPars];
            }
            this.rn = pe.rn;
        }

        public void setNumOfParticles(int minNumOfParticles, int maxNumOfParticles, int maxNumOfParticlesOnScreen)
        {
            this.minNumOfParticles = minNumOfParticles;
            this.maxNumOfParticles = maxNumOfParticles;
            this.maxNumOfParticlesDisplayed = maxNumOfParticlesOnScreen;
        }

        public void setTexture(CalnoNorGame game, string spr_tex)
        {
            this.tex = null;
            this.texName = spr_tex;
            this.tex = game.LoadTex(spr_tex);
            // Size on screen is the texture's pixel size scaled by Drawable2D.scalerTexToLog.
            this.textureSizeOnScreen = new Vector2((float)this.tex.Width * Drawable2D.scalerTexToLog.X, (float)this.tex.Height * Drawable2D.scalerTexToLog.Y);
        }

        public void setFollowEmitter(bool followEmitter)
        {
            this.followEmitter = followEmitter;
        }

        public void setDelayBetweenClusters(int minDelay, int maxDelay)
        {
            this.minDelay = minDelay;
            this.maxDelay = maxDelay;
        }

        public void setClusterSize(int minParticleClusterSize, int maxParticleClusterSize)
        {
            this.minParticleClusterSize = minParticleClusterSize;
            this.maxParticleClusterSize = maxParticleClusterSize;
        }

        public void setScale(float minScale, float maxScale)
        {
            this.minScale = minScale;
            this.maxScale = maxScale;
        }

        public void setEmitterOffset(int x, int y)
        {
            this.emitterOffset = new Vector2((float)x, (float)y);
        }

        /// <summary>
        /// The single-size form makes the area run from 0,0 to maxX,maxY.
        /// </summary>
        public void setEmitterSize(int maxX, int maxY)
        {
            this.setEmitterSize(0, 0, maxX, maxY);
        }

        public void setEmitterSize(int minX, int minY, int maxX, int maxY)
        {
            this.minEmitterSize = new Vector2((float)minX, (float)minY);
            this.maxEmitterSize = new Vector2((float)maxX, (float)maxY);
        }

        public void setRectangularEmitter(bool rectangularEmitter)
        {
            this.rectangularEmitter = rectangularEmitter;
        }

        public void setGravity(float terminalDropSpeed, float gravity)
        {
            this.terminalDropSpeed = terminalDropSpeed;
            this.gravity = gravity;
        }

        public void setSpeed(float minSpeed, float maxSpeed)
        {
            this.minSpeed = minSpeed;
            this.maxSpeed = maxSpeed;
        }

        public void setDirection(float minDirection, float maxDirection)
        {
            this.minDirection = minDirection;
            this.maxDirection = maxDirection;
        }

        public void setAcceleration(float minAcceleration, float maxAcceleration, float terminalSpeed, bool destroyWhenStopped)
        {
            this.minAcceleration = minAcceleration;
            this.maxAcceleration = maxAcceleration;
            this.terminalSpeed = terminalSpeed;
            this.destroyWhenStopped = destroyWhenStopped;
        }

        public void setReversed(bool reversed)
        {
            this.reversed = reversed;
        }

        public void setOrbiting(bool isOrbiting, float orbitSpeed)
        {
            this.isOrbiting = isOrbiting;
            this.orbitSpeed = orbitSpeed;
        }

        public void setLife(int minLifeOfParticle, int maxLifeOfParticle)
        {
            this.minLifeOfParticle = minLifeOfParticle;
            this.maxLifeOfParticle = maxLifeOfParticle;
        }

        public void setFade(float minFadeInSpeed, float maxFadeInSpeed, float minFadeOutSpeed, float maxFadeOutSpeed, bool destroyWhenFaded)
        {
            this.minFadeInSpeed = minFadeInSpeed;
            this.maxFadeInSpeed = maxFadeInSpeed;
            this.minFadeOutSpeed = minFadeOutSpeed;
            this.maxFadeOutSpeed = maxFadeOutSpeed;
            this.destroyWhenFaded = destroyWhenFaded;
        }

        public void SetSpin(float minSpinSpeed, float maxSpinSpeed)
        {
            this.minSpinSpeed = minSpinSpeed;
            this.maxSpinSpeed = maxSpinSpeed;
        }

        /// <summary>
        /// Sizes trail storage from the current maxNumOfParticlesDisplayed, so call it once that
        /// count is final; for example, 50 displayed with 3 trails per particle gives 150 slots.
        /// </summary>
        public void setTrails(float trailAlpha, float trailFade, int trailsPerParticle, int trailDelay)
        {
            this.trails = true;
            this.maxNumOfTrailingPars = this.maxNumOfParticlesDisplayed * trailsPerParticle;
            this.trailingPar = new Particle2DBasic[this.maxNumOfTrailingPars];
            this.trailDelay = trailDelay;
            this.trailFade = trailFade;
            this.trailAlpha = trailAlpha;
        }

        public virtual void Update(Vector2 pos)
        {
            int n;
            int num;
            int r;
            int i;
            if (this.trails)
            {
                // Every trailDelay+1 frames, each live particle leaves one snapshot.
                this.trailDelayCounter++;
                if (this.trailDelayCounter > this.trailDelay)
                {
                    this.trailDelayCounter = 0;
                    for (n = 0; n < this.maxNumOfParticlesDisplayed; n++)
                    {
                        if (this.par[n] != null && !this.par[n].destroyed && this.totalTPars < this.maxNumOfTrailingPars)
                        {
                            Particle2DBasic[] array = this.trailingPar;
                            num = this.tPars;
                            this.tPars = num + 1;
                            // The snapshot copies the particle's texture, size, position, life and
                            // scale. It gets zero speed, gravity, spin and emitter area, fades out
                            // at trailFade, and is destroyed once faded.
                            array[num] = new Particle2DBasic(this.calnoNor, this.par[n].tex, this.par[n].textureSizeOnScreen, this.par[n].pos, false, 0f, 0f, this.par[n].lifeOfParticle, this.par[n].lifeOfParticle, 0f, 0f, this.trailFade, this.trailFade, true, 0f, 0f, 0f, 0f, 0f, 0f, 0f, false, 0f, 0f, this.par[n].scale, this.par[n].scale, new Vector2(0f, 0f), new Vector2(0f, 0f), new Vector2(0f, 0f), true, false, false, 0f, this.rn);
                            // Trail alpha starts as a fraction of the source particle's current
                            // alpha.
                            this.trailingPar[this.tPars - 1].alpha = this.par[n].alpha * this.trailAlpha;
                            // Wraps so that the newest snapshot overwrites the oldest.
                            if (this.tPars >= this.maxNumOfTrailingPars)
                            {
                                this.tPars = 0;
                            }
                        }
                    }
                }
                for (r = 0; r < this.maxNumOfTrailingPars; r++)
                {
                    if (this.trailingPar[r] != null)
                    {
                        this.trailingPar[r].Update();
                    }
                }
            }
            // Spawning continues while the lifetime limit has room, or always when the limit is 0.
            if (this.totalPars < this.maxNumOfParticles || this.maxNumOfParticles == 0)
            {
                this.delaycounter--;
                if (this.delaycounter < 1)
                {
                    // The loop bound calls rn.Next on every pass, so the cluster size is drawn
                    // again each iteration. When the minimum and maximum are both 1, exactly one
                    // particle spawns.
                    for (i = 0; i < this.rn.Next(this.minParticleClusterSize, this.maxParticleClusterSize); i++)
                    {
                        if (this.totalPars < this.maxNumOfParticles || this.maxNumOfParticles == 0)
                        {
                            this.totalPars++;
                            Particle2DBasic[] array2 = this.par;
                            num = this.pars;
                            this.pars = num + 1;
                            // New particles start at the current emitter position and use every
                            // configured range.
                            array2[num] = new Particle2DBasic(this.calnoNor, this.tex, this.textureSizeOnScreen, pos, this.followEmitter, this.terminalDropSpeed, this.gravity, this.minLifeOfParticle, this.maxLifeOfParticle, this.minFadeInSpeed, this.maxFadeInSpeed, this.minFadeOutSpeed, this.maxFadeOutSpeed, this.destroyWhenFaded, this.minSpeed, this.maxSpeed, this.terminalSpeed, this.minDirection, this.maxDirection, this.minAcceleration, this.maxAcceleration, this.destroyWhenStopped, this.minSpinSpeed, this.maxSpinSpeed, this.minScale, this.maxScale, this.emitterOffset, this.minEmitterSize, this.maxEmitterSize, this.rectangularEmitter, this.reversed, this.isOrbiting, this.orbitSpeed, this.rn);
                            // Wrapping overwrites the oldest slot even if that particle is still
                            // alive.
                            if (this.pars >= this.maxNumOfParticlesDisplayed)
                            {
                                this.pars = 0;
                            }
                        }
                    }
                    // The next delay in frames, from minDelay up to maxDelay - 1.
                    this.delaycounter = this.rn.Next(this.minDelay, this.maxDelay);
                }
            }
            // Every filled slot is updated, including destroyed particles still held in the
            // buffer.
            for (int j = 0; j < this.maxNumOfParticlesDisplayed; j++)
            {
                if (this.par[j] != null)
                {
                    this.par[j].Update();
                }
            }
        }

        /// <summary>
        /// destroyed is first set to true and then cleared by any live trail or particle that gets
        /// drawn. Trails are drawn first, so particles appear over them. pos and cam are passed
        /// unchanged to each particle's Draw.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, Vector2 pos, Vector2 cam)
        {
            if (!this.destroyed)
            {
                this.destroyed = true;
                if (this.trails)
                {
                    for (int i = 0; i < this.maxNumOfTrailingPars; i++)
                    {
                        if (this.trailingPar[i] != null && !this.trailingPar[i].destroyed)
                        {
                            this.destroyed = false;
                            this.trailingPar[i].Draw(spriteBatch, pos, cam);
                        }
                    }
                }
                for (int j = 0; j < this.maxNumOfParticlesDisplayed; j++)
                {
                    if (this.par[j] != null && !this.par[j].destroyed)
                    {
                        this.destroyed = false;
                        this.par[j].Draw(spriteBatch, pos, cam);
                    }
                }
            }
        }
    }
}
