/*
 * Runs one wave of enemy ships for a scrolling level. It builds shared sprite, particle and bomb
 * templates, lays ships out on a grid from row strings, moves the whole formation toward a fixed
 * offset from the camera, and drops bombs from randomly chosen ships. A caller builds rows with
 * processArmadaString, calls Show to bring the wave on screen, then calls Update and Draw each
 * frame with the same camera position. Ship positions are relative to pos, so moving pos moves the
 * whole formation, while bombs from boss ships are placed relative to bossPos instead. The wave
 * marks itself destroyed once its ship list is empty, unless waitforbosstodie is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Particles2D;

namespace HostileHustle
{
    /// <summary>
    /// A drawable component that owns the ship list and a fixed pool of bombs; Visible also decides
    /// whether the ship and bomb logic in Update and Draw runs at all.
    /// </summary>
    public class EnemyArmada : XDrawableGameComponent
    {
        /// <summary>
        /// Origin used instead of pos when a boss ship drops a bomb; it starts 20 grid rows above
        /// zero.
        /// </summary>
        public Vector2 bossPos;
        public bool isSlamming;
        public bool isReturning;
        /// <summary>
        /// When true, an empty ship list does not end the wave in Update.
        /// </summary>
        public bool waitforbosstodie;
        /// <summary>
        /// Target position of the formation relative to the camera, in pixels; Update moves pos
        /// toward cam plus this value.
        /// </summary>
        public Vector2 screenPos;
        /// <summary>
        /// World position of the formation; ship draw positions and the Homer steering input are
        /// both taken relative to it.
        /// </summary>
        public Vector2 pos;

        /// <summary>
        /// Live ships; disabled ones are removed in UpdateShips, and the list becoming empty is
        /// what ends the wave.
        /// </summary>
        public List<EnemyShip> enemyShip;

        public bool destroyed;

        /// <summary>
        /// bombDelay is the number of frames between bomb attempts and bombDelayCount counts up
        /// toward it; the two speeds are the per-frame fall range passed to Random.Next.
        /// </summary>
        public int bombDelay, bombDelayCount, minBombSpeed, maxBombSpeed;

        /// <summary>
        /// Row index for the next call to processArmadaString; each call adds one to it.
        /// </summary>
        protected float shipy;
        /// <summary>
        /// Shared templates: every ship made from the same letter gets the same object reference,
        /// so those ships share a texture and a destruction effect.
        /// </summary>
        protected GameObj2D obj_ship_Patroller, obj_ship_ZigZag, obj_ship_Swooper, obj_ship_Dropper, obj_ship_Homer
            , obj_ship_Patroller_armor, obj_ship_Swooper_armor, obj_ship_Dropper_armor, obj_boss, obj_boss0, obj_boss1
            , obj_boss2, obj_boss3;
        /// <summary>
        /// Width and height of one formation grid cell, used to turn a column and a row into a ship
        /// offset.
        /// </summary>
        protected float gsx, gsy;
        /// <summary>
        /// Difficulty level; setBombSpeeds handles the values 0 to 5, and it is also passed on to
        /// every ship.
        /// </summary>
        protected int diff;

        public int tipNum;

        public GameObj2D bombObj;
        /// <summary>
        /// nextbomb is the pool slot the next dropped bomb will take; it wraps back to 0 at
        /// maxbombs.
        /// </summary>
        public int maxbombs, nextbomb;
        /// <summary>
        /// Fixed pool of bombs reused in turn, so at most maxbombs can be in use at once and the
        /// oldest slot is reused when the pool wraps.
        /// </summary>
        public Bomb[] bomb;

        public int pushDelay, pushDelayCounter;

        public int spawnHeight;

        /// <summary>
        /// minScoreForStars grows as ships are added: 40 for each plain ship or boss and 80 for
        /// each uppercase armored letter.
        /// </summary>
        public int minScoreForStars, maxScoreForStars, scoreRangePerStar, scoreThisArmada;

        /// <summary>
        /// One Random shared with the emitters and every ship, and also used to pick which ship
        /// bombs and how fast the bomb falls.
        /// </summary>
        private Random rn;

        public EnemyArmada(CalnoNorGame game, int x, int y, int spawnHeight, Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, Random rn, int tipNum) : base(game)
        {
            bossPos = new Vector2(0, -20 * gridSize.Y);
            Visible = false;
            destroyed = false;
            // Stored as a negative pixel height. For example, spawnHeight 5 on a 32 pixel grid
            // gives -(5 + 20) * 32 = -800.
            this.spawnHeight = -(spawnHeight + 20) * (int)gridSize.Y;
            // The x and y arguments are in ship grid cells, plus five small grid cells to the
            // right. For example, x 2 and y 1 with a 64 by 48 ship grid and a 32 pixel grid give
            // (2*64 + 5*32, 1*48) = (288, 48).
            screenPos = new Vector2(x, y) * shipGridSize + new Vector2(5 * gridSize.X, 0);
            enemyShip = new List<EnemyShip>();
            this.rn = rn;
            this.diff = diff;
            this.tipNum = tipNum;
            // Must come after diff is assigned, because setBombSpeeds scales by it; the base
            // values are a 50 frame delay and speeds from 2 to 6.
            setBombSpeeds(50, 2, 6);
            bombDelayCount = 0;
            shipy = 0f;
            gsx = shipGridSize.X;
            gsy = shipGridSize.Y;
            pushDelay = 60;

            // Particle effects shared by the destruction objects below: pe is the orange blast,
            // pe1 fireballs, pe2 smoke and pe3 a green blast.
            ParticleEmitter2D pe = new ParticleEmitter2D(calnoNor, "Particles\\spr_explosion_orange", 5, 6, 6, rn);
            pe.setScale(0.5f, 1.5f); pe.setClusterSize(6, 6); pe.setSpeed(8f, 12f);
            pe.setFade(0.05f, 0.05f, 0.001f, 0.001f, true); pe.setLife(80, 80); pe.setGravity(10f, 0.2f);
            pe.setDirection(-120f, 120f); pe.setTrails(0.5f, 0.03f, 10, 0); pe.setRectangularEmitter(true);
            pe.Update(Vector2.Zero);

            ParticleEmitter2D pe1 = new ParticleEmitter2D(calnoNor, "Particles\\spr_fireballParticle", 4, 4, 4, rn);
            pe1.setScale(1.5f, 2.5f); pe1.setClusterSize(4, 4); pe1.setSpeed(0.1f, 0.5f);
            pe1.setFade(0.03f, 0.03f, 0.02f, 0.02f, true); pe1.setEmitterSize(8, 8); pe1.setEmitterOffset(16, 16);
            pe1.Update(Vector2.Zero);

            ParticleEmitter2D pe2 = new ParticleEmitter2D(calnoNor, "Particles\\spr_smokeParticle", 0, 6, 6, rn);
            pe2.setScale(3f, 5f); pe2.setEmitterSize(8, 8); pe2.setSpeed(0.25f, 1.5f);
            pe2.setFade(0.5f, 0.5f, 0.005f, 0.01f, true); pe2.setEmitterOffset(16, 16); pe2.setDirection(-100f, 100f);
            pe2.Update(Vector2.Zero);

            ParticleEmitter2D pe3 = new ParticleEmitter2D(calnoNor, "Particles\\spr_explosion_green", 3, 4, 3, rn);
            pe3.setClusterSize(2, 2); pe3.setSpeed(2f, 4f); pe3.setFade(0.05f, 0.05f, 0.01f, 0.01f, true); pe3.setLife(80, 80);
            pe3.setEmitterSize(16, 16); pe3.setGravity(20f, 0.2f); pe3.setDirection(-100f, 100f); pe3.setTrails(0.5f, 0.03f, 10, 0);
            pe3.Update(Vector2.Zero);

            // pe4 copies pe3's settings with a blue texture, and pe5 starts from pe4 with a
            // narrower spread, larger scale, no gravity and higher speed.
            ParticleEmitter2D pe4 = new ParticleEmitter2D(calnoNor, pe3);
            pe4.setTexture(calnoNor, "Particles\\spr_explosion_blue");
            pe4.Update(Vector2.Zero);

            ParticleEmitter2D pe5 = new ParticleEmitter2D(calnoNor, pe4);
            pe5.setDirection(-75f, 75f); pe5.setScale(1.5f, 2f); pe5.setGravity(0f, 0f); pe5.setSpeed(6f, 10f);
            pe5.Update(Vector2.Zero);

            // Each ship template's objOnDestroy is the effect object used when that ship is
            // destroyed, with several emitters layered on it.
            obj_ship_Patroller = new GameObj2D(calnoNor, "Ships\\ani_ship_patroller", 8, 1, 0, 10);
            obj_ship_Patroller.randomstartframe = true;
            obj_ship_Patroller.objOnDestroy = new GameObj2D(calnoNor, pe3);
            obj_ship_Patroller.objOnDestroy.addParticleEmitter(pe);
            obj_ship_Patroller.objOnDestroy.addParticleEmitter(pe2);
            obj_ship_Patroller.objOnDestroy.addParticleEmitter(pe1);

            obj_ship_ZigZag = new GameObj2D(calnoNor, "Ships\\ani_ship_zigzag", 17, 1, 0, 3);
            obj_ship_ZigZag.objOnDestroy = new GameObj2D(calnoNor, pe);
            obj_ship_ZigZag.objOnDestroy.addParticleEmitter(pe4);
            obj_ship_ZigZag.objOnDestroy.addParticleEmitter(pe2);
            obj_ship_ZigZag.objOnDestroy.addParticleEmitter(pe1);

            obj_ship_Swooper = new GameObj2D(calnoNor, "Ships\\ani_ship_swooper", 8, 1, 0, 10);
            obj_ship_Swooper.randomstartframe = true;
            obj_ship_Swooper.objOnDestroy = new GameObj2D(calnoNor, pe);
            obj_ship_Swooper.objOnDestroy.addParticleEmitter(pe4);
            obj_ship_Swooper.objOnDestroy.addParticleEmitter(pe2);
            obj_ship_Swooper.objOnDestroy.addParticleEmitter(pe1);

            obj_ship_Dropper = new GameObj2D(calnoNor, "Ships\\ani_ship_dropper", 8, 1, 0, 10);
            obj_ship_Dropper.randomstartframe = true;
            obj_ship_Dropper.objOnDestroy = new GameObj2D(calnoNor, pe3);
            obj_ship_Dropper.objOnDestroy.addParticleEmitter(pe);
            obj_ship_Dropper.objOnDestroy.addParticleEmitter(pe2);
            obj_ship_Dropper.objOnDestroy.addParticleEmitter(pe1);

            obj_ship_Homer = new GameObj2D(calnoNor, "Ships\\ani_ship_homer", 17, 1, 0, 1);
            obj_ship_Homer.randomstartframe = true;
            obj_ship_Homer.objOnDestroy = new GameObj2D(calnoNor, pe3);
            obj_ship_Homer.objOnDestroy.addParticleEmitter(pe);
            obj_ship_Homer.objOnDestroy.addParticleEmitter(pe2);
            obj_ship_Homer.objOnDestroy.addParticleEmitter(pe1);

            // The armored patroller nests two levels of objOnDestroy: a patroller sprite carrying
            // the blue burst pe5, whose own objOnDestroy carries the full explosion.
            obj_ship_Patroller_armor = new GameObj2D(calnoNor, "Ships\\ani_ship_patroller", 8, 1, 0, 10);
            obj_ship_Patroller_armor.randomstartframe = true;
            obj_ship_Patroller_armor.objOnDestroy = new GameObj2D(calnoNor, "Ships\\ani_ship_patroller", 8, 1, 0, 10);
            obj_ship_Patroller_armor.objOnDestroy.addParticleEmitter(pe5);
            obj_ship_Patroller_armor.objOnDestroy.objOnDestroy = new GameObj2D(calnoNor, pe3);
            obj_ship_Patroller_armor.objOnDestroy.objOnDestroy.addParticleEmitter(pe);
            obj_ship_Patroller_armor.objOnDestroy.objOnDestroy.addParticleEmitter(pe2);
            obj_ship_Patroller_armor.objOnDestroy.objOnDestroy.addParticleEmitter(pe1);

            // Boss bodies get a second hit texture and a default health of 200; obj_boss uses its
            // own hit texture, while obj_boss0 to obj_boss3 all use ani_bossbody0_hit.
            obj_boss = new GameObj2D(calnoNor, "Ships\\ani_bossbody", 8, 1, 0, 5);
            obj_boss.addTexture(calnoNor, "Ships\\ani_bossbody_hit");
            obj_boss.randomstartframe = true;
            obj_boss.defaultHealth = 200f;
            obj_boss.objOnDestroy = new GameObj2D(calnoNor, pe3);
            obj_boss.objOnDestroy.addParticleEmitter(pe);
            obj_boss.objOnDestroy.addParticleEmitter(pe2);
            obj_boss.objOnDestroy.addParticleEmitter(pe1);

            obj_boss1 = new GameObj2D(calnoNor, "Ships\\ani_bossbody1", 8, 1, 0, 5);
            obj_boss1.addTexture(calnoNor, "Ships\\ani_bossbody0_hit");
            obj_boss1.randomstartframe = true;
            obj_boss1.defaultHealth = 200f;
            obj_boss1.objOnDestroy = new GameObj2D(calnoNor, pe3);
            obj_boss1.objOnDestroy.addParticleEmitter(pe);
            obj_boss1.objOnDestroy.addParticleEmitter(pe2);
            obj_boss1.objOnDestroy.addParticleEmitter(pe1);

            obj_boss0 = new GameObj2D(calnoNor, "Ships\\ani_bossbody0", 8, 1, 0, 5);
            obj_boss0.addTexture(calnoNor, "Ships\\ani_bossbody0_hit");
            obj_boss0.randomstartframe = true;
            obj_boss0.defaultHealth = 200f;
            obj_boss0.objOnDestroy = new GameObj2D(calnoNor, pe3);
            obj_boss0.objOnDestroy.addParticleEmitter(pe);
            obj_boss0.objOnDestroy.addParticleEmitter(pe2);
            obj_boss0.objOnDestroy.addParticleEmitter(pe1);

            obj_boss2 = new GameObj2D(calnoNor, "Ships\\ani_bossbody2", 8, 1, 0, 5);
            obj_boss2.addTexture(calnoNor, "Ships\\ani_bossbody0_hit");
            obj_boss2.randomstartframe = true;
            obj_boss2.defaultHealth = 200f;
            obj_boss2.objOnDestroy = new GameObj2D(calnoNor, pe3);
            obj_boss2.objOnDestroy.addParticleEmitter(pe);
            obj_boss2.objOnDestroy.addParticleEmitter(pe2);
            obj_boss2.objOnDestroy.addParticleEmitter(pe1);

            obj_boss3 = new GameObj2D(calnoNor, "Ships\\ani_bossbody3", 8, 1, 0, 5);
            obj_boss3.addTexture(calnoNor, "Ships\\ani_bossbody0_hit");
            obj_boss3.randomstartframe = true;
            obj_boss3.defaultHealth = 200f;
            obj_boss3.objOnDestroy = new GameObj2D(calnoNor, pe3);
            obj_boss3.objOnDestroy.addParticleEmitter(pe);
            obj_boss3.objOnDestroy.addParticleEmitter(pe2);
            obj_boss3.objOnDestroy.addParticleEmitter(pe1);

            // Smoke trail attached to the shared bomb sprite, so every bomb in the pool draws it.
            ParticleEmitter2D bombParticles = new ParticleEmitter2D(calnoNor, "Particles\\spr_smokeParticle", 0, 0, 10, rn);
            bombParticles.setSpeed(0f, 0f); bombParticles.setScale(0.25f, 0.5f); bombParticles.setAcceleration(0.5f, 0.5f, 2f, false);
            bombParticles.setClusterSize(2, 3); bombParticles.setEmitterOffset(7, 40);
            bombParticles.setEmitterSize(5, 6); bombParticles.setFade(0f, 0f, 0.06f, 0.06f, true);
            bombParticles.Update(Vector2.Zero);

            bombObj = new GameObj2D(calnoNor, "WorldElements\\spr_bomb");
            bombObj.addParticleEmitter(bombParticles);
            maxbombs = 10;
            bomb = new Bomb[maxbombs];
            // Every pool slot is built here from the one shared bomb template, so no bombs are
            // created during play.
            for (int i = 0; i < maxbombs; i++)
            {
                bomb[i] = new Bomb(calnoNor, bombObj, Vector2.Zero);
                bomb[i].Show();
            }
        }

        /// <summary>
        /// Scales the base delay and speeds by diff: 0 and 3 double the delay and halve the speeds,
        /// 1 and 4 keep them, and 2 and 5 halve the delay and double the speeds. Integer division
        /// truncates, so base speeds 2 to 6 become 1 to 3 on diff 0 and 4 to 12 on diff 2. Any
        /// other diff leaves the three fields unchanged.
        /// </summary>
        public void setBombSpeeds(int bd, int min, int max)
        {
            switch (diff)
            {
                case 0:
                    bombDelay = bd * 2;
                    minBombSpeed = min / 2;
                    maxBombSpeed = max / 2;
                    break;
                case 1:
                    bombDelay = bd;
                    minBombSpeed = min;
                    maxBombSpeed = max;
                    break;
                case 2:
                    bombDelay = bd / 2;
                    minBombSpeed = min * 2;
                    maxBombSpeed = max * 2;
                    break;
                case 3:
                    bombDelay = bd * 2;
                    minBombSpeed = min / 2;
                    maxBombSpeed = max / 2;
                    break;
                case 4:
                    bombDelay = bd;
                    minBombSpeed = min;
                    maxBombSpeed = max;
                    break;
                case 5:
                    bombDelay = bd / 2;
                    minBombSpeed = min * 2;
                    maxBombSpeed = max * 2;
                    break;
            }
        }

        /// <summary>
        /// Advances the bomb timer by one frame and returns the world position under a random ship
        /// when a bomb is due, or Vector2.Zero when none is. Callers treat zero as no bomb, and a
        /// due bomb is skipped if the chosen ship is already being destroyed.
        /// </summary>
        public Vector2 DropNextBomb()
        {
            // With fewer than four ships left the delay becomes 200 frames, and nothing here sets
            // it back, so it keeps that value for the rest of the wave.
            if (enemyShip.Count() < 4)
            {
                bombDelay = 200;
            }
            Vector2 ret = Vector2.Zero;
            bombDelayCount++;
            // The test is strictly greater, so a delay of 50 gives a bomb attempt on every 51st
            // call.
            if (bombDelayCount > bombDelay) // if the delay has passed
            {
                bombDelayCount = 0;
                if (enemyShip.Count > 0) // if there are ships left
                {
                    int n = rn.Next(enemyShip.Count()); // pick a ship at random
                    if (!enemyShip[n].destroying) // if the ship hasn't been hit
                    {
                        // Boss ships are placed from bossPos rather than the formation pos; either
                        // way the bomb starts at the bottom centre of the ship sprite.
                        if (enemyShip[n].isShipBoss)
                            ret = bossPos + enemyShip[n].pos + new Vector2(enemyShip[n].gameObj2D.size.X * 0.5f, enemyShip[n].gameObj2D.size.Y);
                        else 
                            ret = pos + enemyShip[n].pos + new Vector2(enemyShip[n].gameObj2D.size.X * 0.5f, enemyShip[n].gameObj2D.size.Y); // set bomb pos to ship pos
                            
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs once per visible frame from Update. It may launch one bomb into the next pool slot,
        /// then moves each enabled bomb down by its speed and hides any that fall more than 720
        /// pixels below cam.Y.
        /// </summary>
        public void UpdateBombs(Vector2 cam)
        {
            // update bomb pos, speed
            // hide/show bomb
            Vector2 newbomb = Vector2.Zero;
            newbomb = DropNextBomb(); // try and get a new bomb
            if (newbomb != Vector2.Zero) // if the new bomb exists
            {
                bomb[nextbomb].pos = newbomb; // set its details
                // Random.Next excludes the upper bound, so speeds 2 to 6 give 2, 3, 4 or 5 pixels
                // per frame.
                bomb[nextbomb].speed = rn.Next(minBombSpeed, maxBombSpeed);
                bomb[nextbomb].Show();
                nextbomb++;
                if (nextbomb >= maxbombs) // cycle back to 0 if weve gone through 
                {
                    nextbomb = 0;
                }
            }
            for (int i = 0; i < maxbombs; i++)
            {
                if (bomb[i].Enabled)
                {
                    bomb[i].Update();
                    bomb[i].pos.Y += bomb[i].speed;
                    if (bomb[i].pos.Y > (cam.Y) + 720)
                        bomb[i].Hide();
                }
            }
        }

        /// <summary>
        /// Steps each enabled ship and removes disabled ones from the list while looping over it.
        /// </summary>
        protected void UpdateShips(GameElement2D playerEl)
        {
            for (int i = 0; i < enemyShip.Count; i++)
            {
                if (enemyShip[i].Enabled)
                {
                    // A Homer gets the player's X distance from the formation origin as input for
                    // steering; other ships update without it.
                    if (enemyShip[i] is Ship_Homer)
                    {
                        Ship_Homer sh = (Ship_Homer)enemyShip[i];
                        sh.Update(playerEl.pos.X - pos.X);
                    }
                    else
                    {
                        enemyShip[i].Update();
                        enemyShip[i].Update();
                    }
                }
                else
                {
                    enemyShip.RemoveAt(i);
                }
            }
        }
        
        /// <summary>
        /// Adds one row of ships from a string. Each character's index is its column and shipy is
        /// the row, so a ship's offset is (column * gsx, row * gsy). Characters are read from the
        /// end, so ships enter the list in reverse order of the string, and unknown characters such
        /// as spaces leave an empty cell. For example, "p z" on row 0 with a 64 by 48 grid adds a
        /// ZigZag at (128, 0) and then a Patroller at (0, 0).
        /// </summary>
        protected void processArmadaString(String astring)
        {
            char[] carr = astring.ToCharArray();
            for (int i = carr.Length - 1; i >= 0; i--)
            {
                switch (carr[i])
                {
                    case 'p':
                        enemyShip.Add(new Ship_Patroller(calnoNor, obj_ship_Patroller,
                            new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                    case 'z':
                        enemyShip.Add(new Ship_ZigZag(calnoNor, obj_ship_ZigZag,
                            new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                    case 's':
                        enemyShip.Add(new Ship_Swooper_L(calnoNor, obj_ship_Swooper,
                            new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                    case 'd':
                        enemyShip.Add(new Ship_Dropper(calnoNor, obj_ship_Dropper,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                    case 'P':
                        enemyShip.Add(new Ship_Patroller(calnoNor, obj_ship_Patroller_armor,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        // Tints the armored patroller just added; it is the last item because Add
                        // appends to the list.
                        enemyShip[enemyShip.Count() - 1].color = new Color(128, 128, 255);
                        minScoreForStars += 80;
                        break;
                    case 'S':
                        enemyShip.Add(new Ship_Swooper_L(calnoNor, obj_ship_Swooper_armor,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 80;
                        break;
                    case 'D':
                        enemyShip.Add(new Ship_Dropper(calnoNor, obj_ship_Dropper_armor,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 80;
                        break;
                    case 'h':
                        enemyShip.Add(new Ship_Homer(calnoNor, obj_ship_Homer,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                    case 'b':
                        enemyShip.Add(new Ship_Boss(calnoNor, obj_boss,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                    case '1':
                        enemyShip.Add(new Ship_Boss(calnoNor, obj_boss1,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                    case '0':
                        enemyShip.Add(new Ship_Boss(calnoNor, obj_boss0,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                    case '2':
                        enemyShip.Add(new Ship_Boss(calnoNor, obj_boss2,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                    case '3':
                        enemyShip.Add(new Ship_Boss(calnoNor, obj_boss3,
                                new Vector2(i * gsx, shipy * gsy), diff, rn));
                        minScoreForStars += 40;
                        break;
                }
            }
            // Moves on to the next row for the following call.
            shipy += 1f;
        }
        /// <summary>
        /// Does nothing here; subclasses can override it.
        /// </summary>
        public virtual void slamSide(PlatformerLevel_VELLARIX lev)
        {

        }

        /// <summary>
        /// Ship and bomb logic runs only while Visible. The wave ends when no ships remain and it
        /// is not waiting on a boss; otherwise the ships are stepped and pos is moved toward cam +
        /// screenPos. Bombs still update on the frame the wave ends.
        /// </summary>
        public virtual void Update(PlatformerLevel_VELLARIX lev, GameTime gameTime, Vector2 cam, GameElement2D playerEl)
        {
            if (Visible)
            {
                if (enemyShip.Count < 1 && !waitforbosstodie)
                {
                    Visible = false;
                    destroyed = true;
                }
                else
                {
                    UpdateShips(playerEl);
                    // if the armada hasnt reached its desired location
                    Vector2 distfromdesired = (pos - cam) - screenPos; // take the desired location and subtract current loc

                    // The sign of Y picks the rate for both axes: 5% of the gap per frame when the
                    // formation is above its target and 3% when it is below. In the example pos
                    // moves by (39.4, 2.4). When Y is exactly zero neither branch runs, so the X
                    // gap is not closed either.
                    if (distfromdesired.Y < 0f)
                        pos -= (distfromdesired * 0.05f);
                    if (distfromdesired.Y > 0f)
                        pos -= (distfromdesired * 0.03f);
                }
                UpdateBombs(cam);
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Places the wave 500 pixels left of the camera; Update then pulls it toward screenPos.
        /// </summary>
        public void Show(Vector2 cam)
        {
            Visible = true;
            pos = cam - new Vector2(500, 0);
        }

        /// <summary>
        /// Bombs are drawn before ships so the ships appear over them; ships are drawn relative to
        /// pos.
        /// </summary>
        public virtual void Draw(GameTime gameTime, Vector2 cam)
        {
            if (Visible)
            {
                // draw bomb
                for (int j = 0; j < bomb.Count(); j++)
                {
                    bomb[j].Draw(cam);
                }
                // draw ships
                for (int i = 0; i < enemyShip.Count(); i++)
                {
                    enemyShip[i].Draw(calnoNor.spriteBatch, cam, pos);
                }
            }
        }
    }
}
