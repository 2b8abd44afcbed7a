/*
 * Runs the game loop and holds shared state that other classes reach through static fields: the
 * running instance, fonts, four player slots and settings. The constructor creates the graphics
 * device manager, picks a device resolution and passes it to Drawable2D's scaler. The coordinate
 * helpers here then read that scaler's static factors. Initialize fills the player slots before
 * base.Initialize runs LoadContent, and Update only proceeds while the storage handler reports its
 * device ready.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace BelvoMex
{
    public class CalnoNorGame : Microsoft.Xna.Framework.Game

    {
        string gameName;
        public int maxPlayers;
        public int activePlayers;
        public bool useKeyboard;
        public HighScoreList highScoreList;
        public SpriteBatch spriteBatch;
        public Random rn;
        /// <summary>
        /// Set to the running instance in the constructor, so Drawable2D and other classes can
        /// reach the content manager and sprite batch without being handed a reference.
        /// </summary>
        public static CalnoNorGame game;
        /// <summary>
        /// Up to ten fonts, in the order addGameFont loads them; gameFonts counts the filled slots,
        /// so the font loaded in LoadContent is index 0.
        /// </summary>
        public static SpriteFont[] gameFont;
        public static int gameFonts;
        public static bool exitGame;
        public static Player[] player;
        public static WindowsGameSettings windowsGameSettings;

        public CalnoNorGame(string gameName, Vector2 sizeLogical, Vector2 logicalTextureScaleSize, Vector2 sizeDevice, bool isFullScreen)
        {
            // This has to come first so static users of game work. The device manager must exist
            // before setScreenSize, because InitializeScaler writes its preferred back buffer
            // size.
            game = this;
            XD_Drawable2D.Drawable2D.InitializeGraphicsDevice(this);
            XD_Storage.StorageHandler.gamerServices = new GamerServicesComponent(this);
            Components.Add(XD_Storage.StorageHandler.gamerServices);

            // Any device size other than 640x480, 1280x720 or 1920x1080 falls back to 1280x720. A
            // supported size is used as given unless the desktop display is 640 wide, which forces
            // 640x480.
            if (sizeDevice != new Vector2(640, 480) && sizeDevice != new Vector2(1280, 720) && sizeDevice != new Vector2(1920, 1080))
                setScreenSize(sizeLogical, logicalTextureScaleSize, new Vector2(1280, 720));
            else
                if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width == 640)
                    setScreenSize(sizeLogical, logicalTextureScaleSize, new Vector2(640, 480));
                else
                    setScreenSize(sizeLogical, logicalTextureScaleSize, sizeDevice);

            this.gameName = gameName;
            Content.RootDirectory = "Content";

            XD_Storage.StorageHandler.Initialize(gameName);
            AudioHandler.InitAudioHandler();
            gameFont = new SpriteFont[10];

            rn = new Random();

        }


        protected override void Initialize()
        {
            // The slots are filled here so players exist before LoadContent, which base.Initialize
            // runs.
            player = new Player[4];
            for (int i = 0; i < 4; i++)
                player[i] = new Player(this);
            base.Initialize();
        }


        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            addGameFont("Fonts\\gameFont");

            Services.AddService(typeof(SpriteBatch), spriteBatch);
            XD_Storage.StorageHandler.blankGamerPicture = LoadTex("spr_noGamer");
        }


        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            // While the storage device is not ready, the whole update is skipped, base.Update
            // included. Otherwise the order is game logic, audio, players, then components.
            if (XD_Storage.StorageHandler.StorageDeviceOK(gameTime))
            {
                GameSpecificUpdate(gameTime);
                AudioHandler.Update(gameTime);

                for (int i = 0; i < 4; i++)
                    player[i].Update(gameTime);
                base.Update(gameTime);
            }
        }

        protected void setScreenSize(Vector2 sizeLogical, Vector2 sizeTexture, Vector2 sizeDevice)
        {
            XD_Drawable2D.Drawable2D.InitializeScaler(sizeLogical, sizeTexture, sizeDevice);
        }

        /// <summary>
        /// Maps a logical rectangle to pixels. The width is the converted right edge minus the
        /// converted left edge, so rectangles sharing an edge meet without a gap after truncation.
        /// With a scale of 0.8 and an offset of 128, x = 10 and width = 5 give X = 136, a right
        /// edge of 140 and a width of 4.
        /// </summary>
        public Rectangle screenRectangle(float x, float y, float width, float height)
        {
            int X, Y, rectWidth, rectHeight;

            X = (int)(x * XD_Drawable2D.Drawable2D.scalerLogToPhy.X + XD_Drawable2D.Drawable2D.offset.X);
            Y = (int)(y * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y + XD_Drawable2D.Drawable2D.offset.Y);
            rectWidth = (int)((x + width) * XD_Drawable2D.Drawable2D.scalerLogToPhy.X + XD_Drawable2D.Drawable2D.offset.X) - X;
            rectHeight = (int)((y + height) * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y + XD_Drawable2D.Drawable2D.offset.Y) - Y;

            return (new Rectangle(X, Y, rectWidth, rectHeight));
        }
        public Rectangle screenRectangle(Vector2 pos, Vector2 size)
        {
            return (screenRectangle(pos.X, pos.Y, size.X, size.Y));
        }

        public Rectangle screenRectangle(Vector2 pos, float width, float height)
        {
            return (screenRectangle(pos.X, pos.Y, width, height));
        }

        public Rectangle screenRectangle(Vector2 pos, int width, int height)
        {
            return (screenRectangle(pos.X, pos.Y, width, height));
        }
        /// <summary>
        /// Only the position is logical here. The size is the texture's own pixel size times
        /// scalerTexToPhy, so the texture shows at its authored scale.
        /// </summary>
        public Rectangle screenRectangle(Vector2 pos, Texture2D tex)
        {
            int x, y, rectWidth, rectHeight;

            x = (int)(pos.X * XD_Drawable2D.Drawable2D.scalerLogToPhy.X + XD_Drawable2D.Drawable2D.offset.X);
            y = (int)(pos.Y * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y + XD_Drawable2D.Drawable2D.offset.Y);
            rectWidth = (int)(tex.Width * XD_Drawable2D.Drawable2D.scalerTexToPhy.X);
            rectHeight = (int)(tex.Height * XD_Drawable2D.Drawable2D.scalerTexToPhy.Y);

            return (new Rectangle(x, y, rectWidth, rectHeight));
        }
        public Rectangle screenRectangle(int x, int y, int width, int height)
        {
            return (screenRectangle((float)x, (float)y, (float)width, (float)height));
        }
        public Rectangle screenRectangle(Rectangle rect)
        {
            return (screenRectangle((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height));
        }
        /// <summary>
        /// Scales width and height directly, so the size depends only on the size passed and not on
        /// the position. It can differ by one pixel from screenRectangle at the same place.
        /// </summary>
        public Rectangle screenRectangleForcedSize(float x, float y, float width, float height)
        {
            int X, Y, rectWidth, rectHeight;

            X = (int)(x * XD_Drawable2D.Drawable2D.scalerLogToPhy.X + XD_Drawable2D.Drawable2D.offset.X);
            Y = (int)(y * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y + XD_Drawable2D.Drawable2D.offset.Y);
            rectWidth = (int)(width * XD_Drawable2D.Drawable2D.scalerLogToPhy.X);
            rectHeight = (int)(height * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y);

            return (new Rectangle(X, Y, rectWidth, rectHeight));
        }
        public Rectangle screenRectangleForcedSize(Vector2 pos, Vector2 size)
        {
            return (screenRectangleForcedSize(pos.X, pos.Y, size.X, size.Y));
        }

        public Vector2 ScreenVector(int x, int y)
        {
            int X, Y;
            X = (int)(x * XD_Drawable2D.Drawable2D.scalerLogToPhy.X + XD_Drawable2D.Drawable2D.offset.X);
            Y = (int)(y * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y + XD_Drawable2D.Drawable2D.offset.Y);
            return (new Vector2((float)X, (float)Y));
        }

        public Vector2 ScreenVector(float x, float y)
        {
            int X, Y;
            X = (int)(x * XD_Drawable2D.Drawable2D.scalerLogToPhy.X + XD_Drawable2D.Drawable2D.offset.X);
            Y = (int)(y * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y + XD_Drawable2D.Drawable2D.offset.Y);
            return (new Vector2((float)X, (float)Y));
        }

        public Vector2 ScreenVector(Vector2 vec)
        {
            int X, Y;
            X = (int)(vec.X * XD_Drawable2D.Drawable2D.scalerLogToPhy.X + XD_Drawable2D.Drawable2D.offset.X);
            Y = (int)(vec.Y * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y + XD_Drawable2D.Drawable2D.offset.Y);
            return (new Vector2((float)X, (float)Y));
        }

        /// <summary>
        /// Scales a logical length without adding the offset, for sizes and displacements rather
        /// than positions.
        /// </summary>
        public Vector2 ScreenVectorSize(int x, int y)
        {
            int X, Y;
            X = (int)(x * XD_Drawable2D.Drawable2D.scalerLogToPhy.X);
            Y = (int)(y * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y);
            return (new Vector2((float)X, (float)Y));
        }

        public Vector2 ScreenVectorSize(float x, float y)
        {
            int X, Y;
            X = (int)(x * XD_Drawable2D.Drawable2D.scalerLogToPhy.X);
            Y = (int)(y * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y);
            return (new Vector2((float)X, (float)Y));
        }

        public Vector2 ScreenVectorSize(Vector2 vec)
        {
            int X, Y;
            X = (int)(vec.X * XD_Drawable2D.Drawable2D.scalerLogToPhy.X);
            Y = (int)(vec.Y * XD_Drawable2D.Drawable2D.scalerLogToPhy.Y);
            return (new Vector2((float)X, (float)Y));
        }

        /// <summary>
        /// Gives radians measured clockwise from straight up (negative Y, as screen Y grows
        /// downward), from -π to π; for example, (1, 0) gives π/2. A zero vector returns 0 instead
        /// of being normalised, which would divide by zero.
        /// </summary>
        public float AngleFromVector(Vector2 vec)
        {
            if (vec == Vector2.Zero)
                return (0);

            vec.Normalize();
            return((float)Math.Atan2((double)vec.X, (double)-vec.Y));
        }
        /// <summary>
        /// Inverse of AngleFromVector: 0 gives (0, -1), pointing up, and π/2 gives (1, 0).
        /// </summary>
        public Vector2 VectorFromAngle(float angle)
        {
            return (new Vector2((float)Math.Sin(angle), -(float)Math.Cos(angle)));
        }
        protected virtual void GameSpecificUpdate(GameTime gameTime)
        {
        }

        public virtual void deleteAllPlayers()
        {
            activePlayers = 0;
            for (int i = 0; i < 4; i++)
                player[i].active = false;
        }

        public virtual void deleteAllPlayersExceptFirst()
        {
            activePlayers = 1;
            for (int i = 1; i < 4; i++)
                player[i].active = false;
        }

        /// <summary>
        /// Keeps an already active slot 0. Otherwise controllers are polled first, and because ||
        /// short-circuits, the keyboard is only tried when no controller pressed select.
        /// </summary>
        public virtual bool addFirstPlayer()
        {
            bool joinResult = false;
            if (player[0].active)
                joinResult = true;
            else
                joinResult = addFirstPlayerXBox() || addFirstPlayerKeyboard();

            return (joinResult);
        }

        /// <summary>
        /// Returns false while windowsGameSettings is null. A select press on the keyboard pad
        /// replaces slot 0 with a new Player bound to that pad and sets useKeyboard.
        /// </summary>
        protected virtual bool addFirstPlayerKeyboard()
        {
            if (windowsGameSettings == null)
                return false;
            Gpad pad = new KeyboardGpad(this, PlayerIndex.One, windowsGameSettings);
            if (pad.MenuButtonPressed(false, false) != ButtonPress.Select)
                return false;
            player[0] = new Player(this);
            player[0].active = true;
            player[0].gpad = pad;
            activePlayers = 1;
            useKeyboard = true;
            return true;
        }

        /// <summary>
        /// Polls from controller four down to one without stopping, and each match replaces slot 0
        /// again. So when several controllers press select in the same frame, the lowest index is
        /// kept. The player gets a new Gpad for that index rather than the one that was polled.
        /// </summary>
        protected virtual bool addFirstPlayerXBox()
        {
            bool joinResult = false;
            for (PlayerIndex pcIndex = PlayerIndex.Four; pcIndex >= PlayerIndex.One; pcIndex--)
            {
                Gpad pad = new Gpad(this, pcIndex);
                ButtonPress button = pad.MenuButtonPressed(false, false);
                if (button == ButtonPress.Select)
                {
                    player[0] = new Player(this);
                    player[0].active = true;
                    player[0].gpad = new Gpad(this, pcIndex);
                    activePlayers = 1;
                    joinResult = true;
                }
            }

            return (joinResult);
        }
        /// <summary>
        /// The suffix follows the SD and HD flags that InitializeScaler sets from the texture scale
        /// width; with neither flag set, the plain name is loaded.
        /// </summary>
        public Texture2D LoadTex(string texName)
        {
            if (XD_Drawable2D.Drawable2D.SD)
                return (Content.Load<Texture2D>(texName + "_SD"));
            else if (XD_Drawable2D.Drawable2D.HD)
                return (Content.Load<Texture2D>(texName + "_HD"));

            return (Content.Load<Texture2D>(texName));
        }

        public virtual void addPlayers(int maxPlayers)
        {
        }
        /// <summary>
        /// Picks a variant from the physical drawing width, not the device width. A 1280x720 device
        /// draws 1024 wide and gets _droid; 1920x1080 draws 1536 wide and gets _720. Once ten fonts
        /// are loaded, further calls load nothing.
        /// </summary>
        public void addGameFont(string name)
        {
            float x = XD_Drawable2D.Drawable2D.sizePhysical.X;

            string fontName = name;
            if (x >= 1920)
                fontName = fontName + "_1080";
            else if (x >= 1280)
                fontName = fontName + "_720";
            else if (x >= 1137)
                fontName = fontName + "_ip4";
            else if (x >= 853)
                fontName = fontName + "_droid";
            else if (x >= 720)
                fontName = fontName + "_vga";
            else
                fontName = fontName + "_ip3";

            if (gameFonts < 10)
                gameFont[gameFonts++] = Content.Load<SpriteFont>(fontName);
        }

        /// <summary>
        /// Rewrites the texture in place and returns the same instance. Each pixel is rebuilt
        /// opaque and then multiplied by its alpha, which scales all four channels. Alpha therefore
        /// returns to its old value while the colour becomes premultiplied: (200, 100, 50, 128)
        /// turns into about (100, 50, 25, 128).
        /// </summary>
        public Texture2D PreMultiplyAlpha(Texture2D tex)
        {
            Color[] pixelColor = new Color[tex.Width * tex.Height];
            tex.GetData<Color>(pixelColor);

            for (int i = 0; i < pixelColor.Length; i++)
            {
                Color pixel = pixelColor[i];
                pixelColor[i] = new Color((int)pixel.R, (int)pixel.G, (int)pixel.B) * (pixel.A / 255f);
            }

            tex.SetData<Color>(pixelColor);
            return (tex);
        }
        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }
    }
}
