/*
 * Holds the static mapping between logical game units, texture-authored pixels and physical screen
 * pixels, plus instances that draw a texture region at a logical rectangle. InitializeScaler must
 * run before an instance is built from a texture, because those constructors size themselves with
 * scalerTexToLog, which stays zero until then. Draw turns the instance's rectangle, minus a camera
 * position, into pixels and sends it to the game's shared sprite batch. The colour setters keep
 * color equal to hue times alpha.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace BelvoMex.XD_Drawable2D
{
    public class Drawable2D
    {
        public static GraphicsDeviceManager graphicsDeviceManager;

        public static Vector2 sizeLogical;
        /// <summary>
        /// Size of the area actually drawn into, which sits inside the device size;
        /// InitializeScaler derives it.
        /// </summary>
        public static Vector2 sizePhysical;
        public static Vector2 sizeDevice;
        public static Vector2 sizeTexture;
        public static Vector2 scalerLogToPhy;
        public static Vector2 scalerTexToPhy;
        public static Vector2 scalerTexToLog;
        public static Vector2 scalerPhyToLog;
        public static Vector2 scalerLogToTex;
        public static Vector2 scalerPhyToTex;
        /// <summary>
        /// Pixel position of the drawing area's top-left corner inside the back buffer, which
        /// centres the area.
        /// </summary>
        public static Vector2 offset;
        public static Rectangle fullScreenRectangle;
        public static Rectangle fullScreenRectangleSize;
        public static float ratioPhysical;
        /// <summary>
        /// Set when the texture scale width is 640 or 1920; they select the _SD or _HD texture
        /// variants.
        /// </summary>
        public static bool SD;
        public static bool HD;


        public Texture2D tex;

        public float x;
        public float y;
        public float width;
        public float height;
        /// <summary>
        /// Source rectangle inside tex, in texture pixels; SetTexture resets its size to the whole
        /// texture.
        /// </summary>
        public float regionx;
        public float regiony;
        public float regionWidth;
        public float regionHeight;
        public float textureWidth;
        public float textureHeight;

        /// <summary>
        /// Draw uses color; SetHue and SetAlpha rebuild it from hue and alpha.
        /// </summary>
        public Color hue;
        public float alpha;
        public Color color;
        public float rotation;

        public bool visible;
        public bool widthIsCalculated;
        /// <summary>
        /// True only after SetTexture(string) has loaded the texture through the content manager;
        /// false when a texture object was passed in or cloned.
        /// </summary>
        public bool isTextureOwner;
        public bool isAnimated;
        public bool isObject;
        public bool isRotatable;



        public Drawable2D()
        {
            tex = null;
            x = 0;
            y = 0;
            width = 0;
            height = 0;
            regionx = 0;
            regiony = 0;
            regionWidth = 0;
            regionHeight = 0;
            hue = Color.White;
            alpha = 1;
            color = Color.White;
            rotation = 0;
            visible = true;
            widthIsCalculated = false;
            isTextureOwner = false;
            isAnimated = false;
            isObject = false;
            isRotatable = false;
        }
        
        public Drawable2D(Texture2D tex)
        {
            isTextureOwner = false;
            SetTexture(tex);
            x = 0;
            y = 0;
            // The logical size is the texture's pixel size times scalerTexToLog, so it is zero if
            // InitializeScaler has not run yet.
            width = regionWidth * scalerTexToLog.X;
            height = regionHeight * scalerTexToLog.Y;
            regionx = 0;
            regiony = 0;
            hue = Color.White;
            alpha = 1;
            color = Color.White;
            rotation = 0;
            visible = true;
            isAnimated = false;
            isObject = false;
            isRotatable = false;

        }

        public Drawable2D(string texName)
        {
            // SetTexture(string) sets isTextureOwner back to true, so this assignment does not
            // last.
            isTextureOwner = false;
            SetTexture(texName);
            x = 0;
            y = 0;
            width = regionWidth * scalerTexToLog.X;
            height = regionHeight * scalerTexToLog.Y;
            regionx = 0;
            regiony = 0;
            hue = Color.White;
            alpha = 1;
            color = Color.White;
            rotation = 0;
            visible = true;
            widthIsCalculated = true;
            isAnimated = false;
            isObject = false;
            isRotatable = false;
        }

        public Drawable2D(Texture2D tex, float x, float y)
        {
            isTextureOwner = false;
            SetTexture(tex);
            this.x = x;
            this.y = y;
            width = regionWidth * scalerTexToLog.X;
            height = regionHeight * scalerTexToLog.Y;
            regionx = 0;
            regiony = 0;
            hue = Color.White;
            alpha = 1;
            color = Color.White;
            rotation = 0;
            visible = true;
            widthIsCalculated = true;
            isAnimated = false;
            isObject = false;
            isRotatable = false;
        }

        public Drawable2D(string texName, float x, float y)
        {
            isTextureOwner = false;
            SetTexture(texName);
            this.x = x;
            this.y = y;
            width = regionWidth * scalerTexToLog.X;
            height = regionHeight * scalerTexToLog.Y;
            regionx = 0;
            regiony = 0;
            hue = Color.White;
            alpha = 1;
            color = Color.White;
            rotation = 0;
            visible = true;
            widthIsCalculated = true;
            isAnimated = false;
            isObject = false;
            isRotatable = false;
        }

        public Drawable2D(Texture2D tex, float x, float y, float width, float height)
        {
            isTextureOwner = false;
            SetTexture(tex);
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            regionx = 0;
            regiony = 0;
            hue = Color.White;
            alpha = 1;
            color = Color.White;
            rotation = 0;
            visible = true;
            widthIsCalculated = false;
            isAnimated = false;
            isObject = false;
            isRotatable = false;
        }

        public Drawable2D(string texName, float x, float y, float width, float height)
        {
            isTextureOwner = false;
            SetTexture(texName);
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            regionx = 0;
            regiony = 0;
            hue = Color.White;
            alpha = 1;
            color = Color.White;
            rotation = 0;
            visible = true;
            widthIsCalculated = false;
            isAnimated = false;
            isObject = false;
            isRotatable = false;
        }
        /// <summary>
        /// Shares the texture reference instead of loading it again and never claims ownership. The
        /// clone starts unrotated even when isRotatable is copied as true.
        /// </summary>
        public Drawable2D(Drawable2D drawableToClone)
        {
            tex = drawableToClone.tex;
            x = drawableToClone.x;
            y = drawableToClone.y;
            width = drawableToClone.width;
            height = drawableToClone.height;
            regionx = drawableToClone.regionx;
            regiony = drawableToClone.regiony;
            regionWidth = drawableToClone.regionWidth;
            regionHeight = drawableToClone.regionHeight;
            hue = drawableToClone.hue;
            alpha = drawableToClone.alpha;
            color = drawableToClone.color;
            rotation = 0;
            visible = drawableToClone.visible;
            widthIsCalculated = drawableToClone.widthIsCalculated;
            isTextureOwner = false;
            isAnimated = drawableToClone.isAnimated;
            isObject = drawableToClone.isObject;
            isRotatable = drawableToClone.isRotatable;
        }
        public void Update()
        {
        }

        public void Draw()
        {
            Draw(0, 0);
        }

        public void Draw(float camx, float camy)
        {
            int X, Y, rectWidth, rectHeight;

            // Positions are relative to the camera. As in screenRectangle, width and height are
            // differences of converted edges, so neighbouring drawables meet without gaps. With a
            // scale of 0.8, an offset of 128, x 10, camera 0 and width 5, X is 136 and the width
            // is 4.
            X = (int)((x - camx) * scalerLogToPhy.X + offset.X);
            Y = (int)((y - camy) * scalerLogToPhy.Y + offset.Y);
            rectWidth = (int)((x - camx + width) * scalerLogToPhy.X + offset.X) - X;
            rectHeight = (int)((y - camy + height) * scalerLogToPhy.Y + offset.Y) - Y;
            // The rotation origin is the region's centre in texture pixels. With a destination
            // rectangle, the sprite batch places that origin at X, Y, so rotated drawables are
            // centred on their position.
            if (isRotatable)
                CalnoNorGame.game.spriteBatch.Draw(tex, new Rectangle(X, Y, rectWidth, rectHeight), new Rectangle((int)regionx, (int)regiony, (int)regionWidth, (int)regionHeight), color, rotation, new Vector2(regionWidth * 0.5f, regionHeight * 0.5f), SpriteEffects.None, 0);

            else
                CalnoNorGame.game.spriteBatch.Draw(tex, new Rectangle(X, Y, rectWidth, rectHeight), new Rectangle((int)regionx, (int)regiony, (int)regionWidth, (int)regionHeight), color);
        }

        public static void InitializeGraphicsDevice(Microsoft.Xna.Framework.Game game)
        {
            graphicsDeviceManager = new GraphicsDeviceManager(game);
        }

        /// <summary>
        /// Keeps the drawing area at a 3:2 shape and centres it in the device. When the device is
        /// wider than 3:2, height limits the area: 1280x720 gives 720 × 0.9481482 ≈ 682.7 high by
        /// 1024 wide, at offset (128, about 18.7). Otherwise width limits it: 640x480 gives 576 by
        /// 384, at offset (32, 48). The six scalers convert between logical, texture and physical
        /// sizes on each axis.
        /// </summary>
        public static void InitializeScaler(Vector2 sizeLogical, Vector2 physicalTextureScreenSize, Vector2 sizeDevice)
        {
            SD = (physicalTextureScreenSize.X == 640);
            HD = (physicalTextureScreenSize.X == 1920);

            Drawable2D.sizeLogical = sizeLogical;
            sizeTexture = physicalTextureScreenSize;
            Drawable2D.sizeDevice = sizeDevice;
            ratioPhysical = sizeDevice.X / sizeDevice.Y;

            if (ratioPhysical <= 1.5f)
            {
                sizePhysical.X = sizeDevice.X * 0.90000004f;
                sizePhysical.Y = sizePhysical.X / 1.5f;
            }
            else
            {
                sizePhysical.Y = sizeDevice.Y * 0.9481482f;
                sizePhysical.X = sizePhysical.Y * 1.5f;
            }
            offset = new Vector2((Drawable2D.sizeDevice.X - sizePhysical.X) / 2, (sizeDevice.Y - sizePhysical.Y) / 2);
            fullScreenRectangle = new Rectangle((int)offset.X, (int)offset.Y, (int)sizePhysical.X, (int)sizePhysical.Y);
            fullScreenRectangleSize = new Rectangle(0, 0, (int)sizePhysical.X, (int)sizePhysical.Y);
            scalerLogToPhy = new Vector2(sizePhysical.X / sizeLogical.X, sizePhysical.Y / sizeLogical.Y);
            scalerTexToPhy = new Vector2(sizePhysical.X / physicalTextureScreenSize.X, sizePhysical.Y / physicalTextureScreenSize.Y);
            scalerTexToLog = new Vector2(sizeLogical.X / physicalTextureScreenSize.X, sizeLogical.Y / physicalTextureScreenSize.Y);
            scalerPhyToLog = new Vector2(sizeLogical.X / sizePhysical.X, sizeLogical.Y / sizePhysical.Y);
            scalerLogToTex = new Vector2(physicalTextureScreenSize.X / sizeLogical.X, physicalTextureScreenSize.Y / sizeLogical.Y);
            scalerPhyToTex = new Vector2(physicalTextureScreenSize.X / sizePhysical.X, physicalTextureScreenSize.Y / sizePhysical.Y);

            // Only the preferred size is set here; it takes effect when the device is created or
            // the manager's changes are applied.
            graphicsDeviceManager.PreferredBackBufferWidth = (int)Drawable2D.sizeDevice.X;
            graphicsDeviceManager.PreferredBackBufferHeight = (int)Drawable2D.sizeDevice.Y;
        }

        public void SetTexture(Texture2D texture)
        {
            isTextureOwner = false;
            tex = texture;
            // A null texture gives an empty region instead of failing on tex.Width.
            if (tex == null)
            {
                regionWidth = 0;
                regionHeight = 0;
            }
            else
            {
                regionWidth = tex.Width;
                regionHeight = tex.Height;
            }
        }

        /// <summary>
        /// Loads the _SD, _HD or plain variant, as CalnoNorGame.LoadTex does, and marks this
        /// drawable as owner of what it loaded.
        /// </summary>
        public void SetTexture(string texName)
        {
            isTextureOwner = true;
            if (SD)
                tex = CalnoNorGame.game.Content.Load<Texture2D>(texName + "_SD");
            else if (HD)
                tex = CalnoNorGame.game.Content.Load<Texture2D>(texName + "_HD");
            else
                tex = CalnoNorGame.game.Content.Load<Texture2D>(texName);
            regionWidth = tex.Width;
            regionHeight = tex.Height;
        }
        /// <summary>
        /// Multiplying a Color scales all four channels, so the result is premultiplied: white at
        /// alpha 0.5 becomes about (128, 128, 128, 128). SetColor bypasses this, and the next
        /// SetHue or SetAlpha overwrites its value.
        /// </summary>
        public void SetHue(Color hue)
        {
            this.hue = hue;
            color = hue * alpha;
        }

        public void SetAlpha(float alpha)
        {
            this.alpha = alpha;
            color = hue * alpha;
        }

        public void SetColor(Color color)
        {
            this.color = color;
        }
        /// <summary>
        /// Turning on isRotatable switches Draw to the rotating overload; 0.0174532925 is π/180.
        /// </summary>
        public void setRotationDegrees(float rotationInDegrees)
        {
            isRotatable = true;
            rotation = rotationInDegrees * 0.0174532925f;
        }

        public void setRotationRadians(float rotationInRadians)
        {
            isRotatable = true;
            rotation = rotationInRadians;
        }

        public float getRotationDegrees()
        {
            return (rotation * 57.29578f);
        }

        public float getRotationRadians()
        {
            return (rotation);
        }

        /// <summary>
        /// Overlap of the logical rectangles with strict comparisons; rotation and camera are
        /// ignored, and touching edges do not count as a collision.
        /// </summary>
        public bool Collided(Drawable2D otherObject)
        {
            return x + width > otherObject.x && x < otherObject.x + otherObject.width && y + height > otherObject.y && y < otherObject.y + otherObject.height;
        }

        public void Hide()
        {
            visible = false;
        }

        public void Show()
        {
            visible = true;
        }
        public void Pause()
        {
        }
        public void Resume()
        {
        }
    }
}
