/*
 * Builds part of a vertical shooter-platformer: a spread weapon, the program entry point, four
 * level layouts, a moving spike element and a laser message screen. MultiShot's Update moves the
 * shot and widens its four side projectiles each frame, Collided turns off whichever parts were
 * hit, and Draw renders the parts still visible. Main stores a static settings object and then
 * builds and runs the game, which is disposed once Run returns. Each level constructor follows the
 * same fixed order: reset the score, set visuals and title, add armadas, place the start marker
 * and platforms, fill popup text, feed 30-character grid rows, commit them and start the music.
 */
using System.Linq;

using BelvoMex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace HostileHustle
{
    /// <summary>
    /// A shot made of a centre part plus four side projectiles that share the shot's Y position but
    /// drift sideways by their own offsets, so it fans out as it climbs; each part can be hit and
    /// hidden on its own.
    /// </summary>
    public class MultiShot : Weapon
    {
        /// <summary>
        /// Sideways displacement of each side projectile from pos; only X ever grows, and offsets 2
        /// and 4 are subtracted from pos, so they mirror 1 and 3 to the other side.
        /// </summary>
        public Vector2 scatterOffset1;
        public Vector2 scatterOffset2;
        public Vector2 scatterOffset3;
        public Vector2 scatterOffset4;
        /// <summary>
        /// Amount added to each offset's X per frame; fixed at construction.
        /// </summary>
        public float scatterOffsetSpeed1;
        public float scatterOffsetSpeed2;
        public float scatterOffsetSpeed3;
        public float scatterOffsetSpeed4;
        /// <summary>
        /// Sprite rotation for each side projectile, taken from its per-frame travel vector so the
        /// sprite faces the way it moves.
        /// </summary>
        public float scatterAngle1;
        public float scatterAngle2;
        public float scatterAngle3;
        public float scatterAngle4;
        /// <summary>
        /// precisionDamageToShip equal to 1 gives a random spread per shot; any other value gives
        /// the fixed spread 4, 4, 8, 8 for the vertical speed of 8.
        /// </summary>
        public MultiShot(CalnoNorGame game, XD_Game2D.GameObj2D gameObj2D, Vector2 pos, int precisionDamageToShip) : base(game, gameObj2D, pos)
        {
            // Only side projectiles 0 and 1 are switched on here; indices 2 and 3 keep whatever
            // the base class set.
            Visible2[0] = true;
            Visible2[1] = true;
            scatterOffset1 = new Vector2(0.0f, 0.0f);
            scatterOffset2 = new Vector2(0.0f, 0.0f);
            scatterOffset3 = new Vector2(0.0f, 0.0f);
            scatterOffset4 = new Vector2(0.0f, 0.0f);

            // Only speed.Y is used: Update subtracts it from pos.Y each frame, so the shot climbs
            // 8 units per frame toward smaller Y.
            speed = new Vector2(0.0f, 8.0f);

            // Projectiles 1 and 2 are scaled from half the vertical speed and projectiles 3 and 4
            // from the full speed, so the outer pair is allowed a wider angle than the inner pair.
            if (precisionDamageToShip == 1)
            {
                scatterOffsetSpeed1 = (float)rn.NextDouble() * speed.Y * 0.5f;
                scatterOffsetSpeed2 = (float)rn.NextDouble() * speed.Y * 0.5f;
                scatterOffsetSpeed3 = (float)rn.NextDouble() * (float)speed.Y;
                scatterOffsetSpeed4 = (float)rn.NextDouble() * (float)speed.Y;
            }
            else
            {
                // Fixed spread example: speeds 4, 4, 8, 8. After 10 frames the shot has risen 80,
                // projectile 1 is 40 to one side, projectile 2 is 40 to the other, and projectiles
                // 3 and 4 are 80 out on each side.
                scatterOffsetSpeed1 = speed.Y * 0.5f;
                scatterOffsetSpeed2 = speed.Y * 0.5f;
                scatterOffsetSpeed3 = speed.Y;
                scatterOffsetSpeed4 = speed.Y;
            }

            // Each vector is exactly one frame's movement of that projectile: sideways speed,
            // signed to match whether its offset is added or subtracted, and -speed.Y. Example:
            // (4, -8) for projectile 1 and (-8, -8) for projectile 4 in the fixed spread.
            scatterAngle1 = calnoNor.AngleFromVector(new Vector2(scatterOffsetSpeed1, -speed.Y));
            scatterAngle2 = calnoNor.AngleFromVector(new Vector2(-scatterOffsetSpeed2, -speed.Y));
            scatterAngle3 = calnoNor.AngleFromVector(new Vector2(scatterOffsetSpeed3, -speed.Y));
            scatterAngle4 = calnoNor.AngleFromVector(new Vector2(-scatterOffsetSpeed4, -speed.Y));
        }
        /// <summary>
        /// Tests all five parts against the other element with the same collision handler. Every
        /// test runs before any visibility changes, so a single call can take out several parts at
        /// once. Returns true if any part hit.
        /// </summary>
        public override sealed bool Collided(Vector2 otherElPos, XD_Game2D.GameElement2D otherEl)
        {
            // A part that is already hidden counts as not colliding, so a spent part cannot hit
            // twice.
            bool collided0 = Visible ?
                  gameObj2D.collisionHandler[0].Collided(pos, otherElPos, otherEl)
                : false;

            // Side projectiles are tested at pos shifted by their offset, using the same signs
            // that Draw uses, so the hit area follows the drawn sprite.
            bool collided2_0 = Visible2[0] ?
                gameObj2D.collisionHandler[0].Collided(pos + scatterOffset1, otherElPos, otherEl)
                : false;

            bool collided2_1 = Visible2[1] ?
                gameObj2D.collisionHandler[0].Collided(pos - scatterOffset2, otherElPos, otherEl)
                : false;

            bool collided2_2 = Visible2[2] ?
                gameObj2D.collisionHandler[0].Collided(pos + scatterOffset3, otherElPos, otherEl)
                : false;

            bool collided2_3 = Visible2[3] ?
                gameObj2D.collisionHandler[0].Collided(pos - scatterOffset4, otherElPos, otherEl)
                : false;

            // Only the parts that hit are switched off; the rest of the shot keeps flying.
            if (collided0)
                Visible = false;
            if (collided2_0)
                Visible2[0] = false;
            if (collided2_1)
                Visible2[1] = false;
            if (collided2_2)
                Visible2[2] = false;
            if (collided2_3)
                Visible2[3] = false;
            // The whole object is hidden only once the centre part and all four side projectiles
            // are gone.
            if (!Visible && !Visible2[0] && !Visible2[1] && !Visible2[2] && !Visible2[3])
                Hide();

            return collided0 || collided2_0 || collided2_1 || collided2_2 || collided2_3;
        }

        /// <summary>
        /// Advances the shot one frame: climb, drop it once it has gone far past the player, widen
        /// the spread, then run the base update.
        /// </summary>
        public override sealed void Update(XD_Platformer2D.PlatformerPlayer player_el)
        {
            pos.Y -= speed.Y;
            // Culls the shot once it is more than 800 units above the player in Y. Example: with
            // the player at Y 1000, the shot is removed when pos.Y drops below 200.
            if (pos.Y < player_el.pos.Y - 800)
            {
                Visible2[0] = false;
                Visible2[1] = false;
                Visible2[2] = false;
                Visible2[3] = false;
                Hide();
            }

            // The offsets grow every frame whether or not their projectile is still visible, so
            // the spread keeps widening until the shot is removed.
            scatterOffset1.X += scatterOffsetSpeed1;
            scatterOffset2.X += scatterOffsetSpeed2;
            scatterOffset3.X += scatterOffsetSpeed3;
            scatterOffset4.X += scatterOffsetSpeed4;

            // The base update runs last, after this frame's position and offsets are set.
            base.Update(player_el);
        }

        /// <summary>
        /// Queues one rotated sprite for each visible side projectile, in camera space, with the
        /// same texture, size and layer depth for all.
        /// </summary>
        public override sealed void Draw(Vector2 cam)
        {
            SpriteBatch spriteBatch = calnoNor.spriteBatch;

            // Converts world position to screen space by subtracting the camera. Adding halfSize
            // to the destination and using halfSize as the rotation origin keeps each sprite
            // rotating about its centre.
            Vector2 pos2D = pos - cam;

            //4 projectiles from top view

            if (Visible2[0])
                spriteBatch.Draw(gameObj2D.tex[texNum], calnoNor.screenRectangle(pos2D + gameObj2D.halfSize + scatterOffset1, gameObj2D.size)
                    , new Rectangle(0, 0, (int)gameObj2D.textureSize.X, (int)gameObj2D.textureSize.Y)
                    , color, scatterAngle1, gameObj2D.halfSize, 0, gameObj2D.layerdepth);

            // Projectiles 2 and 4 subtract their offsets and use mirrored angles, placing them on
            // the opposite side from 1 and 3.
            if (Visible2[1])
                spriteBatch.Draw(gameObj2D.tex[texNum], calnoNor.screenRectangle(pos2D + gameObj2D.halfSize - scatterOffset2, gameObj2D.size)
                    , new Rectangle(0, 0, (int)gameObj2D.textureSize.X, (int)gameObj2D.textureSize.Y)
                    , color, scatterAngle2, gameObj2D.halfSize, 0, gameObj2D.layerdepth);

            if (Visible2[2])
                spriteBatch.Draw(gameObj2D.tex[texNum], calnoNor.screenRectangle(pos2D + gameObj2D.halfSize + scatterOffset3, gameObj2D.size)
                , new Rectangle(0, 0, (int)gameObj2D.textureSize.X, (int)gameObj2D.textureSize.Y)
                , color, scatterAngle3, gameObj2D.halfSize, 0, gameObj2D.layerdepth);

            if (Visible2[3])
                spriteBatch.Draw(gameObj2D.tex[texNum], calnoNor.screenRectangle(pos2D + gameObj2D.halfSize - scatterOffset4, gameObj2D.size)
                    , new Rectangle(0, 0, (int)gameObj2D.textureSize.X, (int)gameObj2D.textureSize.Y)
                    , color, scatterAngle4, gameObj2D.halfSize, 0, gameObj2D.layerdepth);

            // The base draw runs after the four side sprites are queued.
            base.Draw(cam);
        }
    }

    static class Program
    {
        /// <summary>
        /// Runs both setup steps in order: the static Windows settings are assigned before runXbox
        /// builds and runs the game.
        /// </summary>
        static void Main(string[] args)
        {
            //Use the following line in main to run windows version
            runWindows();

            //Use the following line in main to run Xbox or Windows XNA version
            runXbox();
        }
        /// <summary>
        /// Only stores a new settings object in a static field on CalnoNorGame; it does not start
        /// the game.
        /// </summary>
        static void runWindows()
        {
            CalnoNorGame.windowsGameSettings = new WindowsGameSettings();
        }
        static void runXbox()
        {
            // Both of these sizes are 1280 wide by about 853.3 high (1280 × 0.6666666), a 3:2
            // frame.
            Vector2 sizeInPixels2 = new Vector2(1280, 1280 * 0.6666666f);
            Vector2 sizeInPixels = new Vector2(1280, 1280 * 0.6666666f);

            // A 1280 × 720 (16:9) size, passed alongside the 3:2 sizes.
            Vector2 sizeInPixels1 = new Vector2(1280, 720);

            bool splitScreenForTouch = false;
            // The using block disposes the game once Run returns.
            using (HostileHustle.VELLARIXGame game = new HostileHustle.VELLARIXGame(false, sizeInPixels2, sizeInPixels, sizeInPixels1, 
                splitScreenForTouch))
            {
                game.Run();
            }
        }
    }
    public class Level_25 : PlatformerLevelMaker
    {
        /// <summary>
        /// Level setup runs entirely in the constructor. The three integers passed to the base
        /// differ in each level and are used as given.
        /// </summary>
        public Level_25(CalnoNorGame game, int gameSlotNum) : base(game, gameSlotNum, 32, 0, 128)
        {
            CalnoNorGame.player[0].levelScore = 0;
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 0, "StarsFG", "StarsEerieBG");
            levelNameString = "LEVEL 25";
            // Adds two armadas. The row tags arm1 and arm0 appear later, top to bottom, matching
            // this count.
            enemyArmada.Add(new Armada_PatrollerHomerX(calnoNor, 0, 3, 37, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 2));
            enemyArmada.Add(new Armada_EverythingCluster(calnoNor, 0, 3, 37, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 2));
            // The obj[objs - 1] lines that follow act on the last entry, which must be the one Obj
            // just added. No other object may be registered between these calls.
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.NONE;
            obj[objs - 1].colResult = 50;
            // el[els - 1] is the element PlatEl just added. Here it is moved down by half a grid
            // cell; Level_14 leaves its copy unshifted.
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * 0.5f;
            // The prompt names the jump control to match the input in use: SPACE with a keyboard,
            // A otherwise.
            string v = "A";
            if (calnoNor.useKeyboard)
                v = "SPACE";
            popupString[0][0] = "LEVEL 25:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Out of My Element\"";
            popupString[0][3] = "Part 2 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + v + " to jump up and start level!";
            // Each array alternates values. Here the first values step -5, 5, 15, 25 at a fixed
            // -5, and the next call repeats that row at 0, laying two rows of four platforms 10
            // apart.
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5,  5, -5, 15, -5, 25, -5,   });
            PlatElsNoTriggers(plat10obj, new int[] { -5,  0,  5,  0, 15,  0, 25,  0,   });
            // Each row is a 30-character grid before the |, followed by space-separated tokens.
            // The rows are fed in order, so moving or removing a row shifts every row after it.
            processLevelString("        +            +        | 1,00 1,00");
            processLevelString("       +++    p.    +++       | 1,00 ++06");
            processLevelString("        +    =---    +        | 1,00 1,25 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("?----     =---++=---     ?----| 1,00 ++06");
            processLevelString("             ~  ~           <f| 1,25");
            processLevelString("            +~  ~+            | 1,25 1,25");
            processLevelString("f>          +~  ~+            | 1,25 ++02");
            processLevelString(" +++         v  v         +++ | 1,25 ++07");
            processLevelString(" +++         =---         +++ | 1,25 1,25 1,25 1,50 1,25 1,25 1,25");
            processLevelString("f>          +~  ~+            | 1,50 ++02");
            processLevelString(" ?---       +~  ~+       ?--- | 1,50 1,50 1,50 1,50");
            processLevelString("            +~  ~+          <f| 1,50 ++02");
            processLevelString(" +++         v  v         +++ | 1,50 ++07");
            // A row can mix tags such as enet, snet and armN with its numeric tokens. This level
            // uses the order enet, snet, enet.
            processLevelString(" +++         =---         +++ | enet 1,50 1,50 1,50 1,75 1,50 1,50 1,50");
            processLevelString("            +~  ~+          <f| 1,75 ++02");
            processLevelString("            +~  ~+            | 1,75 1,75");
            processLevelString("f>          +~  ~+            | 1,75 ++02");
            processLevelString("  +          v  v          +  | 1,75 ++03");
            processLevelString(" +++         =---         +++ | 1,75 ++06");
            processLevelString("  +         +    +         +  | 1,75 0,00 0,00 1,75");
            processLevelString("           +      +           | 0,00 0,00");
            // Rows with no grid symbols can still carry tags, as the arm rows here do.
            processLevelString("                              | arm1");
            processLevelString("            =--=--            | snet 0,00 0,00");
            processLevelString("       +              +       | 0,25 0,25");
            processLevelString("        +            +        | 0,25 0,25");
            processLevelString("         +          +         | 0,25 0,25");
            processLevelString("          =---------          | 0,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("     ++      +  +      ++     | 0,50 0,50 0,50 0,50 0,50 0,50");
            processLevelString("    +  +      ++      +  +   +| 0,50 0,50 0,50 0,50 0,50 0,50 0,75");
            processLevelString(" +  ?---     ?---     ?---   +| 0,75 0,50 0,50 0,50 0,75");
            processLevelString("+++                          +| 0,75 0,75 0,75 0,75");
            processLevelString(" +                           +| 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("            =--=--            | enet 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("=--      ?--      ?--      =--| 0,75 0,75 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");
            // Called once, after every row has been fed in, to finish the level from the
            // accumulated rows.
            commitLevelString();

            // The background song starts last, after the level is built.
            AudioHandler.SetAndStartBackSong("wastedlife");
        }
    }
    public class Level_14 : PlatformerLevelMaker
    {
        /// <summary>
        /// Follows the same setup order as Level_25 but adds three armadas and does not shift the
        /// start element.
        /// </summary>
        public Level_14(CalnoNorGame game, int gameSlotNum) : base(game, gameSlotNum, 0, 128, 35)
        {
            CalnoNorGame.player[0].levelScore = 0;
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 5, "StarsFG", "StarsBG");
            levelNameString = "LEVEL 14";
            // Three armadas with different integer arguments; the row tags arm2, arm1 and arm0
            // appear top to bottom to match.
            enemyArmada.Add(new Armada_PatrollersArmorRow(calnoNor, 0, 3, 77, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 15));
            enemyArmada.Add(new Armada_2MartinisDroppers(calnoNor, 0, 3, 112, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 16));
            enemyArmada.Add(new Armada_Oval(calnoNor, 0, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 16));
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.NONE;
            obj[objs - 1].colResult = 50;
            PlatEl(15, -3);
            string v = "A";
            if (calnoNor.useKeyboard)
                v = "SPACE";
            popupString[0][0] = "LEVEL 14:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Through the Dust of Deimos\"";
            popupString[0][3] = "Part 2 of 2";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + v + " to jump up and start level!";
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5, });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0, });
            // The opening rows use the same 30-character width, with one token per placed symbol
            // or a ++NN token.
            processLevelString("         +          +         | 2,00 ++01");
            processLevelString("        +++        +++        | 2,00 ++05");
            processLevelString("         +          +         | 2,00 2,00");
            processLevelString("                              |");
            processLevelString("             ^p ^             | 2,00 2,00 2,00");
            processLevelString("          =---------          | 2,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm2");
            processLevelString("=---=---                      | 1,00 1,00");
            processLevelString("        +                     | 1,00");
            processLevelString("         +                    | 1,00");
            processLevelString("f>        +                   | 1,15 1,00");
            processLevelString("                              |");
            processLevelString("          =--=--         ++++ | enet 1,14 1,15 1,30 1,30 1,30 1,30");
            processLevelString("                         ++++ | 1,30 1,30 1,30 1,30");
            processLevelString("                              |");
            processLevelString("                           S  | 1,30");
            processLevelString("  +              =--=--       | 1,75 1,30 1,30");
            processLevelString(" +++                          | 1,75 1,75 1,75");
            processLevelString("+++++                         | 1,75 1,75 1,75 1,75 1,75");
            processLevelString(" +++                          | 1,75 1,75 1,75");
            processLevelString("  +                     h~~~~~| 1,75 1,45");
            processLevelString("               +++++    =--=--| 1,45 ++04 1,45 ++01");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // A single row can carry several tags before its numeric tokens, here both snet and
            // arm1.
            processLevelString("   =--    =--=--    =--=--    | snet arm1 0,00 1,75 1,75 1,60 1,60");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString(" B    +++++                   | 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("      ?----                   | 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("           ?5---              | 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                +++++         | 0,00 0,00 0,00 0,00 0,00");
            processLevelString("                ?1---  + + + +| enet 0,00 0,00 0,00 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                       + + + +| 0,00 0,00 0,00 0,00");
            processLevelString("                              |");
            processLevelString("               +      =---=---| 0,25 0,00 0,00");
            processLevelString("              +++             | 0,25 0,25 0,25");
            processLevelString("               +              | 0,25");
            processLevelString("          +                   | 0,25");
            processLevelString("         +++                  | 0,25 0,25 0,25");
            processLevelString("         =----   =----        | snet 0,25 0,25");
            processLevelString("                              |");
            processLevelString("   +   +                      | 0,50 0,50");
            processLevelString("   +   +                      | 0,50 0,50");
            processLevelString("                              |");
            processLevelString("   =----                      | 0,50");
            processLevelString("                       +++++++| 0,75 0,75 0,75 0,75 0,75 0,75 0,75");
            processLevelString("                              |");
            processLevelString("              M               | 0,75");
            processLevelString("         h~~~~~           ^   | 0,75 0,75");
            processLevelString("      =----=---        =---=--| 0,75 0,75 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");
            // Commits after the final arm0 row, so every tag has been read before the level is
            // finished.
            commitLevelString();

            AudioHandler.SetAndStartBackSong("wastedlife");
        }
    }
    public class Level_03 : PlatformerLevelMaker
    {
        /// <summary>
        /// Same construction order as the other levels. The start element is shifted down half a
        /// cell, as in Level_25 and Level_24.
        /// </summary>
        public Level_03(CalnoNorGame game, int gameSlotNum) : base(game, gameSlotNum, 128, 45, 0)
        {
            CalnoNorGame.player[0].levelScore = 0;
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 0, "RustFG", "StarsBG");
            levelNameString = "LEVEL 3";
            // The last argument differs for each armada (43, 44, 45), unlike the repeated values
            // in Level_25.
            enemyArmada.Add(new Armada_PatrollersZigzags(calnoNor, 0, 3, 0, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 43));
            enemyArmada.Add(new Armada_3Martinis(calnoNor, 0, 3, 21, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 44));
            enemyArmada.Add(new Armada_BigZ(calnoNor, 0, 3, 41, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 45));
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.NONE;
            obj[objs - 1].colResult = 50;
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * 0.5f;
            string v = "A";
            if (calnoNor.useKeyboard)
                v = "SPACE";
            popupString[0][0] = "LEVEL 3:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Training Camp\"";
            popupString[0][3] = "Part 3 of 3:";
            popupString[0][4] = "Complete, Your Training Is";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + v + " to jump up and start level!";
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5, });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0, });
            processLevelString("          +      +            | 2,00 2,00");
            processLevelString("         +++    +++           | 2,00 2,00 2,00 2,00 2,00 2,00");
            processLevelString("          +      +            | 2,00 2,00");
            processLevelString("             p                | 2,00");
            processLevelString("         =---------           | 2,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("            +    +            | 2,25 2,25");
            // This level's tag order is enet, snet, enet, snet, enet, so the two kinds alternate
            // down the layout.
            processLevelString("=----=---=-- +  + =----=---=--| enet 2,00 2,00 2,00 2,25 2,25 2,00 2,00 2,00");
            processLevelString("              ++              | 2,25 2,25");
            processLevelString("              ++              | 2,25 2,25");
            processLevelString("             +  +             | 2,25 2,25");
            processLevelString("            +    +            | 2,25 2,25");
            processLevelString("            =--=--            | 2,25 2,25");
            processLevelString("     +                  +     | 2,50 2,50");
            processLevelString("    + +                + +    | 2,50 2,50 2,50 2,50");
            processLevelString("     +                  +     | 2,50 2,50");
            processLevelString("                              |");
            processLevelString("       ?--?--    ?--?-- D     | 2,50 2,50 2,50 2,50 2,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("             ++++             | 1,20 1,20 1,20 1,20");
            processLevelString("                +             | arm2 1,20");
            processLevelString("  =--=--       +      =--=--  | snet 1,00 1,00 1,20 1,00 1,00");
            processLevelString("              +++             | 1,20 1,20 1,20");
            processLevelString("                +             | 1,20");
            processLevelString(" S+          ++++             | 1,40 1,40 1,20 1,20 1,20 1,20");
            processLevelString(" +++      =---------=---------| 1,40 1,40 1,40 1,20 1,20");
            processLevelString("  +                           | 1,40");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("   ?----                      | 1,40");
            processLevelString("        +                     | 1,60");
            processLevelString("         +                    | 1,60");
            processLevelString("          +                   | 1,60");
            processLevelString("          =----          M    | enet 1,60 1,80");
            processLevelString("               +              | 1,80");
            processLevelString("                +             | 1,80");
            processLevelString("                 +            | 1,80");
            processLevelString("                 =----        | 1,80");
            processLevelString("              ++              | 0,50 0,50");
            processLevelString("             ++++             | 0,50 0,50 0,50 0,50");
            processLevelString("            + ++ +            | arm1 0,50 0,50 0,50 0,50");
            processLevelString("              ++              | 0,50 0,50");
            processLevelString("=---------    ++    =---------| snet 0,00 0,50 0,50 0,00");
            processLevelString("              ++              | 0,50 0,50");
            processLevelString("           ++++++++           | 0,50 0,50 0,50 0,50 0,50 0,50 0,50 0,50");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("            ?--?--            | 0,50 0,50");
            processLevelString("       +               +      | 0,75 0,75");
            processLevelString("      + +             + +     | 0,75 0,75 0,75 0,75");
            processLevelString("                              |");
            processLevelString("     =----           =----    | enet 0,75 0,75");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            // This row uses none tokens in place of numeric ones, one for each of its four
            // platforms.
            processLevelString("=----   =----    =----   =----| none none none none");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              | arm0");
            commitLevelString();

            // This level picks a different song than Level_25 and Level_14.
            AudioHandler.SetAndStartBackSong("descent");
        }
    }
    /// <summary>
    /// A world element whose motion is queued entirely in its constructor, starting from
    /// Vector2.Zero.
    /// </summary>
    class Spikes : XD_Platformer2D.PlatformerWorldElement
    {
        /// <summary>
        /// Registers five steps in order: a step of 4 with target 8, a pause of 50, then a step of
        /// -4 with target -24. Reordering the calls changes the motion.
        /// </summary>
        public Spikes(CalnoNorGame game, XD_Game2D.GameObj2D gameObj) : base(game, gameObj, Vector2.Zero)
        {
            addMove(0, 4);
            addMoveTo(0, 8);
            addMovePause(50);
            addMove(0, -4);
            addMoveTo(0, -24);
        }
    }
}
namespace HostileHustle.Visualizations
{
    /// <summary>
    /// A message visualization whose only setup is its background texture.
    /// </summary>
    public class Vis_laser : messageVis
    {
        /// <summary>
        /// Loads the laser pickup image into bg once, when the screen is created.
        /// </summary>
        public Vis_laser(CalnoNorGame game) : base(game)
        {
            bg = game.LoadTex("vis\\vis_pu_laser");
        }
    }
}
namespace HostileHustle
{
    public class Level_24 : PlatformerLevelMaker
    {
        /// <summary>
        /// Same setup order as the other levels. Its armadas are added with the cluster first, and
        /// the row tags arm1 then arm0 match that count.
        /// </summary>
        public Level_24(CalnoNorGame game, int gameSlotNum) : base(game, gameSlotNum, 10, 0, 128)
        {
            CalnoNorGame.player[0].levelScore = 0;
            permanentVis = new HostileHustle.Visualizations.Vis_bak(calnoNor, 0, "StarsFG", "StarsEerieBG");
            levelNameString = "LEVEL 24";
            // The fourth integer (172 here, 37 for the second armada) is the main difference from
            // Level_25's use of these armada types.
            enemyArmada.Add(new Armada_EverythingCluster(calnoNor, 0, 3, 172, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 6));
            enemyArmada.Add(new Armada_PatrollerHomerX(calnoNor, 0, 3, 37, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 2));
            Obj("MenuScreen\\spr_questionMark");
            obj[objs - 1].collisionType = CollisionType2D.NONE;
            obj[objs - 1].colResult = 50;
            PlatEl(15, -3);
            el[els - 1].pos.Y += gridSize.Y * 0.5f;
            string v = "A";
            if (calnoNor.useKeyboard)
                v = "SPACE";
            popupString[0][0] = "LEVEL 24:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Out of My Element\"";
            popupString[0][3] = "Part 1 of 3";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + v + " to jump up and start level!";
            PlatElsNoTriggers(plat10obj, new int[] { -5, -5, 5, -5, 15, -5, 25, -5, });
            PlatElsNoTriggers(plat10obj, new int[] { -5, 0, 5, 0, 15, 0, 25, 0, });
            // Unlike the other levels, the first row here places the start marker, and the layout
            // carries no enet or snet tags.
            processLevelString("              p.              | 1,00");
            processLevelString("          =---------          | 1,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                    ^         | 1,00");
            processLevelString("   ^               =--        | 1,25 1,00");
            processLevelString("  =--       *>                | 1,25 1,25");
            processLevelString("+      *>                     | 1,25 1,25");
            processLevelString("+            +    <*          | 1,25 ++02");
            processLevelString("S      +    + +           ^   | 1,25 ++04");
            processLevelString("+     + +   =--   +    <*=-- +| 1,25 ++07");
            processLevelString("+     =--        + +          | 1,25 ++03");
            processLevelString("                             D| 1,25");
            processLevelString("                       +     +| 1,50 1,25");
            processLevelString("^^^      +            + +     | 1,50 ++05");
            processLevelString("=--     + +   +       =--    +| 1,50 1,50 1,50 1,50 1,50 1,25");
            processLevelString("        =--  + +           ^^^| 1,50 ++05");
            processLevelString("             =--           =--| 1,50 1,50");
            processLevelString("                              |");
            processLevelString("                   +          | 1,75");
            processLevelString("                  + +         | 1,75 1,75");
            processLevelString("     ^     +      =--         | 1,75 1,75 1,75");
            processLevelString("    =--   + +             ^   | 1,75 1,75 1,75 1,75");
            processLevelString("          =--            =--  | 1,75 1,75");
            processLevelString("                +             | 0,00");
            processLevelString("               + +            | 0,00 0,00");
            processLevelString("       ^^^     =--  ^^^       | 0,00 0,00 0,00 0,00 0,00 0,00 0,00");
            processLevelString("       =--          =--       | arm1 0,00 0,00");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          ?---------          | 0,25");
            processLevelString("                              |");
            processLevelString("                              |");
            processLevelString("          +  +  +  +          | 0,50 0,50 0,50 0,50");
            processLevelString(" +         +  ++  +         + | 0,50 0,50 0,50 0,50 0,50 0,50");
            processLevelString("+++  =----  +    +  =----  +++| 0,50 0,50 0,50 0,25 0,50 0,50 0,25 0,50 0,50 0,50");
            processLevelString(" +        +  +  +  +        + | 0,50 0,50 0,50 0,50 0,50 0,50");
            processLevelString("           +  L   +           | 0,50 0,50 0,50");
            processLevelString("^^^       +  +  +  +       ^^^| 0,50 0,50 0,50 0,50 0,50 0,50 0,50 0,50 0,50 0,50");
            processLevelString("=----       +    +       =----| 0,50 0,50 0,50 0,50");
            processLevelString("           +  ++  +           | 0,50 0,50 0,50 0,50");
            processLevelString("          +  +  +  +          | 0,50 0,50 0,50 0,50");
            processLevelString("     h~~~~          h~~~~     | 0,50 0,50");
            processLevelString("     =----          =----     | 0,50 0,50");
            processLevelString("                          +   | 0,75");
            processLevelString("                              |");
            processLevelString("                          +   | 0,75");
            processLevelString("          =---------          | 0,75");
            processLevelString("                          +   | 0,75");
            processLevelString("                              |");
            processLevelString("                              | arm0");
            // Commits after the last row, arm0, in the same way as the other levels.
            commitLevelString();

            // Starts this level's own background song once the layout is committed.
            AudioHandler.SetAndStartBackSong("gavel");
        }
    }
}
