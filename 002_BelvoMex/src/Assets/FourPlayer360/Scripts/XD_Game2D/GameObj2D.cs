/*
 * Shared template that GameElement2D instances point to. It owns the texture list, frame and
 * logical sizes, collision handlers and drawing, while each element supplies its own position,
 * texture index, frame, color and rotation at draw time. The constructors run one of three setup
 * paths, for a sprite sheet, a particle emitter or a text label. Each path first calls Initialize
 * to create the lists and defaults the rest depend on. Draw subtracts the camera position, skips
 * objects wholly off the logical screen, then draws either a sprite, rotated or not, or a
 * justified label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using BelvoMex.XD_Particles2D;
using BelvoMex.XD_Drawable2D;

namespace BelvoMex.XD_Game2D
{
    public class GameObj2D
    {
        public CalnoNorGame calnoNor;
        public float defaultHealth;
        public string name;


        public Vector2 textureSize; // width/height of one frame in the texture
        public Vector2 size; // size of one logical (nonanimated) object
        public Vector2 sizeOnScreen; // screen size of one logical (nonanimated) object
        /// <summary>
        /// Half of one frame in texture pixels, used as the rotation origin in Draw.
        /// </summary>
        public Vector2 textureHalfSize;
        public Vector2 halfSize; // half size of one logical (nonanimated) object

        public List<Texture2D> tex; // texture2D array (animated frames), should == number of texnums of all GameElement2Ds in this GameObj2D
        public bool useTexture;


        public List<ParticleEmitter2D> particleEmitter;
        public bool useParticleEmitter;

        
        public CollisionType2D collisionType; // what type of collision it performs
        public int colResult;
        public CollisionAffects collisionAffects; // anything, non-player only, or player only?
        public bool destroyOnCollision; // will the spawned GameElement2D be destroyed if it hits something?
        public List<Vector2> hitPoint; // (point collision setting) -- position, in element-coords, of hit point

        public bool animated;
        public int animReps;
        public int animFrameSkip;
        public Vector2 animFrames;

        public bool randomstartframe;
        public bool randomstarttexture;
        /// <summary>
        /// Passed to SpriteBatch only in the rotated branches of Draw.
        /// </summary>
        public float layerdepth;

        public List<Vector2> move;
        public List<Vector2> moveto;
        public bool moveonce;
        public GameObj2D objOnDestroy;
        public Vector2 objOnDestroyOffset;

        public bool useLabel;
        public SpriteFont labelFont;
        public string label;
        public TextJustify textJustify;

        public List<CollisionHandler2D> collisionHandler;




        public GameObj2D(CalnoNorGame game, string spr_tex) // for non-animating objects
        {
            InitializeWithTexture(game, spr_tex, false, 1, 1, 0, 0);
        }


        public GameObj2D(CalnoNorGame game, string spr_tex, int animFramesX, int animFramesY, int animReps, int animFrameSkip) // for animated objects, multiple frames of animation
        {
            InitializeWithTexture(game, spr_tex, true, animFramesX, animFramesY, animReps, animFrameSkip);
        }

        public GameObj2D(CalnoNorGame game, ParticleEmitter2D particleEmitter)
        {
            InitializeWithParticle(game, particleEmitter);
        }

        public GameObj2D(CalnoNorGame game, SpriteFont labelFont, TextJustify textJustify, string label)
        {
            InitializeWithLabel(game, labelFont, textJustify, label);
        }

        /// <summary>
        /// Creates the empty lists and defaults every setup path relies on. The InitializeWith
        /// methods call it first, so values they set afterwards, such as collisionType none for
        /// labels, override these defaults.
        /// </summary>
        public void Initialize(CalnoNorGame game)
        {
            calnoNor = game;
            hitPoint = new List<Vector2>();
            move = new List<Vector2>();
            moveto = new List<Vector2>();
            collisionType = CollisionType2D.square;
            collisionAffects = CollisionAffects.nonPlayerOnly;
            layerdepth = 0.5f;
            defaultHealth = 100;
            objOnDestroyOffset = Vector2.Zero;
            objOnDestroy = null;

            collisionHandler = new List<CollisionHandler2D>();
        }




        public void InitializeWithTexture(CalnoNorGame game, string spr_tex, bool animated, int animFramesX, int animFramesY, int animReps, int animFrameSkip)
        {
            Initialize(game);
            
            Texture2D tempTex;
            tempTex = game.LoadTex(spr_tex);
            name = spr_tex;
            
            tex = new List<Texture2D>();
            tex.Add(tempTex);

            this.animated = animated;
            this.animReps = animReps;
            this.animFrameSkip = animFrameSkip;
            animFrames = new Vector2(animFramesX, animFramesY);

            // Frame size is the sheet size split by the frame counts, truncated to whole pixels.
            // For example, a 1000-pixel-wide sheet with 13 columns gives frames 76 pixels wide,
            // leaving 12 pixels unused.
            textureSize = new Vector2((int)(tempTex.Width / animFramesX), (int)(tempTex.Height / animFramesY));
            textureHalfSize = new Vector2(textureSize.X / 2, textureSize.Y / 2);
            // Logical size scales the frame size by Drawable2D.scalerTexToLog, and sizeOnScreen
            // converts that logical size to screen units.
            size = textureSize * Drawable2D.scalerTexToLog;
            halfSize = new Vector2(size.X / 2, size.Y / 2);
            sizeOnScreen = game.ScreenVectorSize(size);

            randomstartframe = false;
            layerdepth = 0.5f;
            useParticleEmitter = false;
            useTexture = true;

            // The first handler spans the whole logical size from the object's origin. Collided
            // always tests index 0 first, so every setup path adds one.
            collisionHandler.Add(new CollisionHandler2D(Vector2.Zero, size));
        }

        public void InitializeWithParticle(CalnoNorGame game, ParticleEmitter2D particleEmitter)
        {
            Initialize(game);
            
            // Particle objects get a fixed 20 by 20 logical size for culling and collision. tex
            // stays null here, which is why useTexture is false.
            size = new Vector2(20, 20);

            addParticleEmitter(particleEmitter);
            useParticleEmitter = true;
            useTexture = false;

            collisionHandler.Add(new CollisionHandler2D(Vector2.Zero, size));
        }

        public void InitializeWithLabel(CalnoNorGame game, SpriteFont labelFont, TextJustify textJustify, string label)
        {
            Initialize(game);

            this.labelFont = labelFont;
            this.textJustify = textJustify;
            
            // A null label is replaced by an empty string, so MeasureString and DrawString always
            // receive a string.
            if (label != null)
            {
                this.label = label;
            }
            else
            {
                this.label = "";
            }

            useTexture = false;
            useLabel = true;
            useParticleEmitter = false;
            collisionType = CollisionType2D.none;

            // A zero-size handler keeps index 0 present for Collided. size stays zero, so Draw
            // culls labels by their anchor point alone.
            collisionHandler.Add(new CollisionHandler2D(Vector2.Zero, Vector2.Zero));
        }




        /// <summary>
        /// Textures are appended after the first, and elements pick one by texNum; this needs the
        /// tex list created by InitializeWithTexture. Each call overwrites randomstarttexture, and
        /// the shorter overload passes the current value back in.
        /// </summary>
        public void addTexture(CalnoNorGame game, string texname, bool randomstarttexture)
        {
            this.randomstarttexture = randomstarttexture;
            Texture2D tempTex = game.LoadTex(texname);
            tex.Add(tempTex);
        }

        public void addTexture(CalnoNorGame game, string texname)
        {
            addTexture(game, texname, randomstarttexture);
        }

        // adds a copy of the given particle emitter to this object
        public void addParticleEmitter(ParticleEmitter2D particleEmitter)
        {
            if (this.particleEmitter == null)
            {
                this.particleEmitter = new List<ParticleEmitter2D>();
            }
            // calnoNor must already be set, which Initialize does before InitializeWithParticle
            // calls this.
            this.particleEmitter.Add(new ParticleEmitter2D(calnoNor, particleEmitter));
            useParticleEmitter = true;
        }

        /// <summary>
        /// Handler 0 acts as the outer test: if it misses, the result is false and no other handler
        /// is checked. With one handler, its hit is enough. With more, at least one of handlers 1
        /// onward must also hit; for example, with three handlers where 0 hits, 1 misses and 2
        /// hits, the result is true.
        /// </summary>
        public bool Collided(Vector2 pos, Vector2 otherElPos, GameElement2D otherEl)
        {
            bool result = false;
            if (collisionHandler[0].Collided(pos, otherElPos, otherEl) == true)
            {
                if (collisionHandler.Count < 2)
                {
                    result = true;
                }
                else
                {
                    for (int i = 1; i < collisionHandler.Count; i++)
                    {
                        if (collisionHandler[i].Collided(pos, otherElPos, otherEl) == true)
                        {
                            result = true;
                            // Setting the index to Count ends the loop after the first hit.
                            i = collisionHandler.Count;
                        }
                    }
                }
            }
            return result;
        }

        public virtual void addMove(float mx, float my) // adds a "move" command to be executed, in the order it's called
        {
            move.Add(new Vector2(mx, my));
        }

        public virtual void addMoveTo(float mx, float my) // adds a "move to" command to be executed, in the order it's called
        {
            moveto.Add(new Vector2(mx, my));
        }

        /// <summary>
        /// Empty here; subclasses can override it to act on each element.
        /// </summary>
        public virtual void Update(GameElement2D el)
        {

        }

        public void Dispose()
        {
            
        }

        public void Draw(SpriteBatch spriteBatch, GameElement2D el, Vector2 pos, Vector2 cam)
        {
            Vector2 newPos = pos - cam;
            // Draws only if part of the object overlaps the logical screen. For example, with
            // size.X 40 and a logical width of 1280, newPos.X from just above -40 to just below
            // 1280 passes. Label objects keep a zero size, so their anchor must lie strictly
            // inside the screen.
            if (newPos.X < Drawable2D.sizeLogical.X && newPos.X > -size.X && newPos.Y < Drawable2D.sizeLogical.Y && newPos.Y > -size.Y)
            {
                
                if (useTexture == true)
                {
                    // For rotation, the destination is placed at the centre, newPos plus halfSize,
                    // with textureHalfSize as origin. The sprite then turns about its centre,
                    // while its unrotated corner stays at newPos.
                    if (el.rot != 0)
                    {
                        if (el.animated == true)
                        {
                            // The source rectangle picks the element's cell by column and row; for
                            // example, frame (3, 1) with 40 by 40 frames reads from (120, 40).
                            spriteBatch.Draw(tex[el.texNum],
                                        calnoNor.screenRectangle(newPos + halfSize, size),
                                        new Rectangle((int)el.animFrame.X * (int)textureSize.X,
                                                      (int)el.animFrame.Y * (int)textureSize.Y,
                                                      (int)textureSize.X,
                                                      (int)textureSize.Y),
                                        el.color,
                                        el.rot,
                                        textureHalfSize,
                                        SpriteEffects.None,
                                        layerdepth);

                        }
                        else
                        {
                            // Non-animated elements always draw the top-left frame of the sheet.
                            spriteBatch.Draw(tex[el.texNum],
                                        calnoNor.screenRectangle(newPos + halfSize, size),
                                        new Rectangle(0,
                                                      0,
                                                      (int)textureSize.X,
                                                      (int)textureSize.Y),
                                        el.color,
                                        el.rot,
                                        textureHalfSize,
                                        SpriteEffects.None,
                                        layerdepth);
                        }
                    }
                    else
                    {
                        // The unrotated overloads take no layer depth, so layerdepth has no effect
                        // in this branch.
                        if (el.animated == true)
                        {
                            spriteBatch.Draw(tex[el.texNum],
                                        calnoNor.screenRectangle(newPos, size),
                                        new Rectangle((int)el.animFrame.X * (int)textureSize.X,
                                                      (int)el.animFrame.Y * (int)textureSize.Y,
                                                      (int)textureSize.X,
                                                      (int)textureSize.Y),
                                        el.color);
                        }
                        else
                        {
                            spriteBatch.Draw(tex[el.texNum], 
                                        calnoNor.screenRectangle(newPos, size),
                                        new Rectangle(0,
                                                      0,
                                                      (int)textureSize.X,
                                                      (int)textureSize.Y),
                                        el.color);
                        }
                    }
                }
                
                else if (useLabel == true)
                {
                    // Label offsets use the font's measured width in screen pixels, applied after
                    // the anchor is converted with ScreenVector. A 100-pixel label anchored at
                    // screen X 500 starts at 450 when centred and at 400 when right-justified. The
                    // top of the text is always at the anchor's Y.
                    switch (textJustify)
                    {
                        case TextJustify.center:
                            spriteBatch.DrawString(labelFont, label, new Vector2(calnoNor.ScreenVector(newPos).X - (labelFont.MeasureString(label).X / (2)), calnoNor.ScreenVector(newPos).Y), el.color);
                            break;

                        case TextJustify.left:
                            spriteBatch.DrawString(labelFont, label, new Vector2(calnoNor.ScreenVector(newPos).X, calnoNor.ScreenVector(newPos).Y), el.color);
                            break;

                        case TextJustify.right:
                            spriteBatch.DrawString(labelFont, label, new Vector2(calnoNor.ScreenVector(newPos).X - labelFont.MeasureString(label).X, calnoNor.ScreenVector(newPos).Y), el.color);
                            break;
                    }
                }
            }
        }
    }
}
