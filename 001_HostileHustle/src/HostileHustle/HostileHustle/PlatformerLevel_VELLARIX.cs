/*
 * Runs one playable level in which the player climbs platforms while waves of enemy ships attack.
 * The constructor builds the player, drones, shield, a fixed pool of shots, the HUD, menus and
 * sounds. Each frame, the collision code in playerColResult drives HandlePlayerCollisions (gems,
 * nets, portals, power-ups, damage). HandleElementCollisions tests ships and bombs against the
 * player, the drones and every live shot, and GameSpecificUpdate then advances visualizations,
 * armadas and weapons. Shrinking armada ship counts decide in UpdateElement when hidden platforms
 * appear, and a cleared wave pays an efficiency bonus from shotsFired and totalShips. Health,
 * health cap and accomplishments live on CalnoNorGame.player[0], shared with the rest of the game;
 * while paused, HandlePause routes input to one of three menus and Draw layers world, HUD, popups
 * and menus.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using BelvoMex;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Particles2D;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Storage;
using HostileHustle.Visualizations;

namespace HostileHustle
{
    public class PlatformerLevel_VELLARIX : PlatformerLevel2D
    {
        /// <summary>
        /// Muzzle offsets from player_el.pos for each facing; UpdateWeapons picks one by faceX and
        /// also places the two drones 50 units either side of its X.
        /// </summary>
        Vector2 weaponOffsetRight = new Vector2(52, -42);
        Vector2 weaponOffsetLeft = new Vector2(12, -42);

        //accuracy bonus accumulator
        private int totalAccuracyBonus;

        //button to press for continue
        protected string buttonToPush;

        //popup message
        public Texture2D messagePopupBak;
        /// <summary>
        /// Created lazily by drawPopup and set back to null by Draw once its fade-out has exited,
        /// so null means no popup is on screen or animating.
        /// </summary>
        public FadingPanel messagePopup;
        protected string[][] popupString;

        //hook to iaisgame
        protected VELLARIXGame IxDrake;

        //decides whether you beat the level nor not
        public LevelExitType levelExitType;

        //gem stuff
        public int totalDiamonds;
        /// <summary>
        /// Counted up on each gem pickup; reaching totalDiamonds earns accomplishment 1 and sets
        /// isShinyLevel.
        /// </summary>
        public int gotDiamonds;

        //accomplishment stuff
        protected int totalPowerUps;
        /// <summary>
        /// Incremented once for each power-up touched (collision codes 54 to 58).
        /// </summary>
        protected int gotPowerUps;

        //save slot stuff
        protected bool saveslotselected;

        //score from being higher on the map
        public float scoreMult;
        /// <summary>
        /// Raised by UpdateElement when a hidden platform is revealed and consumed at the start of
        /// the next UpdatePlatformerElements call, so the new-platform effect plays once per pass
        /// however many platforms appeared.
        /// </summary>
        private bool new_plat_loaded;

        //boss level, mini boss level, and floating point size for ship grid
        protected bool bosslevel;
        /// <summary>
        /// With miniBossLevel, revealing a platform also makes its trigger armada call slamSide;
        /// bosslevel instead switches UpdateElement to its boss branch and caps upward camera speed
        /// in HandleCam.
        /// </summary>
        protected bool miniBossLevel;
        protected Vector2 shipGridSize;

        //hud textures
        private Texture2D scoringMarker;
        /// <summary>
        /// Full-screen overlay drawn while hitSafety is above zero, using hitSafety as its alpha.
        /// </summary>
        private Texture2D hitSafetyTex;

        //menus
        private PauseMenu pauseMenu;
        private OptionsMenu optionsMenu;
        /// <summary>
        /// HandlePause and Draw read the pause screens in a fixed order: optionsMenuUp first, then
        /// a non-null accomplishmentsMenu, otherwise pauseMenu.
        /// </summary>
        private bool optionsMenuUp;
        public AccomplishmentMenu accomplishmentsMenu;

        //flag for diamond level
        public bool isShinyLevel;

        //acc
        public bool isHealthyLevel;

        //net physics stuff
        private float netDropSpeed;
        /// <summary>
        /// netDropSpeed and netDropCounter model sliding through a net (code 2): the speed changes
        /// by player gravity each frame and the counter accumulates it as an offset from the net
        /// edge; both go back to zero whenever the player is not moving in a net.
        /// </summary>
        private float netDropCounter;

        //safety after getting damaged
        private float hitSafety;

        //health boosting stuff
        private int healthBoostDelay;
        /// <summary>
        /// Cleared at the start of every HandlePlayerCollisions and set again only while the player
        /// touches a visible gas element (code 60), so the freeze lasts exactly as long as the
        /// contact.
        /// </summary>
        private bool paralyzed;

        //score and health hud
        public ScoreDisplay scoreDisplay;
        /// <summary>
        /// healthCapAtStart on this display holds the cap the level began with; hitPlayer and
        /// UpdateEnemyArmada compare against it for the Health Lost line and accomplishment 8.
        /// </summary>
        public WeaponAndHealthDisplay weaponAndHealthDisplay;

        //level name shown in tips
        public string levelNameString;

        //accuracy acc stuff
        private float shotsFired;
        /// <summary>
        /// Both are reset when a wave spawns; the wave's efficiency bonus is totalShips /
        /// shotsFired × 100, where a rapid shot adds 0.25 and a precision shot adds 1 to
        /// shotsFired.
        /// </summary>
        private float totalShips;

        //drone game object pointers
        public GameElement2D DroneLeft;
        /// <summary>
        /// Drones and shield are slaves of player_el at slots 0, 1 and 2; picking one up puts a new
        /// GameElement2D into that slot.
        /// </summary>
        public GameElement2D DroneRight;
        public GameElement2D Shield;

        //shockwave visualizer on boss levels
        private Texture2D shockwaveTex;
        private bool shockwaveVisible;
        /// <summary>
        /// Set by an armada push. Each UpdateWeapons call moves the shockwave 32 units up and
        /// multiplies its scale by 1.5, hiding it once the scale passes 16; from the start value
        /// 0.5 that takes 9 updates (0.5 × 1.5^9 ≈ 19.2, while 8 give 12.8).
        /// </summary>
        private float shockwaveScale;
        private Vector2 shockwavePos;

        //toggle for rapid vs precision fire
        private bool waitForTriggerRelease;

        //for saving the game
        public int gameSlotNum;

        //armadas
        public List<EnemyArmada> enemyArmada;

        //vis list
        public List<Visualizations.Vis> vis;

        //custom camera
        public Vector2 ccam;

        //vis of play
        public Visualizations.Vis currentVis;

        //visualizer that plays over the whole level a a permancy
        public Visualizations.Vis permanentVis;

        //weapon stuff
        public GameObj2D missileObj, multiShotObj, laserObj, bigBoomerObj, shieldObj, droneObj;

        /// <summary>
        /// nextMissile is the next pool slot to overwrite and wraps to 0 at maxMissiles. Each
        /// DelayCounter counts down once per UpdateWeapons call; its action is allowed again only
        /// at 0 and then reloads it from the matching delay.
        /// </summary>
        public int maxMissiles,
            nextMissile,
            missileDelayCounter,
            missileDelay,
            precisionToggleDelayCounter,
            precisionToggleDelay,
            weaponSwitchDelayCounter,
            weaponSwitchDelay;

        /// <summary>
        /// Fixed pool of maxMissiles shots of every kind; a new shot replaces whatever sits at
        /// nextMissile, so at most maxMissiles shots exist and the oldest is overwritten first.
        /// </summary>
        public Weapon[] weapon;
        /// <summary>
        /// Special weapon bound to the left trigger; Missile means none is selected, since the
        /// right trigger always fires missiles.
        /// </summary>
        public WeaponType weaponType;
        /// <summary>
        /// Remaining special ammo; laser and multishot ammo drop by precisionDamageToShip per use,
        /// so precision fire spends it four times faster.
        /// </summary>
        public int laserCount, multiShotCount, bigBoomerCount;
        /// <summary>
        /// True only when a multishot pickup arrives while multishot ammo remains; every multishot
        /// fired afterwards then turns on Visible2 slots 2 and 3.
        /// </summary>
        public bool multi5shot;
        /// <summary>
        /// Damage to the player per contact, set by difficulty in the constructor.
        /// precisionDamageToShip is 1 in rapid fire and 4 in precision fire, and it scales ship
        /// damage, hit score, ammo use and shotsFired alike.
        /// </summary>
        private int shipHitDamage, bombHitDamage, platformerEnemyHitDamage, precisionDamageToShip;

        //hide stuff or disable pause
        public bool hidescore;
        /// <summary>
        /// These hide or disable flags default to false.
        /// </summary>
        public bool hidehealth;
        public bool hidemarkers;
        public bool disablepause;

        //score mult stuff
        public float highestPlatformElement;
        /// <summary>
        /// Height in world units of each 0.5 score-multiplier band; 320 is 10 blocks of 32, and
        /// both the scoreMult formula in UpdatePlayer and the marker loop in Draw step by it.
        /// </summary>
        public float scoreMultInterval;
        /// <summary>
        /// Smallest, and so highest, Y of any platform revealed so far; it starts 10 blocks above
        /// zero at -320 and UpdateElement lowers it as higher platforms appear.
        /// </summary>
        public float highestVisiblePlatformElement;

        //sounds
        int snd_missile,
            snd_powerup,
            snd_new_armada,
            snd_hit,
            snd_diamond,
            snd_playerHit,
            snd_playerDead,
            snd_shieldHit,
            snd_shatter,
            snd_laser,
            snd_bigboomerlaunch,
            snd_dronescream;
        /// <summary>
        /// Handles returned by AudioHandler.SetGameSound in the constructor and passed to
        /// PlayGameSound; snd_explosion is also handed to each BigBoomer.
        /// </summary>
        public int snd_explosion,
            snd_new_platform,
            snd_shockwave,
            snd_portal;

        /// <summary>
        /// Builds everything the level needs before base.Initialize runs. The fire-mode call has to
        /// come before the weapon pool is sized, because setPrecisionFire and setRapidFire are what
        /// give maxMissiles its value of 20.
        /// </summary>
        public PlatformerLevel_VELLARIX(CalnoNorGame game, int gameSlotNum)
            : base(game, true, Vector2.Zero)
        {
            //accomplishment flags
            isShinyLevel = false;
            isHealthyLevel = false;
            totalAccuracyBonus = 0;
            //aiming button check defaults
            precisionToggleDelay = 20;
            precisionToggleDelayCounter = 0;
            weaponSwitchDelay = 20;
            weaponSwitchDelayCounter = 0;

            //button to push to continue
            buttonToPush = game.useKeyboard ? "ALT (fire)" : "RT (fire)";

            //calnonor
            IxDrake = (VELLARIXGame)game;

            //default is off for boss/mini boss
            bosslevel = false;
            miniBossLevel = false;

            //save slot
            this.gameSlotNum = gameSlotNum;

            //messages
            messagePopupBak = game.LoadTex("MenuScreen\\bg_difficultyStringPopup");
            // All 17 × 7 slots start as empty strings, so no slot drawPopup reads for popups 0 to
            // 16 is null.
            popupString = new string[17][];
            for (int bigCounter = 0; bigCounter < 17; bigCounter++)
            {
                popupString[bigCounter] = new string[7];
                for (int smallCounter = 0; smallCounter < 7; smallCounter++)
                {
                    popupString[bigCounter][smallCounter] = "";
                }
            }
            popupString[1][0] = "LEVEL COMPLETE!";
            popupString[1][2] = "Gems Collected: 0";
            popupString[1][3] = "Average Efficiency: n/a";
            popupString[1][4] = "Health Lost: NONE";
            popupString[1][6] = "Press " + buttonToPush + " to Continue...";

            //menus
            pauseMenu = new PauseMenu(game, true, true, true, true);
            optionsMenu = new OptionsMenu(game, CalnoNorGame.player[0]);
            accomplishmentsMenu = new AccomplishmentMenu(game, CalnoNorGame.player[0].accomplishments);
            optionsMenu = null;
            accomplishmentsMenu = null;

            //hud textures
            shockwaveTex = game.LoadTex("WorldElements\\spr_shockwave");
            scoringMarker = game.LoadTex("WorldElements\\spr_scoringMarker");
            hitSafetyTex = game.LoadTex("spr_hitSafety");
            // hitSafety is both the invulnerability timer and the overlay alpha; only at exactly 0
            // can the player be hurt.
            hitSafety = 0;

            //extra lives delay
            healthBoostDelay = 0;
            paralyzed = false;

            //hud
            scoreDisplay = new ScoreDisplay(game);
            //default value for platformer (boss levels overwrite this)
            scoreMultInterval = 320;          //10 blocks in size
            weaponAndHealthDisplay = new WeaponAndHealthDisplay(game);
            // Stored so accomplishment 8 and the Health Lost line can compare against the cap the
            // level started with.
            weaponAndHealthDisplay.healthCapAtStart = CalnoNorGame.player[0].healthCap;

            //platformer player
            gridSize = new Vector2(32, 32);
            // Platform tiles are 32 × 32 world units; several offsets below are multiples of
            // gridSize.Y.
            shipGridSize = new Vector2(48, 48);

            // Texture 0 is the normal sheet and the texture added next becomes index 1, which
            // UpdatePlayer selects through texNum while the player is paralyzed.
            GameObj2D platformerPlayerObj = new GameObj2D(calnoNor, "WorldElements\\ani_player", 10, 7, 0, 1);
            //paralyzed sheep
            platformerPlayerObj.addTexture(calnoNor, "WorldElements\\ani_player_paralyzed");

            //player attributes
            platformerPlayerObj.collisionHandler[0].Set(new Vector2(12, 0), new Vector2(32, platformerPlayerObj.collisionHandler[0].size.Y));
            //fire mode from the saved player settings
            if (VELLARIXGame.savablePlayerSettings.precisionFire)
            {
                this.setPrecisionFire();
            }
            else
            {
                this.setRapidFire();
            }

            //player
            player_el = new PlatformerPlayer(calnoNor, platformerPlayerObj, Vector2.Zero, 4);

            //add animation frame sets
            player_el.addAnimationFrameSet(new Vector2(0, 1), new Vector2(9, 1), 0, 2);               //stand face right   ( 0)
            player_el.addAnimationFrameSet(new Vector2(0, 0), new Vector2(9, 0), 0, 2);               //stand face left    ( 1)
            player_el.addAnimationFrameSet(new Vector2(0, 3), new Vector2(5, 3), 0, 12);           //run right          ( 2)
            player_el.addAnimationFrameSet(new Vector2(0, 2), new Vector2(5, 2), 0, 12);           //run left           ( 3)

            player_el.addAnimationFrameSet(new Vector2(5, 4), new Vector2(9, 4), 1, 4);               //jump right         ( 4)
            player_el.addAnimationFrameSet(new Vector2(0, 4), new Vector2(4, 4), 1, 4);               //jump left          ( 5)
            player_el.addAnimationFrameSet(new Vector2(5, 5), new Vector2(9, 5), 1, 2);               //fall right         ( 6)
            player_el.addAnimationFrameSet(new Vector2(0, 5), new Vector2(4, 5), 1, 2);               //fall left          ( 7)
            player_el.addAnimationFrameSet(new Vector2(5, 6), new Vector2(9, 6), 1, 2);               //on net right       ( 8)
            player_el.addAnimationFrameSet(new Vector2(0, 6), new Vector2(4, 6), 1, 2);                //on net left        ( 9)

            player_el.setAnimationFrameSet(3);  //default: run left

            //spawn at bottom of map
            player_el.pos.X = 1024 - 400;
            // Places the player at X 624, one animation frame's height above Y = 0 and then one
            // block lower; the frame height is the sheet height scaled to world units and divided
            // by the number of sheet rows.
            player_el.pos.Y = -player_el.gameObj2D.tex[0].Height * Drawable2D.scalerTexToLog.Y / player_el.gameObj2D.animFrames.Y + gridSize.Y;

            //copy over the position so we dont go flying when first starting level
            player_el.oldpos = player_el.pos;

            //setup hitting safety net explosion particles (DIE animation)
            ParticleEmitter2D explosionBlood = new ParticleEmitter2D(calnoNor, "Particles\\spr_explosion_blood", 20, 400, 400, calnoNor.rn);
            explosionBlood.setClusterSize(40, 60);
            explosionBlood.setSpeed(4, 12);
            explosionBlood.setScale(0.5f, 2);
            explosionBlood.setFade(0.05f, 0.05f, 0.005f, 0.005f, true);
            explosionBlood.setEmitterSize(16, 50);
            explosionBlood.setGravity(20, 0.05f);
            explosionBlood.Update(Vector2.Zero);
            platformerPlayerObj.objOnDestroy = new GameObj2D(calnoNor, explosionBlood);

            //drone explosion particles
            ParticleEmitter2D explosionBlood2 = new ParticleEmitter2D(calnoNor, "Particles\\spr_explosion_orange", 5, 5, 5, calnoNor.rn);
            explosionBlood2.setScale(0.5f, 0.5f);
            explosionBlood2.setClusterSize(2, 2);
            explosionBlood2.setSpeed(4, 6);
            explosionBlood2.setFade(0.05f, 0.05f, 0.01f, 0.01f, true);
            explosionBlood2.setLife(80, 80);
            explosionBlood2.setEmitterSize(12, 12);
            explosionBlood2.setGravity(20, 0.3f);
            explosionBlood2.setDirection(-70, 70);
            explosionBlood2.SetSpin(-20, 20);
            explosionBlood2.Update(Vector2.Zero);

            // One GameObj2D is shared by both drones and by every drone created later on pickup.
            droneObj = new GameObj2D(calnoNor, "PowerUps\\ani_drone", 13, 1, 0, 10);
            droneObj.randomstartframe = true;
            droneObj.objOnDestroy = new GameObj2D(calnoNor, explosionBlood2);

            //shield shatter particles
            ParticleEmitter2D shieldDestroy = new ParticleEmitter2D(calnoNor, "Particles\\spr_shieldfragment", 5, 5, 5, calnoNor.rn);
            shieldDestroy.setClusterSize(2, 2);
            shieldDestroy.setSpeed(2, 4);
            shieldDestroy.setFade(0.05f, 0.05f, 0.01f, 0.01f, true);
            shieldDestroy.setLife(80, 80);
            shieldDestroy.setEmitterSize(16, 116);
            shieldDestroy.setGravity(20, 0.5f);
            shieldDestroy.setDirection(-70, 70);
            shieldDestroy.SetSpin(-20, 20);
            shieldDestroy.Update(Vector2.Zero);

            // Four textures, added in the order 100, 75, 50 and 25; hitPlayer moves Shield.texNum
            // forward by one for each absorbed hit.
            shieldObj = new GameObj2D(calnoNor, "PowerUps\\spr_shield100");
            shieldObj.addTexture(calnoNor, "PowerUps\\spr_shield75");
            shieldObj.addTexture(calnoNor, "PowerUps\\spr_shield50");
            shieldObj.addTexture(calnoNor, "PowerUps\\spr_shield25");
            shieldObj.objOnDestroy = new GameObj2D(calnoNor, shieldDestroy);

            //both drones
            DroneLeft = new GameElement2D(calnoNor, droneObj, Vector2.Zero, calnoNor.rn);
            DroneLeft.setMasterTo(player_el, new Vector2(-38, 0));
            DroneRight = new GameElement2D(calnoNor, droneObj, Vector2.Zero, calnoNor.rn);
            DroneRight.setMasterTo(player_el, new Vector2(63, 0));
            Shield = new GameElement2D(calnoNor, shieldObj, Vector2.Zero, calnoNor.rn);
            Shield.setMasterTo(player_el, new Vector2(15, 6));
            Shield.Hide();

            //slaves keep their own visibility
            player_el.updateSlaveVisibility = false;

            //missile
            ParticleEmitter2D missileEmitter = new ParticleEmitter2D(calnoNor, "Particles\\spr_smokeParticle", 0, 0, 10, calnoNor.rn);
            missileEmitter.setSpeed(0, 0);
            missileEmitter.setScale(0.25f, 0.5f);
            missileEmitter.setClusterSize(2, 3);
            missileEmitter.setEmitterOffset(7, 13);
            missileEmitter.setEmitterSize(5, 6);
            missileEmitter.setFade(0, 0, 0.06f, 0.06f, true);
            missileEmitter.Update(Vector2.Zero);

            missileObj = new GameObj2D(calnoNor, "WorldElements\\spr_missile");
            missileObj.addParticleEmitter(missileEmitter);

            //multi5obj
            multiShotObj = new GameObj2D(calnoNor, "WorldElements\\spr_multishot");

            //laser
            laserObj = new GameObj2D(calnoNor, "spr_laser");

            //bigboomer
            ParticleEmitter2D boomerTrail = new ParticleEmitter2D(calnoNor, "Particles\\spr_fireballParticle", 8, 8, 8, calnoNor.rn);
            boomerTrail.setScale(12, 12);
            boomerTrail.setClusterSize(8, 8);
            boomerTrail.setSpeed(0.5f, 3);
            boomerTrail.setFade(0.03f, 0.03f, 0.02f, 0.02f, true);
            boomerTrail.setLife(160, 160);
            boomerTrail.setEmitterSize(40, 40);
            boomerTrail.setEmitterOffset(16, 16); //center it
            boomerTrail.Update(Vector2.Zero);
            //bigboomerExplosion
            ParticleEmitter2D boomerExplosionEmitter = new ParticleEmitter2D(calnoNor, "Particles\\spr_smokeParticle", 0, 6, 6, calnoNor.rn);
            boomerExplosionEmitter.setScale(15, 25);
            boomerExplosionEmitter.setEmitterSize(40, 40);
            boomerExplosionEmitter.setSpeed(2.5f, 15);
            boomerExplosionEmitter.setFade(0.5f, 0.5f, 0.005f, 0.01f, true);
            boomerExplosionEmitter.setLife(160, 160);
            boomerExplosionEmitter.setEmitterOffset(16, 16);
            boomerExplosionEmitter.setDirection(-100, 100);
            boomerExplosionEmitter.Update(Vector2.Zero);

            bigBoomerObj = new GameObj2D(calnoNor, "ani_bigboomer", 1, 12, 0, 1);
            bigBoomerObj.objOnDestroy = new GameObj2D(calnoNor, boomerExplosionEmitter);
            bigBoomerObj.objOnDestroy.addParticleEmitter(boomerTrail);

            // maxMissiles is already 20 from the fire-mode call above. Every slot gets a hidden
            // Missile because the update, collision and draw loops read every slot without
            // checking it.
            weapon = new Weapon[maxMissiles];
            for (int counter = 0; counter < maxMissiles; counter++)
            {
                weapon[counter] = new Missile(calnoNor, missileObj, Vector2.Zero);
                weapon[counter].Hide();
            }

            //enemies
            enemyArmada = new List<EnemyArmada>();

            //visualizations
            vis = new List<Visualizations.Vis>();

            // At 0, the marker loop in Draw draws nothing until highestPlatformElement is given a
            // negative height.
            highestPlatformElement = 0;
            highestVisiblePlatformElement = -10 * gridSize.Y;

            //game spesific stuff here: damageto player, hitoficeship damage, player fire power, score mults, stuff like that
            switch (CalnoNorGame.player[0].diff)
            {
                case 0: case 3: shipHitDamage = 10; bombHitDamage = 5; platformerEnemyHitDamage = 3; break;
                case 1: case 4: shipHitDamage = 15; bombHitDamage = 10; platformerEnemyHitDamage = 5; break;
                case 2: case 5: shipHitDamage = 30; bombHitDamage = 20; platformerEnemyHitDamage = 10; break;
            }

            //load up sounds
            snd_new_platform = AudioHandler.SetGameSound("new_platform");
            snd_powerup = AudioHandler.SetGameSound("powerup");
            snd_new_armada = AudioHandler.SetGameSound("new_armada");
            snd_hit = AudioHandler.SetGameSound("hit");
            snd_diamond = AudioHandler.SetGameSound("Diamond");
            snd_playerHit = AudioHandler.SetGameSound("PlayerHit");
            snd_playerDead = AudioHandler.SetGameSound("PlayerDead");
            snd_explosion = AudioHandler.SetGameSound("Explosion");
            snd_shieldHit = AudioHandler.SetGameSound("clang");
            snd_shatter = AudioHandler.SetGameSound("shatter");
            snd_laser = AudioHandler.SetGameSound("laser");
            snd_missile = AudioHandler.SetGameSound("missile");
            snd_bigboomerlaunch = AudioHandler.SetGameSound("bigboomerlaunch");
            snd_dronescream = AudioHandler.SetGameSound("dronescream");
            snd_shockwave = AudioHandler.SetGameSound("shockwave");
            snd_portal = AudioHandler.SetGameSound("portal");


            // customCam is the right-stick look offset that HandleCam eases back to zero and Draw
            // adds to cam.
            customCam = Vector2.Zero;

            // Starts on plain missiles; this also sets waitForTriggerRelease and resets the weapon
            // HUD.
            updateWeaponType(WeaponType.Missile);

            // Both drones stay hidden until a drone pickup shows them.
            DroneRight.Hide();
            DroneLeft.Hide();

            base.Initialize();
        }

        /// <summary>
        /// Opens the pause screen when Pause or Cancel is pressed and pausing is enabled. It builds
        /// a new PauseMenu each time, so the continue option matches the current state: shown only
        /// with a save slot (gameSlotNum &gt;= 0), saving enabled and a level other than Level_05.
        /// </summary>
        protected override sealed void CheckForPause()
        {
            if (!disablepause)    //tutorial levels and level_05 have this disabled
            {
                if ((gps.Pause == ButtonState.Pressed) || (gps.Cancel == ButtonState.Pressed))
                {
                    paused = true;
                    //has save slot and is not level 5
                    bool showSaveOption = (gameSlotNum >= 0) && !CalnoNorGame.player[0].saveGameDisabled;
                    bool showContinueOption = (showSaveOption) && !(this is Level_05);

                    pauseMenu = new PauseMenu(calnoNor, true, true, true, showContinueOption);
                }
            }
            base.CheckForPause();
        }

        /// <summary>
        /// With godmode on, the left shoulder refills health to 100, and the right shoulder appends
        /// a copy of the last world object at the player's position, adding one element for each
        /// frame the button is held. The same buttons also switch weapons and fire mode in
        /// UpdateWeapons.
        /// </summary>
        protected override sealed void HandleGodModeHacks()
        {
            if ((gps.LeftShoulder == ButtonState.Pressed) && CalnoNorGame.player[0].godmode)
            {
                CalnoNorGame.player[0].health = 100; //health hax
            }

            if ((gps.RightShoulder == ButtonState.Pressed) && CalnoNorGame.player[0].godmode)
            {
                el[els++] = new PlatformerWorldElement(calnoNor, obj[objs - 1], player_el.pos);
            }
            base.HandleGodModeHacks();
        }

        /// <summary>
        /// Acts on playerColResult, which the base call fills with a code for what the player
        /// touches, with elnum as that element. Negative is a gem, 1 an enemy, 2 a net, 4 to 51
        /// except 50 portals and popups, 54 to 58 power-ups and 60 gas. The net motion is reset
        /// only on the final path, which is reached for code 0 or while the player is destroying.
        /// </summary>
        protected override void HandlePlayerCollisions()
        {
            base.HandlePlayerCollisions();

            paralyzed = false;

            //gets a collision result from base handlecollisions
            if (playerColResult < 0) //touched diamond
            {
                // A gem scores 10 and is destroyed so it cannot be counted twice; the summary line
                // then reads, for example, Gems Collected: 3 of 5.
                scoreDisplay.addScore(10); AudioHandler.PlayGameSound(snd_diamond); el[elnum].destroy(); gotDiamonds++;
                popupString[1][2] = "Gems Collected: " + gotDiamonds + " of " + totalDiamonds;
                if (totalDiamonds == gotDiamonds)
                {
                    newAccomplishment(1);
                    isShinyLevel = true;
                }
                return;
            }

            // None of the positive codes are handled once the player has started its destroy
            // animation.
            if ((playerColResult > 0) && !player_el.destroying)
            {
                //<>< 2 ON NET (or going up in net) ><>
                if (playerColResult == 2)
                {
                    // Moving down through a net: holding down, or already falling (netDropSpeed >
                    // 0), adds gravity g to the speed and the speed to the offset, so the offset
                    // runs g, 3g, 6g and so on. The speed cap is applied only after the speed has
                    // been added to the offset.
                    if ((gps.ThumbStickLeft.Y < -0.8f) || (gps.DPadDown == ButtonState.Pressed) || (netDropSpeed > 0))
                    {
                        netDropSpeed += player_el.gravity;
                        netDropCounter += netDropSpeed;
                        if (netDropSpeed > player_el.terminalDropSpeed)
                        {
                            netDropSpeed = player_el.terminalDropSpeed;
                        }
                        // Pins the player's feet to the net's top edge plus the offset, replacing
                        // whatever position the base movement produced.
                        player_el.pos.Y = (el[elnum].pos.Y - player_el.gameObj2D.size.Y) + netDropCounter;
                    }
                    else if ((player_el.hitCeiling) || netDropSpeed < 0)
                    {
                        netDropSpeed -= player_el.gravity;
                        netDropCounter -= netDropSpeed;
                        player_el.pos.Y = (el[elnum].pos.Y + el[elnum].gameObj2D.size.Y - player_el.gameObj2D.size.Y) - netDropCounter;
                    }
                    else //not pushing up/down
                    {
                        netDropCounter = 0; netDropSpeed = 0;
                    }
                }

                //<>< 4-51 level exit, portals and popups (50 is the health safety net) ><>
                if ((playerColResult > 3) && (playerColResult < 52) && (playerColResult != 50))
                {
                    if (gps.TriggerRight > 0.5f)
                    {
                        if (playerColResult == 4) //level exit
                        {
                            // The exit restores part of the lost health cap by difficulty: all of
                            // it on 0/3, 66% of the gap on 1/4 and 33% on 2/5. A cap of 70 becomes
                            // 100, 89.8 or 79.9, and health is then set to the new cap.
                            if (CalnoNorGame.player[0].diff == 0 || CalnoNorGame.player[0].diff == 3)
                            {
                                CalnoNorGame.player[0].healthCap = 100;
                            }
                            if (CalnoNorGame.player[0].diff == 1 || CalnoNorGame.player[0].diff == 4)
                            {
                                if (CalnoNorGame.player[0].healthCap < 100)
                                {
                                    float change = (100 - CalnoNorGame.player[0].healthCap) * 0.66f;
                                    CalnoNorGame.player[0].healthCap += change;
                                }
                            }
                            if (CalnoNorGame.player[0].diff == 2 || CalnoNorGame.player[0].diff == 5)
                            {
                                if (CalnoNorGame.player[0].healthCap < 100)
                                {
                                    float change = (100 - CalnoNorGame.player[0].healthCap) * 0.33f;
                                    CalnoNorGame.player[0].healthCap += change;
                                }
                            }
                            CalnoNorGame.player[0].health = CalnoNorGame.player[0].healthCap;
                            levelExitType = LevelExitType.NextLevel;
                            AudioHandler.PlayGameSound(snd_portal);
                            this.Exit();
                            return;
                        }

                        // Codes 18 to 47 pick the level numbered code − 17. It is locked if it is
                        // more than one past highestLevelBeaten, or for every level in trial mode
                        // once highestLevelBeaten is 6 or more; with highestLevelBeaten 3, code 22
                        // (level 5) returns without leaving.
                        if ((playerColResult > 17) && (playerColResult < 48)) //level platforms
                        {
                            if ((playerColResult - 17 > VELLARIXGame.savablePlayerSettings.highestLevelBeaten + 1) || (Guide.IsTrialMode && VELLARIXGame.savablePlayerSettings.highestLevelBeaten >= 6))
                            {
                                return; //cant visit this level yet
                            }
                        }

                        AudioHandler.PlayGameSound(snd_portal);
                        this.Exit();
                    }
                    return;
                }

                // Enemy contact hurts only when hitSafety is 0, and gas paralyzes only while its
                // element is visible.
                if ((hitSafety == 0) && (playerColResult == 1)) //enemy on the platform
                {
                    hitPlayer(platformerEnemyHitDamage);
                }
                else if ((playerColResult == 60) && el[elnum].Visible) //paralyzed (gas)
                {
                    paralyzed = true;
                }
                //<>< 54-58 ><>
                else if ((playerColResult > 53) && (playerColResult < 59))
                {
                    el[elnum].destroy();
                    scoreDisplay.addScore(50);
                    gotPowerUps++;
                    AudioHandler.PlayGameSound(snd_powerup);

                    switch (playerColResult)
                    {
                        // A second multishot pickup while ammo remains turns on the five-shot
                        // spread. Ammo is reset, not added, to 80 on difficulties 0-2 or 20 on
                        // 3-5, and updateWeaponType runs after multi5shot is set so the HUD gets
                        // the new flag.
                        case 54: multi5shot = (multiShotCount > 0); multiShotCount = (CalnoNorGame.player[0].diff < 3)?80:20; updateWeaponType(WeaponType.MultiShot); //multi5shot 80 for easy medium, 20 for hard
                            break;
                        // Fills the left drone slot first and then the right one, which also earns
                        // accomplishment 4; with both drones visible the pickup gives only its
                        // score.
                        case 55: if (DroneLeft.Visible) { if (DroneRight.Visible) { } else { DroneRight = new GameElement2D(calnoNor, droneObj, Vector2.Zero, calnoNor.rn); player_el.slave[1] = DroneRight; DroneRight.Show(); newAccomplishment(4); } } else { DroneLeft = new GameElement2D(calnoNor, droneObj, Vector2.Zero, calnoNor.rn); player_el.slave[0] = DroneLeft; DroneLeft.Show(); }
                            break;
                        // 200 or 50 laser ammo; the laser drains one unit per frame in rapid fire
                        // and four in precision fire. updateWeaponType sets waitForTriggerRelease,
                        // so a held left trigger does not fire the new weapon until it is
                        // released.
                        case 56: updateWeaponType(WeaponType.Laser); laserCount = (CalnoNorGame.player[0].diff < 3) ? 200 : 50;
                            break;
                        case 57: updateWeaponType(WeaponType.BigBoomer); bigBoomerCount = 1;
                            break;
                        // A new Shield element replaces slave slot 2, so a worn shield is swapped
                        // for a new one.
                        case 58: Shield = new GameElement2D(calnoNor, shieldObj, Vector2.Zero, calnoNor.rn); player_el.slave[2] = Shield; Shield.Show();
                            break;
                    }
                }
                return;
            }

            //default behaviour: reset the gravity of net motion
            netDropCounter = 0; netDropSpeed = 0;
        }

        /// <summary>
        /// For every visible armada, tests each live ship against the player and both drones, then
        /// each bomb, then every enabled shot in the pool. Ship positions are armada pos plus ship
        /// pos, or bossPos plus ship pos for a boss ship. Disabled ships are removed from the list
        /// in the shot loop, and the lower counts feed the platform triggers in UpdateElement.
        /// </summary>
        protected override void HandleElementCollisions()
        {
            for (int i = 0; i < enemyArmada.Count; i++)
            {
                if (enemyArmada[i].Visible)
                {
                    for (int j = 0; j < enemyArmada[i].enemyShip.Count; j++)
                    {
                        if (enemyArmada[i].enemyShip[j].Enabled) //if not already trying to blow up
                        {
                            Vector2 tempShipPos = enemyArmada[i].enemyShip[j].pos + enemyArmada[i].pos;
                            //boss level override ship spot
                            if (enemyArmada[i].enemyShip[j].isShipBoss)
                            {
                                tempShipPos = enemyArmada[i].enemyShip[j].pos + enemyArmada[i].bossPos;
                            }

                            // A hit tints the ship red and sets this counter to 5; the frame the
                            // counter reaches 0 the color returns to white.
                            if (enemyArmada[i].enemyShip[j].hitTextureCounter > 0)
                            {
                                enemyArmada[i].enemyShip[j].hitTextureCounter--;
                                if (enemyArmada[i].enemyShip[j].hitTextureCounter < 1) //next frame?
                                {
                                    enemyArmada[i].enemyShip[j].color = Color.White;
                                }
                            }

                            //player attacked by ship
                            if ((hitSafety == 0) && player_el.Collided(tempShipPos, enemyArmada[i].enemyShip[j]))
                            {
                                hitPlayer(shipHitDamage);
                            }

                            //drone collides with ship
                            if ((DroneLeft.Visible) && (!DroneLeft.destroying) && DroneLeft.Collided(tempShipPos, enemyArmada[i].enemyShip[j]))
                            {
                                DroneLeft.destroy();
                                AudioHandler.PlayGameSound(snd_dronescream);
                            }
                            if ((DroneRight.Visible) && (!DroneRight.destroying) && DroneRight.Collided(tempShipPos, enemyArmada[i].enemyShip[j]))
                            {
                                DroneRight.destroy();
                                AudioHandler.PlayGameSound(snd_dronescream);
                            }
                        }
                    }
                    //bombs(hits)
                    for (int k = 0; k < enemyArmada[i].bomb.Count(); k++)
                    {
                        if (enemyArmada[i].bomb[k].Enabled)
                        {
                            // A bomb that hits the player or a drone is hidden so it lands only
                            // once; a bomb blocked by hitSafety stays in play.
                            if ((hitSafety == 0) && player_el.Collided(enemyArmada[i].bomb[k]))
                            {
                                enemyArmada[i].bomb[k].Hide();
                                hitPlayer(bombHitDamage);
                            }

                            if ((DroneLeft.Visible) && DroneLeft.Collided(enemyArmada[i].bomb[k]))
                            {
                                enemyArmada[i].bomb[k].Hide();
                                DroneLeft.destroy();
                                AudioHandler.PlayGameSound(snd_dronescream);
                            }
                            if ((DroneRight.Visible) && DroneRight.Collided(enemyArmada[i].bomb[k]))
                            {
                                enemyArmada[i].bomb[k].Hide();
                                DroneRight.destroy();
                                AudioHandler.PlayGameSound(snd_dronescream);
                            }
                        }
                    }

                    //bullets(shots)
                    for (int j = 0; j < maxMissiles; j++)
                    {
                        if (weapon[j].Enabled)
                        {
                            for (int k = 0; k < enemyArmada[i].enemyShip.Count; k++)
                            {
                                if (enemyArmada[i].enemyShip[k].Enabled) //if not already trying to blow up
                                {
                                    if (!enemyArmada[i].enemyShip[k].destroying)
                                    {
                                        Vector2 tempShipPos = enemyArmada[i].enemyShip[k].pos + enemyArmada[i].pos;
                                        //boss level override ship spot
                                        if (enemyArmada[i].enemyShip[k].isShipBoss)
                                        {
                                            tempShipPos = enemyArmada[i].enemyShip[k].pos + enemyArmada[i].bossPos;
                                        }

                                        if (weapon[j].Collided(tempShipPos, enemyArmada[i].enemyShip[k]))
                                        {
                                            //acc
                                            weapon[j].shipsHit++;
                                            // Counted per shot object, so accomplishment 7 needs
                                            // one shot that has hit 10 ships.
                                            if (weapon[j].shipsHit >= 10)
                                            {
                                                newAccomplishment(7);
                                            }

                                            // Damage per hit is 25 in rapid fire and 100 in
                                            // precision fire. The score is 10 × the shot's
                                            // scoreMult × precisionDamageToShip (80 for a
                                            // precision shot fired at 2x), added to the armada's
                                            // own tally and to the display.
                                            enemyArmada[i].enemyShip[k].damage(25 * precisionDamageToShip);
                                            //hit texture
                                            enemyArmada[i].enemyShip[k].color = new Color(255, 128, 128);
                                            enemyArmada[i].enemyShip[k].hitTextureCounter = 5;
                                            //break out of loop
                                            k = enemyArmada[i].enemyShip.Count;
                                            enemyArmada[i].scoreThisArmada += (int) (10 * weapon[j].scoreMult * precisionDamageToShip);
                                            scoreDisplay.addScore((int) (10 * weapon[j].scoreMult * precisionDamageToShip));
                                            AudioHandler.PlayGameSound(snd_hit);
                                        }
                                    }
                                }
                                else
                                {
                                    enemyArmada[i].enemyShip.RemoveAt(k); //remove ship if
                                }
                            }
                        }
                    }
                }
            }
            base.HandleElementCollisions();
        }

        /// <summary>
        /// While paralyzed, the base movement update is skipped entirely, so the player stays
        /// frozen with texture 1. Otherwise the player moves, scoreMult is recomputed from height
        /// and health regenerates.
        /// </summary>
        protected override sealed void UpdatePlayer()
        {
            //if not knocked out, decided jump/fall/etc frame
            if (!paralyzed)
            {
                //normal texture when not paralyzed
                player_el.texNum = 0;

                base.UpdatePlayer();
                // Takes the Y of the player's bottom row, counts whole intervals above zero (the
                // int cast truncates toward zero) and adds 0.5 per band. A bottom row at -700 with
                // interval 320 gives 2 bands and 2x; anything from 0 to -319 gives 1x.
                scoreMult = 1 + ((int)(-(player_el.pos.Y + player_el.gameObj2D.size.Y - 1) / scoreMultInterval) * 0.5f); //mult relative to higher up you go

                // Regeneration pauses during hitSafety. Otherwise every 60th frame adds 2 health,
                // clamped to healthCap, and only while health is under 100; health 80 with cap
                // 89.8 climbs 82, 84, 86, 88, 89.8 and stops.
                if (hitSafety == 0)
                {
                    healthBoostDelay--;
                    if (CalnoNorGame.player[0].health < 100 && healthBoostDelay <= 0)
                    {
                        healthBoostDelay = 60;
                        CalnoNorGame.player[0].health += 2;
                        if (CalnoNorGame.player[0].health > CalnoNorGame.player[0].healthCap)
                        {
                            CalnoNorGame.player[0].health = CalnoNorGame.player[0].healthCap;
                        }
                    }
                }
            }
            else
            {
                player_el.texNum = 1;
            }
        }

        /// <summary>
        /// Plays the new-platform effect for platforms revealed during the previous pass, then
        /// clears the flag before the base update can raise it again.
        /// </summary>
        protected override sealed void UpdatePlatformerElements()
        {
            if (new_plat_loaded)
            {
                this.setCurrentVis(new Vis_new_platform(calnoNor));
                AudioHandler.PlayGameSound(snd_new_platform);
            }
            new_plat_loaded = false;

            base.UpdatePlatformerElements();
        }

        /// <summary>
        /// Combines a right-stick look offset with a follow camera. customCam moves 10 units per
        /// unit of stick Y past a 0.2 dead zone, clamps at ±350 and eases back 10 per frame on
        /// release. cam.Y moves 1/64 of the gap to a target of player Y − 615, upward at most 10
        /// per frame on boss levels. It is never left above the target, so downward following ends
        /// on the target each frame.
        /// </summary>
        protected override sealed void HandleCam()
        {
            if ((gps.ThumbStickRight.Y > 0.2f) || (gps.ThumbStickRight.Y < -0.2f))
            {
                customCam.Y -= gps.ThumbStickRight.Y * 10;

                if (customCam.Y > 350)
                {
                    customCam.Y = 350;
                }
                else if (customCam.Y < -350)
                {
                    customCam.Y = -350;
                }
            }
            else
            {
                if (customCam.Y > 0)
                {
                    customCam.Y -= 10;
                }
                if (customCam.Y < 0)
                {
                    customCam.Y += 10;
                }
                if (Math.Abs(customCam.Y) < 10)
                {
                    customCam.Y = 0;
                }
            }

            float difference = ((player_el.pos.Y - cam.Y - 1024 + 409)) * (1 / 64f);
            if (difference > player_el.jumpStrength)
            {
                difference = player_el.jumpStrength; //max speed = jump strength
            }
            if (bosslevel && difference < -10)
            {
                difference = -10; //speed cap for falling down on a bosslevel, slow down
            }
            cam.Y += difference;

            if (cam.Y < player_el.pos.Y - 1024 + 409)
            {
                cam.Y = player_el.pos.Y - 1024 + 409;
            }

            base.HandleCam();
        }

        /// <summary>
        /// Each frame runs visualizations first, then armadas (spawns, pushes, clear bonuses), then
        /// weapons and the two HUD displays.
        /// </summary>
        protected override sealed void GameSpecificUpdate(GameTime gameTime)
        {
            UpdateVis(gameTime);
            UpdateEnemyArmada(gameTime, gps);
            UpdateWeapons(gps);

            scoreDisplay.Update(gameTime);
            weaponAndHealthDisplay.Update(gameTime);
            base.GameSpecificUpdate(gameTime);
        }

        /// <summary>
        /// Sends paused input to exactly one screen: options when optionsMenuUp, else an open
        /// accomplishments menu, else the pause menu. Going from options to accomplishments saves
        /// the settings, drops the options menu and opens an AccomplishmentMenu. Each return to
        /// play clears jumpButtonReleased, which the push check in UpdateEnemyArmada also requires
        /// to be true.
        /// </summary>
        protected override sealed void HandlePause(GameTime gameTime)
        {
            if (optionsMenuUp)
            {
                string pauseGameSelection = optionsMenu.Update(gameTime);
                if ((pauseGameSelection == "accept") || (pauseGameSelection == "cancelled"))
                {
                    VELLARIXGame.savePlayerSettings(); //save this player profile again w/out freeing memory
                    paused = false;
                    optionsMenuUp = false;
                    player_el.jumpButtonReleased = false;
                }
                else if (pauseGameSelection == "accomplishments")
                {
                    VELLARIXGame.savePlayerSettings(); //save this player profile again w/out freeing memory
                    optionsMenu = null;
                    optionsMenuUp = false;
                    accomplishmentsMenu = new AccomplishmentMenu(this.IxDrake, CalnoNorGame.player[0].accomplishments);
                }
            }
            else if (accomplishmentsMenu != null)
            {
                string pauseGameSelection = accomplishmentsMenu.Update(gameTime);
                if (pauseGameSelection == "cancelled")
                {
                    accomplishmentsMenu = null;
                    paused = false;
                    optionsMenuUp = false;
                    player_el.jumpButtonReleased = false;
                }
            }
            else
            {
                string pauseGameSelection = pauseMenu.Update(gameTime);
                if (pauseGameSelection == "cancelled")
                {
                    if (CalnoNorGame.player[0].gameOver)
                    {
                        pauseGameSelection = "saveexit";
                    }
                    else
                    {
                        pauseGameSelection = "continue";
                    }
                }
                if (pauseGameSelection == "continue")
                {
                    paused = false;
                    player_el.jumpButtonReleased = false;
                }
                else if (pauseGameSelection == "options")
                {
                    optionsMenu = new OptionsMenu(calnoNor, CalnoNorGame.player[0]);
                    optionsMenuUp = true;
                }
                else if (pauseGameSelection == "restart")
                {
                    // Restart and quit both mark the run as game over before exiting with their
                    // own exit type.
                    CalnoNorGame.player[0].gameOver = true;
                    levelExitType = LevelExitType.RestartLevel;
                    this.Exit();
                }
                else if (pauseGameSelection == "quitgame")
                {
                    CalnoNorGame.player[0].gameOver = true;
                    levelExitType = LevelExitType.SaveAndExit;
                    this.Exit();
                }
            }
            base.HandlePause(gameTime);
        }

        /// <summary>
        /// Decides when an element tied to an armada by armadaNumTrigger and shipsLeftTrigger acts
        /// or appears, then runs the base update only for Enabled elements.
        /// </summary>
        protected override sealed void UpdateElement(int e)
        {
            if (bosslevel)
            {
                if ((el[e].Enabled) && (!el[e].destroying))
                {
                    // On boss levels a health of 50 marks an element that has already triggered
                    // slamSide, and it is destroyed once its armada starts returning. The trigger
                    // fires when the armada is down to shipsLeftTrigger ships and the element sits
                    // above Y −150.
                    if (el[e].health == 50f && enemyArmada[el[e].armadaNumTrigger].isReturning)
                    {
                        el[e].destroy();
                    }
                    if (((enemyArmada[el[e].armadaNumTrigger].enemyShip.Count) <= el[e].shipsLeftTrigger) && (el[e].pos.Y < -150))
                    {
                        enemyArmada[el[e].armadaNumTrigger].slamSide(this); //boss level stuff
                        el[e].health = 50; //return
                    }
                }
            }
            else // not bosslevel
            {
                // Hidden elements that are not destroyed and have no master wait here. A safety
                // net appears once the player is more than 10 blocks (320 units) above it; any
                // other element appears once its armada is down to shipsLeftTrigger ships, so a
                // trigger of 0 waits for the whole wave.
                if (!el[e].Enabled && !el[e].destroyed && el[e].master == null)
                {
                    if (el[e] is PlatSafetyNet) //safety net platform, always make it for not bosslevel
                    {
                        if (this.player_el.pos.Y < el[e].pos.Y - 10 * this.gridSize.Y)
                        {
                            el[e].Show();
                        }
                    }
                    else if (((enemyArmada[el[e].armadaNumTrigger].enemyShip.Count) <= el[e].shipsLeftTrigger))
                    {
                        el[e].Show();
                        if (miniBossLevel)
                        {
                            enemyArmada[el[e].armadaNumTrigger].slamSide(this);
                        }

                        new_plat_loaded = true;
                        if (el[e].pos.Y < highestVisiblePlatformElement)
                        {
                            highestVisiblePlatformElement = el[e].pos.Y;
                        }
                        // A revealed ParalyzerGlow is cloaked at once, and a ParalyzerEmitter has
                        // its first emitter's delay counter reset to 0.
                        if (el[e] is ParalyzerGlow)
                        {
                            el[e].Cloak();
                        }
                        if (el[e].gameObj2D is ParalyzerEmitter)
                        {
                            el[e].particleEmitter[0].delaycounter = 0;
                        }
                    }
                }
            }

            if (el[e].Enabled) //only if the level element isnt trying to disappear, thusly updating the level element
            {
                base.UpdateElement(e);
            }
        }
        /// <summary>
        /// Once the skull visualization is current, no later event such as a new wave or platform
        /// can replace it.
        /// </summary>
        public void setCurrentVis(Visualizations.Vis vis)
        {
            if (currentVis is Vis_Skull)
            {
                //dont update
            }
            else
            {
                currentVis = vis; //only switch if no skull
            }
        }
        /// <summary>
        /// Both modes keep 20 pool slots. Precision fires every 20 frames at 4x and rapid every 5
        /// frames at 1x, so both average 25 damage per 5 frames. The choice is written to
        /// savablePlayerSettings, which HandlePause saves when a menu closes.
        /// </summary>
        public void setPrecisionFire()
        {
            maxMissiles = 20;
            missileDelay = 20;
            precisionDamageToShip = 4; //ship health: 100.  25*4 = 1
            VELLARIXGame.savablePlayerSettings.precisionFire = true;
        }
        public void setRapidFire()
        {
            maxMissiles = 20;
            missileDelay = 5;
            precisionDamageToShip = 1; //ship health: 100.  25*1
            VELLARIXGame.savablePlayerSettings.precisionFire = false;
        }
        /// <summary>
        /// When the skull finishes, the player is marked game over with 0 health. With a usable
        /// save the game pauses on a PauseMenu whose continue option is hidden only on Level_05;
        /// without one the level exits with EndGame. The permanent visualization updates every
        /// frame.
        /// </summary>
        public void UpdateVis(GameTime gameTime)
        {
            //update this block's visualization
            if (currentVis != null)
            {
                currentVis.Update(this, gameTime);
                //done with the skull visualization, bring on the pause menu
                if ((currentVis.alldone) && (currentVis is Vis_Skull))
                {
                    CalnoNorGame.player[0].gameOver = true;
                    CalnoNorGame.player[0].health = 0;
                    //do pause menu thing for game over (if save game exists)
                    if ((gameSlotNum >= 0) && !CalnoNorGame.player[0].saveGameDisabled)
                    {
                        bool showContinueOption = !(this is Level_05);
                        pauseMenu = new PauseMenu(calnoNor, false, true, false, showContinueOption);
                        paused = true;
                    }
                    else
                    {
                        levelExitType = LevelExitType.EndGame;
                        this.Exit();
                    }
                }
            }

            if (permanentVis != null)
            {
                permanentVis.Update(this, gameTime);
            }
        }
        /// <summary>
        /// Runs in a fixed order: place the drones by facing, advance the shockwave and shield,
        /// count down delays, update live shots, then read input. Because live shots update before
        /// new ones are written into the pool, a shot is not advanced in the frame it spawns. Input
        /// is read only while health is above 0.
        /// </summary>
        public void UpdateWeapons(BelvoMex.GpadState gps)
        {
            Vector2 weaponOffsetOriginal = (player_el.faceX == 1) ? weaponOffsetRight : weaponOffsetLeft;
            // Facing right (X 52) puts the drones at X 2 and 102; facing left (X 12) puts them at
            // −38 and 62.
            player_el.slaveOffset[0] = new Vector2(weaponOffsetOriginal.X - 50, player_el.slaveOffset[0].Y);
            player_el.slaveOffset[1] = new Vector2(weaponOffsetOriginal.X + 50, player_el.slaveOffset[0].Y);

            //shockwave
            if (shockwaveVisible)
            {
                shockwavePos.Y -= 32;
                shockwaveScale *= 1.5f;

                if (shockwaveScale > 16)
                {
                    shockwaveVisible = false;
                }
            }

            if (Shield != null)
            {
                Shield.Update();
            }

            //shot delay
            if (missileDelayCounter > 0)
            {
                missileDelayCounter--;
            }
            //precision toggle delay
            if (precisionToggleDelayCounter > 0)
            {
                precisionToggleDelayCounter--;
            }
            //weapon switch delay
            if (weaponSwitchDelayCounter > 0)
            {
                weaponSwitchDelayCounter--;
            }

            //update missiles before adding new ones in
            for (int i = 0; i < maxMissiles; i++)
            {
                if (weapon[i].Enabled)
                {
                    weapon[i].Update(player_el);

                    // A BigBoomer shakes the screen once, on its first destroying frame; hasShaken
                    // stops later frames from shaking again.
                    if (weapon[i] is BigBoomer)
                    {
                        if (weapon[i].destroying && !weapon[i].hasShaken)
                        {
                            weapon[i].hasShaken = true;
                            ShakeScreen();
                        }
                    }
                    else if (weapon[i] is Laser)
                    {
                        // A live laser is pinned to the muzzle each frame, 685 units above it, and
                        // drains laserCount by precisionDamageToShip per frame. 200 ammo lasts 200
                        // frames in rapid and 50 in precision, after which autoUpdateWeaponType
                        // picks the next weapon.
                        weapon[i].pos.X = player_el.pos.X + weaponOffsetOriginal.X + 1;
                        weapon[i].pos.Y = player_el.pos.Y + weaponOffsetOriginal.Y - 1024 + 339;
                        laserCount -= precisionDamageToShip;
                        if (laserCount < 1)
                        {
                            laserCount = 0;
                            autoUpdateWeaponType();
                        }
                    }
                }
            }

            DroneLeft.Update();
            DroneRight.Update();

            if (CalnoNorGame.player[0].health > 0)
            {
                //<>< switch weapon type ><>
                if ((gps.LeftShoulder == ButtonState.Pressed) && (weaponSwitchDelayCounter <= 0))
                {
                    weaponSwitchDelayCounter = weaponSwitchDelay;
                    cycleWeaponType();
                }

                //<>< change precision control ><>
                if ((gps.RightShoulder == ButtonState.Pressed) && (precisionToggleDelayCounter <= 0))
                {
                    precisionToggleDelayCounter = precisionToggleDelay;
                    // A precisionDamageToShip of 1 means rapid fire is active, so the toggle
                    // switches to precision.
                    if (precisionDamageToShip == 1)
                    {
                        this.setPrecisionFire();
                    }
                    else
                    {
                        this.setRapidFire();
                    }
                }

                //<>< ALWAYS fire missiles ><>
                if (gps.TriggerRight > 0.5f)
                {
                    // Right-trigger missiles fire except while the player stands on codes 3 to 52,
                    // where that trigger is the portal and continue button.
                    if (playerColResult < 3 || playerColResult > 52)
                    {
                        if (missileDelayCounter == 0)
                        {
                            // A rapid shot counts 0.25 and a precision shot 1, matching their
                            // damage, so clearing 10 ships with 40 rapid or 10 precision shots
                            // both rate 100%.
                            shotsFired += 0.25f * precisionDamageToShip;
                            weapon[nextMissile] = new Missile(calnoNor, missileObj, player_el.pos + weaponOffsetOriginal);
                            // Visible2 slots 0 and 1 record whether each drone was present when
                            // the shot was fired; multishot uses slots 2 and 3 the same way.
                            weapon[nextMissile].Visible2[0] = ((DroneLeft.Visible) && (!DroneLeft.destroying));
                            weapon[nextMissile].Visible2[1] = ((DroneRight.Visible) && (!DroneRight.destroyed));
                            weapon[nextMissile].scoreMult = scoreMult;
                            nextMissile++;
                            if (nextMissile >= maxMissiles)
                            {
                                nextMissile = 0;
                            }
                            missileDelayCounter = missileDelay;
                            AudioHandler.PlayGameSound(snd_missile);
                        }
                    }
                }

                //<>< Special Weapon Handling ><>
                if (weaponType != WeaponType.Missile)
                {
                    // Special weapons fire on the left trigger but share missileDelayCounter and
                    // the pool with missiles. After any weapon change the trigger must be released
                    // first, and the wait is cleared whenever the trigger is let go or plain
                    // missiles are selected.
                    if (gps.TriggerLeft > 0.5f)
                    {
                        if (waitForTriggerRelease == false)
                        {
                            if (missileDelayCounter == 0)
                            {
                                shotsFired += 0.25f * precisionDamageToShip;
                                //fire appropriate weapon
                                switch (weaponType)
                                {
                                    case WeaponType.MultiShot:
                                        weapon[nextMissile] = new MultiShot(calnoNor, multiShotObj, player_el.pos + weaponOffsetOriginal, precisionDamageToShip);
                                        if (multi5shot)
                                        {
                                            //fire  more missiels
                                            weapon[nextMissile].Visible2[2] = true; weapon[nextMissile].Visible2[3] = true;
                                        }

                                        // Each multishot costs precisionDamageToShip ammo: 80 ammo
                                        // gives 80 rapid or 20 precision shots before the weapon
                                        // falls back.
                                        multiShotCount -= precisionDamageToShip;
                                        if (multiShotCount < 1)
                                        {
                                            autoUpdateWeaponType();
                                        }
                                        AudioHandler.PlayGameSound(snd_missile);
                                        break;
                                    case WeaponType.BigBoomer:
                                        weapon[nextMissile] = new BigBoomer(calnoNor, bigBoomerObj, player_el.pos + new Vector2(8, -24), snd_explosion);
                                        AudioHandler.PlayGameSound(snd_bigboomerlaunch);

                                        // BigBoomer is single use: firing empties it and moves on
                                        // to the next weapon with ammo.
                                        bigBoomerCount = 0;
                                        autoUpdateWeaponType();
                                        break;
                                    // Laser ammo is spent per frame in the update loop above, not
                                    // when the laser is fired.
                                    case WeaponType.Laser:
                                        weapon[nextMissile] = new Laser(calnoNor, laserObj, player_el.pos + weaponOffsetOriginal);
                                        AudioHandler.PlayGameSound(snd_laser);
                                        break;
                                }
                                // The multiplier is taken at firing, so a shot keeps the bonus of
                                // the height it was fired from.
                                weapon[nextMissile].scoreMult = scoreMult; //all weapons get the score multiplier
                                nextMissile++;
                                if (nextMissile == maxMissiles)
                                {
                                    nextMissile = 0;
                                }
                                missileDelayCounter = missileDelay;
                            }
                        }
                    }
                    else
                    { //trigger let go
                        waitForTriggerRelease = false;
                    }
                }
                else
                {
                    waitForTriggerRelease = false;
                }
            }
        }
        /// <summary>
        /// Every weapon change, manual or automatic, arms waitForTriggerRelease and resets the
        /// weapon HUD with the current multi5shot flag.
        /// </summary>
        private void updateWeaponType(WeaponType weaponType)
        {
            waitForTriggerRelease = true;
            this.weaponType = weaponType;
            weaponAndHealthDisplay.reset(weaponType, multi5shot);
        }
        /// <summary>
        /// Falls back in the priority BigBoomer, Laser, MultiShot, then Missile, taking the first
        /// with ammo left; called whenever the current special runs dry.
        /// </summary>
        private void autoUpdateWeaponType()
        {
            if (bigBoomerCount > 0)
            {
                updateWeaponType(WeaponType.BigBoomer);
            }
            else if (laserCount > 0)
            {
                updateWeaponType(WeaponType.Laser);
            }
            else if (multiShotCount > 0)
            {
                updateWeaponType(WeaponType.MultiShot);
            }
            else
            {
                updateWeaponType(WeaponType.Missile);
            }
        }
        /// <summary>
        /// Moves through the rotation MultiShot → Laser → BigBoomer → MultiShot, skipping specials
        /// without ammo. From Missile, or when no other special has ammo, the weapon stays as it
        /// is.
        /// </summary>
        private void cycleWeaponType()
        {
            if (weaponType == WeaponType.BigBoomer)
            {
                if (multiShotCount > 0)
                {
                    updateWeaponType(WeaponType.MultiShot);
                }
                else if (laserCount > 0)
                {
                    updateWeaponType(WeaponType.Laser);
                }
            }
            else if (weaponType == WeaponType.Laser)
            {
                if (bigBoomerCount > 0)
                {
                    updateWeaponType(WeaponType.BigBoomer);
                }
                else if (multiShotCount > 0)
                {
                    updateWeaponType(WeaponType.MultiShot);
                }
            }
            else if (weaponType == WeaponType.MultiShot)
            {
                if (laserCount > 0)
                {
                    updateWeaponType(WeaponType.Laser);
                }
                else if (bigBoomerCount > 0)
                {
                    updateWeaponType(WeaponType.BigBoomer);
                }
            }
        }

        /// <summary>
        /// A hidden armada that is not destroyed spawns once cam.Y rises above its spawnHeight,
        /// which resets the efficiency counters. A visible armada can be pushed and then updates,
        /// and on the frame it stops being visible it pays its efficiency bonus and checks
        /// accomplishments.
        /// </summary>
        public virtual void UpdateEnemyArmada(GameTime gameTime, GpadState gps)
        {
            for (int i = 0; i < enemyArmada.Count; i++)
            {
                if (enemyArmada[i].Visible)
                {
                    if (enemyArmada[i].pushDelayCounter > 0) { enemyArmada[i].pushDelayCounter--; }
                    else
                    {
                        // A fresh jump (A pressed, jump released, still rising) shoves the armada
                        // 250 units up, fires the shockwave and waits pushDelay frames;
                        // difficulties 2 and 5 never allow it. Every visible armada is checked, so
                        // one jump can push several.
                        if (gps.A == ButtonState.Pressed && player_el.jumpButtonReleased == true && player_el.dropSpeed < 0 && !(CalnoNorGame.player[0].diff == 2) && !(CalnoNorGame.player[0].diff == 5))
                        {
                            enemyArmada[i].pos.Y -= 250;
                            enemyArmada[i].pushDelayCounter = enemyArmada[i].pushDelay;

                            shockwavePos = (player_el.pos - new Vector2(0, 32));
                            shockwaveScale = 0.5f;
                            shockwaveVisible = true;

                            AudioHandler.PlayGameSound(snd_shockwave);
                        }
                    }
                    enemyArmada[i].Update(this, gameTime, cam, player_el);
                    if (!enemyArmada[i].Visible)
                    {
                        this.setCurrentVis(new Vis_armada_destroyed(calnoNor));

                        // 12 ships cleared with 15 counted shots gives a bonus of 80, added to the
                        // score, the armada tally and the running total. A bonus of 100 or more
                        // earns accomplishment 5, and 300 or more also earns 6.
                        int armadaAccuracyBonus = (int)((totalShips / shotsFired) * 100);
                        //make it show first
                        PlayGame.levelDisplay.newEfficiencyBonusMessage(armadaAccuracyBonus);

                        //add to score
                        scoreDisplay.addScore(armadaAccuracyBonus);
                        enemyArmada[i].scoreThisArmada += armadaAccuracyBonus;

                        //acc
                        totalAccuracyBonus += armadaAccuracyBonus;
                        popupString[1][3] = "Average Efficiency: " + (totalAccuracyBonus / (i + 1)) + "%";
                        if (armadaAccuracyBonus >= 100)
                        {
                            newAccomplishment(5);
                        }
                        if (armadaAccuracyBonus >= 300)
                        {
                            newAccomplishment(6);
                        }
                        // Clearing the last wave with the health cap unchanged since the level
                        // started earns accomplishment 8.
                        if ((i + 1) == enemyArmada.Count) //last wave
                        {
                            if (CalnoNorGame.player[0].healthCap == weaponAndHealthDisplay.healthCapAtStart)
                            {
                                newAccomplishment(8);
                                isHealthyLevel = true;
                            }
                        }
                        // In Level_30, any cleared wave earns accomplishment 3, and on difficulty
                        // 2 also accomplishment 0.
                        if (this is Level_30)
                        {
                            newAccomplishment(3);
                            if (CalnoNorGame.player[0].diff == 2)
                            {
                                newAccomplishment(0);
                            }
                        }
                    }
                }
                else if (!enemyArmada[i].destroyed)
                {
                    if (cam.Y < enemyArmada[i].spawnHeight)
                    {
                        // The tip reads, for example, wave 2 of 5; totalShips is taken from the
                        // full wave at spawn time.
                        enemyArmada[i].Show(cam); //(shakes a bit when it reconstitutes)
                        this.setCurrentVis(new Vis_new_armada(calnoNor));
                        AudioHandler.PlayGameSound(snd_new_armada);
                        PlayGame.levelDisplay.newTip(levelNameString, "wave " + (i + 1) + " of " + enemyArmada.Count);
                        shotsFired = 0;
                        totalShips = enemyArmada[i].enemyShip.Count();
                    }
                }
            }
        }

        /// <summary>
        /// Ignored once health is 0. A visible shield takes the hit instead: light rumble, next
        /// wear texture, 25 damage and hitSafety 0.5. Otherwise health drops by damage and the cap
        /// may shrink. A surviving player gets the same grace, while at 0 or below health is
        /// clamped, the skull starts and the player is destroyed.
        /// </summary>
        public void hitPlayer(int damage)
        {
            if (CalnoNorGame.player[0].health > 0)
            {
                if ((Shield.Visible) && (!Shield.destroying)) //shield hit
                {
                    CalnoNorGame.player[0].gpad.HighRumble(0.05f, 0.25f);
                    Shield.texNum++; //damaged animation
                    Shield.damage(25);
                    hitSafety = 0.5f;
                    if (Shield.destroying)
                    {
                        AudioHandler.PlayGameSound(snd_shatter);
                    }
                    else
                    {
                        AudioHandler.PlayGameSound(snd_shieldHit);
                    }
                }
                else //player
                {
                    CalnoNorGame.player[0].gpad.HighRumble(0.75f, 0.25f);
                    CalnoNorGame.player[0].health -= damage;
                    // The cap becomes health plus 66% of the gap to 100 and only ever shrinks:
                    // health 100 hit for 30 leaves 70 and a cap of 89.8. The Health Lost line is
                    // built before the cap changes, so it shows the loss up to the previous hit.
                    float newHealthCap = ((100 - CalnoNorGame.player[0].health) * 0.66f) + CalnoNorGame.player[0].health;
                    popupString[1][4] = "Health Lost: " + (int)((weaponAndHealthDisplay.healthCapAtStart - CalnoNorGame.player[0].healthCap)) + "%";
                    if (newHealthCap < CalnoNorGame.player[0].healthCap)
                    {
                        CalnoNorGame.player[0].healthCap = newHealthCap;
                    }
                    if (CalnoNorGame.player[0].health > 0)
                    {
                        hitSafety = 0.5f;
                        AudioHandler.PlayGameSound(snd_playerHit);
                    }
                    else //ded
                    {
                        CalnoNorGame.player[0].health = 0;
                        this.setCurrentVis(new Vis_Skull(calnoNor));
                        AudioHandler.PlayGameSound(snd_playerDead);
                        player_el.destroy();
                    }
                }
            }
        }
        /// <summary>
        /// Awards each accomplishment once, and only while saving is enabled; repeat calls do
        /// nothing, so callers may call it every time a condition holds.
        /// </summary>
        public void newAccomplishment(int accnum)
        {
            if ((!CalnoNorGame.player[0].saveGameDisabled) && (!CalnoNorGame.player[0].accomplishments[accnum]))
            {
                CalnoNorGame.player[0].accomplishments[accnum] = true;
                PlayGame.levelDisplay.newAccomplishment(accnum);
            }
        }

        protected void drawPopup(int popupNum)
        {
            if (messagePopup == null)
            {
                messagePopup = new FadingPanel(calnoNor, messagePopupBak, 335, 170, 605, 255, 0.2f, 0.1f, new Vector2(0, -5));
            }
            else
            {
                messagePopup.Draw(true);
                int temp_em = 180 + (int)messagePopup.moveOffsetCurrent.Y; //stuff that moves (3 lines)
                centerString(CalnoNorGame.gameFont[0], popupString[popupNum][0], new Vector2(640, temp_em), Color.Cyan * messagePopup.alpha); temp_em += 30;
                temp_em += 5;
                for (int counter = 1; counter < 6; counter++)
                {
                    centerString(CalnoNorGame.gameFont[0], popupString[popupNum][counter], new Vector2(640, temp_em), Color.White * messagePopup.alpha);
                    temp_em += 30;
                }
                temp_em += 5;
                centerString(CalnoNorGame.gameFont[0], popupString[popupNum][6], new Vector2(640, temp_em), Color.Cyan * messagePopup.alpha);
            }
        }

        /// <summary>
        /// Draws nothing while stillLoading. The order sets the layering: visualizations, elements,
        /// player, score markers, drones, shield, shots, armadas, shockwave, HUD, hit overlay,
        /// skull, then popups and the active pause screen. World objects use ccam, the sum of the
        /// follow camera, look offset and shake.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (!stillLoading)
            {
                ccam = cam + customCam + shakerCam;

                if (!stillLoading)
                {
                    //draw the visualization
                    if (permanentVis != null)
                    {
                        permanentVis.Draw(this, gameTime);
                    }
                    // The skull is skipped here and drawn last so it covers the HUD; other
                    // visualizations are skipped when the player has turned visualizations off.
                    if (!((currentVis is Vis_Skull)) && currentVis != null && !VELLARIXGame.savablePlayerSettings.visualizationsDisabled)
                    {
                        currentVis.Draw(this, gameTime); //draw it (if not the skull, something is wrong with the skull and it froze the game)
                    }

                    //draw all elements
                    for (int counter = 0; counter < els; counter++)
                    {
                        el[counter].Draw(ccam);
                    }
                    //player
                    player_el.Draw(ccam);

                    if (!hidemarkers)
                    {
                        float tempMult = 1;
                        // Draws one marker per score band from Y 0 upward to
                        // highestPlatformElement, labeled 1x, 1.5x, 2x and so on; with −1000 and
                        // interval 320 that is four markers, at 0, −320, −640 and −960.
                        for (int counter = 0; counter > highestPlatformElement; counter -= (int)scoreMultInterval)
                        {
                            calnoNor.spriteBatch.Draw(scoringMarker, calnoNor.screenRectangle(new Vector2(160, counter - ccam.Y - 32), scoringMarker), Color.White);
                            calnoNor.spriteBatch.DrawString(CalnoNorGame.gameFont[0], tempMult + "x", calnoNor.ScreenVector(175, counter - ccam.Y - 42), Color.White);
                            tempMult += 0.5f;
                        }
                    }

                    if (DroneLeft.Visible)
                    {
                        DroneLeft.Draw(ccam);
                    }
                    if (DroneRight.Visible)
                    {
                        DroneRight.Draw(ccam);
                    }
                    if (Shield.Visible)
                    {
                        Shield.Draw(ccam);
                    }

                    //Draw missiles next to the ship
                    for (int i = 0; i < maxMissiles; i++)
                    {
                        weapon[i].Draw(ccam);
                    }

                    //armadas
                    for (int i = 0; i < enemyArmada.Count; i++)
                    {
                        enemyArmada[i].Draw(gameTime, ccam);
                    }

                    //draw the shockwave
                    if (shockwaveVisible)
                    {
                        // Subtracts half the scaled texture size so the growing shockwave stays
                        // centered on shockwavePos.
                        Vector2 swp = shockwavePos - ccam - new Vector2((float)shockwaveTex.Width, (float)shockwaveTex.Height) * shockwaveScale * 0.5f;
                        calnoNor.spriteBatch.Draw(shockwaveTex, calnoNor.screenRectangle(swp, shockwaveTex.Width * shockwaveScale, shockwaveTex.Height * shockwaveScale), Color.White);
                    }

                    //draw hud items over missiles and ship
                    if (!hidescore)
                    {
                        scoreDisplay.Draw(gameTime);
                    }
                    // The warning lists each reason: the player's saveGameDisabledReason and a
                    // missing storage device can both appear.
                    if (CalnoNorGame.player[0].saveGameDisabled || StorageHandler.Device == null)
                    {
                        string savegamewarning = "** GAME/SCORE/ACCOMPLISHMENT SAVING DISABLED ";
                        if (CalnoNorGame.player[0].saveGameDisabled)
                        {
                            savegamewarning += "- " + CalnoNorGame.player[0].saveGameDisabledReason;
                        }
                        if (StorageHandler.Device == null)
                        {
                            savegamewarning += "- No Storage Device";
                        }
                        savegamewarning += " **";
                        centerString(CalnoNorGame.gameFont[0], savegamewarning, new Vector2(640, 185), Color.Firebrick);
                    }
                    if (!hidehealth)
                    {
                        PlayGame.levelDisplay.Draw(gameTime);
                        weaponAndHealthDisplay.Draw(
                            multiShotCount,
                            laserCount,
                            bigBoomerCount,
                            gotDiamonds,
                            totalDiamonds,
                            precisionDamageToShip);
                    }

                    //draw hitSafety overlay
                    if (hitSafety > 0)
                    {
                        calnoNor.spriteBatch.Draw(hitSafetyTex, Drawable2D.fullScreenRectangle, Color.White * hitSafety);
                        hitSafety -= 0.02f;
                        if (hitSafety < 0)
                        {
                            hitSafety = 0;
                        }
                    }

                    //draw skull over everything (if it should be visible)
                    if (currentVis is Vis_Skull)
                    {
                        currentVis.Draw(this, gameTime);
                    }

                    textpos = new Vector2(100, 100);
                }
                // Codes 18 to 32 and 33 to 47 both map to popups 0 to 14, and 13 to 15 to popups 0
                // to 2. Code 50 and code 5 map to 0, codes 4 and 6 to the level-complete popup 1,
                // 9 to 2 and 10 to 15. Outside the range the popup fades out and is then freed.
                if ((playerColResult > 3) && (playerColResult < 52))
                {
                    if ((playerColResult > 17) && (playerColResult < 48))
                    {
                        if (playerColResult > 32)
                        {
                            drawPopup(playerColResult - 17 - 16);
                        }
                        else
                        {
                            drawPopup(playerColResult - 17 - 1);
                        }
                    }
                    else if ((playerColResult > 12) && (playerColResult < 16))
                    {
                        drawPopup(playerColResult - 12 - 1);
                    }
                    else if ((playerColResult > 49) && (playerColResult < 51))
                    {
                        drawPopup(playerColResult - 49 - 1);
                    }
                    else if (playerColResult == 5)
                    {
                        drawPopup(0);
                    }
                    else if ((playerColResult == 4) || (playerColResult == 6))
                    {
                        drawPopup(1);
                    }
                    else if (playerColResult == 9)
                    {
                        drawPopup(2);
                    }
                    else if (playerColResult == 10)
                    {
                        drawPopup(15);
                    }
                }
                else
                {
                    if (messagePopup != null)
                    {
                        if (messagePopup.Exited)
                        {
                            messagePopup = null;
                        }
                        else
                        {
                            messagePopup.DrawOut(true);
                        }
                    }
                }

                // The active pause screen is drawn over everything else, chosen in the same order
                // HandlePause uses.
                if (paused)
                {
                    if (optionsMenuUp)
                    {
                        optionsMenu.Draw(gameTime);
                    }
                    else if (accomplishmentsMenu != null)
                    {
                        accomplishmentsMenu.Draw(gameTime);
                    }
                    else
                    {
                        pauseMenu.Draw(gameTime);
                    }
                }

                base.Draw(gameTime);
            }
        }
    }
}
