/*
 * Simulates one sprite particle spawned by an emitter. The constructor picks each property at
 * random between its given min and max, and Update advances it one frame at a time until something
 * sets destroyed. A particle either starts somewhere in a rectangle and flies straight, or starts
 * at a random distance along its direction from the emitter point and can orbit that point.
 * Gravity, multiplicative acceleration, spin, lifetime and fade-in then fade-out are layered on
 * top, and any of them can end the particle. Draw converts the logical position to screen pixels
 * through the Drawable2D scale and offset.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Drawable2D;
namespace BelvoMex.XD_Particles2D {
    public class Particle2DBasic {
        public CalnoNorGame calnoNor;
        public Texture2D tex;
        public bool destroyed;
        public float alpha;
        public float scale;
        public Vector2
            textureSizeOnScreen,
            emitterOffset;
        private Vector2 maxEmitterSizeNormalized;
        public bool followEmitter;
        private bool rectangularEmitter;
        public Vector2 originPos;
        private bool accelerating;
        public Vector2 pos;
        private float
            gravity,
            terminalDropSpeed,
            speed,
            direction,
            acceleration,
            terminalSpeed;
        private bool reversedMotion;
        private bool destroyWhenStopped;
        private bool isOrbiting;
        private float orbitSpeed,
            distanceFromCenter;
        private Vector2 directionVector;
        private bool fadeIn,
            fadeOut,
            isFadingIn,
            isFadingOut,
            isSpinning;
        private bool timed;
        public int lifeOfParticle;
        private float
            fadeInSpeed,
            fadeOutSpeed;
        private bool destroyWhenFaded;
        private float spinSpeed;
        public Vector2 originForSpinning;
        public float currentRotation;
        public Particle2DBasic(
            CalnoNorGame game,
            Texture2D tex,
            Vector2 textureSizeOnScreen, 
            Vector2 pos,
            bool followEmitter,
            float terminalDropSpeed, 
            float gravity,
            int minLifeOfParticle, 
            int maxLifeOfParticle,
            float minFadeInSpeed, 
            float maxFadeInSpeed,
            float minFadeOutSpeed,
            float maxFadeOutSpeed,
            bool destroyWhenFaded,
            float minSpeed,
            float maxSpeed,
            float terminalSpeed,
            float minDirection,
            float maxDirection,
            float minAcceleration,
            float maxAcceleration,
            bool destroyWhenStopped,
            float minSpinSpeed,
            float maxSpinSpeed,
            float minScale,
            float maxScale,
            Vector2 emitterOffset,
            Vector2 minEmitterSize,
            Vector2 maxEmitterSize,
            bool scattered,
            bool reversed,
            bool rotateAroundCenter,
            float rotateAroundCenterSpeed,
            Random rn) {

            this.calnoNor = game;
            this.alpha = 1f;
            this.rectangularEmitter = scattered;
            this.originPos = pos;
            // Only the direction of the maximum emitter size is kept here. setPosfromCenter uses
            // it to stretch radial placement along the emitter's wider axis.
            this.maxEmitterSizeNormalized = Vector2.Normalize(maxEmitterSize);
            this.emitterOffset = emitterOffset;
            this.tex = tex;
            this.followEmitter = followEmitter;
            scale = ((float)rn.NextDouble() * (maxScale - minScale)) + minScale;
            this.textureSizeOnScreen = textureSizeOnScreen;
            this.terminalDropSpeed = terminalDropSpeed;
            this.gravity = gravity;
            this.reversedMotion = reversed;
            this.destroyWhenStopped = destroyWhenStopped;
            this.destroyWhenFaded = destroyWhenFaded;
            this.isOrbiting = rotateAroundCenter;
            this.orbitSpeed = toRadians(rotateAroundCenterSpeed);


            // Angles are in degrees clockwise from straight up. setSpeed turns 0 into the velocity
            // (0, -speed) and 90 into (speed, 0).
            direction = toRadians(((float)rn.NextDouble() * 
                (maxDirection - minDirection))
                + minDirection);
            speed = (float)((rn.NextDouble() *
                (maxSpeed - minSpeed) +
                minSpeed));
            setSpeed();
            if(scattered) {
                // A scattered particle starts at a whole-number offset between minEmitterSize and
                // maxEmitterSize on each axis. When it follows the emitter, the emitter position
                // is left out here and added at draw time.
                this.pos = (followEmitter ? 
                    Vector2.Zero : 
                    pos) +
                    this.emitterOffset +
                    new Vector2(
                        rn.Next((int)(maxEmitterSize.X - minEmitterSize.X)) + minEmitterSize.X, 
                        rn.Next((int)(maxEmitterSize.Y - minEmitterSize.Y)) + minEmitterSize.Y);
            } else {
                // Radial placement uses the larger component of each size as the distance range. A
                // minimum of (5,10) and a maximum of (20,8) give a distance from 10 up to 19.
                int minCenter = (minEmitterSize.X > minEmitterSize.Y ? (int)minEmitterSize.X : (int)minEmitterSize.Y);
                int maxCenter = (maxEmitterSize.X > maxEmitterSize.Y ? (int)maxEmitterSize.X : (int)maxEmitterSize.Y);
                distanceFromCenter = rn.Next(minCenter, maxCenter);
                setPosfromCenter();
            }
            

            // Acceleration is a per-frame multiplier. Values above 1 speed the particle up toward
            // terminalSpeed, and values below 1 slow it down.
            if (minAcceleration > 0f) {
                accelerating = true;
                acceleration = (float)((rn.NextDouble() * 
                    (maxAcceleration - minAcceleration)) + 
                    minAcceleration);
            }
            this.terminalSpeed = terminalSpeed;
            
            if(minLifeOfParticle > 0) {
                timed = true;
                // The lifetime in frames is drawn from min inclusive to max exclusive.
                lifeOfParticle = rn.Next(minLifeOfParticle, maxLifeOfParticle);
            }
            
            if(minFadeInSpeed > 0f) {
                isFadingIn = true;
                fadeIn = true;
                alpha = 0f;
                fadeInSpeed = (float)((rn.NextDouble() * (maxFadeInSpeed - minFadeInSpeed)) + minFadeInSpeed);
            }
            // With a fade-in, fade-out waits until alpha reaches 1. Without one, the particle
            // starts at full alpha and begins fading out on its first update.
            if (minFadeOutSpeed > 0f) {
                if (!fadeIn) {
                    isFadingOut = true;
                }
                fadeOut = true;
                fadeOutSpeed = (float)((rn.NextDouble() * (maxFadeOutSpeed - minFadeOutSpeed)) + minFadeOutSpeed);
            }
            if (minSpinSpeed != 0f ||  maxSpinSpeed != 0f) {
                isSpinning = true;
                spinSpeed = (float)(rn.NextDouble() * (maxSpinSpeed - minSpinSpeed)) + minSpinSpeed;
                spinSpeed = toRadians(spinSpeed);
            }

            originForSpinning = new Vector2(tex.Width / 2, tex.Height / 2);   
            
        }
        /// <summary>
        /// The velocity always has length speed in the direction angle. Sin gives X and negative
        /// cos gives Y, because screen Y grows downward.
        /// </summary>
        private void setSpeed() {
            float horizontal = (float)Math.Sin(direction);
            float vertical = -(float)Math.Cos(direction);
            directionVector = new Vector2(speed * horizontal, speed * vertical);
        }
        private void setPosfromCenter() {
            // directionVector is scaled in place here, so the velocity used by later straight-line
            // Update steps carries this per-axis scaling too. The position is the base point plus
            // offset plus that vector times the distance.
            directionVector *= maxEmitterSizeNormalized;
            pos = (followEmitter ?
                    Vector2.Zero :
                    originPos) +
                    this.emitterOffset + (
                     directionVector * new Vector2(distanceFromCenter, distanceFromCenter));
        }
        public float toRadians(float deg) {
            return (float)(Math.PI * deg / 180);
        }
        public void Update() {
            if(rectangularEmitter) {
                pos += reversedMotion ? -directionVector : directionVector;
            } else if (isOrbiting) {

                // An orbiting particle turns by orbitSpeed radians each frame and drifts outward
                // by speed, or inward if reversed. Its position is then rebuilt from the new angle
                // and distance.
                direction += orbitSpeed;
                distanceFromCenter += reversedMotion ? -speed : speed;
                setSpeed();
                setPosfromCenter();
            
            } else {
                pos += reversedMotion ? -directionVector : directionVector;
            }
            if (gravity != 0f) {
                // Gravity adds to the downward velocity each frame, capped at terminalDropSpeed.
                // Upward velocity is not limited.
                directionVector.Y += gravity;
                if (directionVector.Y > terminalDropSpeed) {
                    directionVector.Y = terminalDropSpeed;
                }
            }
            if (accelerating && speed < terminalSpeed) {
                // Speed and both velocity components grow by the same factor. With a factor of 0.9
                // starting from speed 1, speed drops below 0.1 after 22 frames, which ends the
                // particle if destroyWhenStopped is set.
                speed *= acceleration;
                directionVector.X *= acceleration;
                directionVector.Y *= acceleration;
                if(speed > terminalSpeed) {
                    // When speed overshoots terminalSpeed, the velocity is rescaled to exactly
                    // terminalSpeed and acceleration stops. The speed field itself keeps the
                    // overshoot value.
                    directionVector.X = (directionVector.X / speed * terminalSpeed);
                    directionVector.Y = (directionVector.Y / speed * terminalSpeed);
                    accelerating = false;
                }
                if (speed < 0.1f && destroyWhenStopped) {
                    Destroy();
                }
            }
            if (isSpinning) {
                currentRotation += spinSpeed;
            }
            if (timed) {
                lifeOfParticle--;
                if (lifeOfParticle < 1) {
                    Destroy();
                }
            }
            if (isFadingIn) {
                alpha += fadeInSpeed;
                // Fading in stops just after alpha passes 1 and clamps it there. The fade-out
                // branch only starts on the following frame.
                if (alpha > 1f) {
                    alpha = 1f;
                    isFadingIn = false;
                    if (fadeOut) {
                        isFadingOut = true;
                    }
                }
            } else if (isFadingOut) {
                alpha -= fadeOutSpeed;
                if (alpha < 0f) {
                    alpha = 0f;
                    isFadingOut = false;
                    if (destroyWhenFaded) {
                        Destroy();
                    }
                }
            }
        }
        public void Destroy() {
            destroyed = true;
        }
        public void Draw(SpriteBatch spriteBatch, Vector2 pos, Vector2 cam) {
            if (!destroyed) {
                Vector2 dpos = this.pos + (followEmitter ? pos : Vector2.Zero);
                // Logical coordinates, relative to the camera, are scaled and offset into screen
                // pixels. A following particle adds the emitter position passed in at draw time.
                int x = (int)(((dpos.X
                    - cam.X)
                    * Drawable2D.scalerLogToPhy.X
                    + Drawable2D.offset.X));
                int y = (int)(((dpos.Y
                    - cam.Y)
                    * Drawable2D.scalerLogToPhy.Y
                    + Drawable2D.offset.Y));

                // The width and height come from converting the right and bottom edges the same
                // way and subtracting, so that neighboring particles round to matching pixel
                // edges.
                int w = (int)((dpos.X - cam.X + (textureSizeOnScreen.X * scale)) * 
                    Drawable2D.scalerLogToPhy.X
                    + Drawable2D.offset.X) - x;

                int h = (int)((dpos.Y - cam.Y + (textureSizeOnScreen.Y * scale)) * 
                    Drawable2D.scalerLogToPhy.Y
                    + Drawable2D.offset.Y) - y;

                
                calnoNor.screenRectangle(this.pos + dpos - cam, textureSizeOnScreen.X * scale, textureSizeOnScreen.Y * scale);
                spriteBatch.Draw(
                    tex, new Rectangle(
                        x, 
                        y, 
                        w, 
                        h), 
                    null,
                    Color.White * alpha, 
                    currentRotation, 
                    originForSpinning * Drawable2D.scalerLogToPhy, 
                    SpriteEffects.None, 0f);
            }
        }
    }
}
