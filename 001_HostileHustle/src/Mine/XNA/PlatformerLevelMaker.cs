/*
 * Builds a platformer level from rows of text, in which each symbol places platforms, hazards,
 * pickups, portals and level-menu icons into the inherited element list. The constructor first
 * loads every template object and particle emitter that the symbols copy. Callers then add rows
 * with processLevelString, top row first, and call commitLevelString once. That method turns each
 * row into elements through PlatEl, which shifts columns by five and flips rows upward. It also
 * records each symbol's run of element indices so that an optional "|" section at the end of the
 * row can attach enemy-armada triggers to those runs in order.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Particles2D;
using BelvoMex.XD_Platformer2D;

namespace HostileHustle
{
    /// <summary>
    /// These methods are specific to the level string operations. Create platform elements that are boundary or non-boundary
    /// based on the level string passed in. Create other game objects that are specific to this game based on what string
    /// symbol is processed.
    /// </summary>
    public class PlatformerLevelMaker : PlatformerLevel_VELLARIX
    {
        /// <summary>
        /// Rows are stored in the order they are added, each with its own horizontal column offset.
        /// The two arrays share the index held in lsnum.
        /// </summary>
        protected string[] levelString;
        protected int[] levelStringOffset;
        /// <summary>
        /// Count of stored rows and the next free slot in both arrays. Nothing resets it, so every
        /// row added to this instance stays part of the level.
        /// </summary>
        protected int lsnum;

        //parts of the level menu
        protected GameObj2D lockedObj, beatenObj, healthyObj;

        //boundary platforms
        protected GameObj2D plat3obj, plat4obj, plat5obj, plat10obj;

        //non-boundary element
        protected GameObj2D portalObj;

        //other game elements-----------------------------------------------
        //spike elements
        GameObj2D spikeObj, spikeboxObj;

        //paralyzer elements
        GameObj2D ParalyzerObj_L, ParalyzerObj_R, ParalyzerObj_T, ParalyzerObj_B;
        GameObj2D ParalyzerObj, ParalyzerObjV;
        GameObj2D ParalyzerFXObj, ParalyzerFXObjV;
        GameObj2D ParalyzerGlowL, ParalyzerGlowR, ParalyzerGlowT, ParalyzerGlowB;

        //flame elements
        GameObj2D FireballShooterLObj, FireballShooterRObj;
        GameObj2D FireballLObj, FireballRObj;

        //diamond elements
        GameObj2D diamondObj, diamondFXObj, diamondSparkleFXObj;

        //blower elements
        GameObj2D blowerLObj, blowerRObj;
        GameObj2D blowerLParticles, blowerRParticles;

        //falling 'ball' elements
        GameObj2D fallBallLObj, fallBallRObj, fallBallEmitterObj;

        //safety net that catches fall balls
        GameObj2D safetyNetObj;

        //powerup programmed element
        GameObj2D[] powerUpObj;
        GameObj2D powerUpBlank;

        //exit portal particles
        ParticleEmitter2D exitParticles, exitParticles1, exitParticles2, exitParticles3;

        //==========================================================================================
        /// <summary>
        /// Calls base level to set-up boundary platforms first, then initializes the rest
        /// of the game objects that are used for the level.
        /// </summary>
        public PlatformerLevelMaker(CalnoNorGame game, int gameSlotNum, int platr, int platg, int platb) :
            base(game, gameSlotNum)
        {
            // Tint that ordinary, conveyor and vanishing platforms receive when commitLevelString
            // places them.
            platformColor = new Color(platr, platg, platb);

            // Room for at most 250 rows. Adding a row beyond that indexes past the array and
            // throws.
            levelString = new string[250];
            levelStringOffset = new int[250];
            lsnum = 0;

            //parts of the level menu
            lockedObj = new GameObj2D(game, "MenuScreen\\locked");
            // The locked, beaten and healthy icons are only drawn on the level-select screen by
            // processLevelStatus. They are given no collision.
            lockedObj.collisionType = CollisionType2D.NONE;
            beatenObj = new GameObj2D(game, "MenuScreen\\beaten");
            beatenObj.collisionType = CollisionType2D.NONE;
            healthyObj = new GameObj2D(game, "MenuScreen\\healthy");
            healthyObj.collisionType = CollisionType2D.NONE;

            //spikes-------------------------------
            spikeObj = new GameObj2D(calnoNor, "GroundEnemies\\spr_spikes");
            // Spikes, both fireballs and both fall balls share colResult 1. Symbols copy these
            // templates, so the values set here carry over to every placed element.
            spikeObj.colResult = 1;
            spikeObj.collisionType = CollisionType2D.NONE;
            spikeboxObj = new GameObj2D(calnoNor, "GroundEnemies\\spr_spikebox");

            //platforms----------------------------
            plat3obj = new GameObj2D(calnoNor, "WorldElements\\ani_block3", 1, 20, 1, 2);
            plat4obj = new GameObj2D(calnoNor, "WorldElements\\ani_block4", 1, 20, 1, 2);
            plat5obj = new GameObj2D(calnoNor, "WorldElements\\ani_block5", 1, 20, 1, 2);
            plat10obj = new GameObj2D(calnoNor, "WorldElements\\ani_block10", 1, 20, 1, 2);

            //enemy forcefields--------------------
            ParalyzerObj = new GameObj2D(calnoNor, "GroundEnemies\\ani_paralyzer", 4, 1, 0, 2);
            ParalyzerObj.collisionType = CollisionType2D.NONE;
            ParalyzerObj.colResult = 60;
            ParalyzerObjV = new GameObj2D(calnoNor, "GroundEnemies\\ani_paralyzer_v", 1, 4, 0, 2);
            ParalyzerObjV.collisionType = CollisionType2D.NONE;
            ParalyzerObjV.colResult = 60;
            ParalyzerFXObj = new GameObj2D(calnoNor, "GroundEnemies\\spr_paralyzerFX");
            ParalyzerFXObj.collisionType = CollisionType2D.NONE;
            ParalyzerFXObjV = new GameObj2D(calnoNor, "GroundEnemies\\spr_paralyzerFX_v");
            ParalyzerFXObjV.collisionType = CollisionType2D.NONE;

            // Template spark emitter for the forcefield end caps. The three emitters below are new
            // emitters built from it, each given only its own direction range and emitter offset.
            ParticleEmitter2D baseT = new ParticleEmitter2D(calnoNor, "Particles\\spr_paralyzer_spark", 0, 0, 10, calnoNor.rn);
            baseT.setClusterSize(10, 10);
            baseT.setDirection(2, 100);
            baseT.setEmitterOffset(32, 16);
            baseT.setEmitterSize(1, 1);
            baseT.setFade(0, 0, 0.03f, 0.03f, false);
            baseT.setGravity(10.0f, 0.3f);
            baseT.setSpeed(1, 3);
            baseT.setDelayBetweenClusters(151, 151);
            baseT.Update(Vector2.Zero);

            // Each Update(Vector2.Zero) after configuring an emitter is repeated for every
            // template in this constructor.
            ParticleEmitter2D baseR = new ParticleEmitter2D(calnoNor, baseT);
            baseR.setDirection(-100, -2);
            baseR.setEmitterOffset(0, 16);
            baseR.Update(Vector2.Zero);

            ParticleEmitter2D baseB = new ParticleEmitter2D(calnoNor, baseT);
            baseB.setDirection(110, 260);
            baseB.setEmitterOffset(16, 64);
            baseB.Update(Vector2.Zero);

            ParticleEmitter2D baseL = new ParticleEmitter2D(calnoNor, baseT);
            baseL.setDirection(-80, 80);
            baseL.setEmitterOffset(16, 0);
            baseL.Update(Vector2.Zero);

            // Each end cap gets a fresh emitter built from one of the four templates, not the
            // template object itself.
            ParalyzerObj_L = new ParalyzerEmitter(calnoNor, "GroundEnemies\\spr_Paralyzer_l");
            ParalyzerObj_L.addParticleEmitter(new ParticleEmitter2D(calnoNor, baseT));
            ParalyzerObj_L.collisionType = CollisionType2D.NONE;
            ParalyzerObj_R = new ParalyzerEmitter(calnoNor, "GroundEnemies\\spr_Paralyzer_r");
            ParalyzerObj_R.addParticleEmitter(new ParticleEmitter2D(calnoNor, baseR));
            ParalyzerObj_R.collisionType = CollisionType2D.NONE;
            ParalyzerObj_T = new ParalyzerEmitter(calnoNor, "GroundEnemies\\spr_Paralyzer_t");
            ParalyzerObj_T.addParticleEmitter(new ParticleEmitter2D(calnoNor, baseB));
            ParalyzerObj_T.collisionType = CollisionType2D.NONE;
            ParalyzerObj_B = new ParalyzerEmitter(calnoNor, "GroundEnemies\\spr_Paralyzer_b");
            ParalyzerObj_B.addParticleEmitter(new ParticleEmitter2D(calnoNor, baseL));
            ParalyzerObj_B.collisionType = CollisionType2D.NONE;

            ParalyzerGlowL = new GameObj2D(calnoNor, "GroundEnemies\\spr_paralyzerGlowL");
            ParalyzerGlowL.collisionType = CollisionType2D.NONE;
            ParalyzerGlowR = new GameObj2D(calnoNor, "GroundEnemies\\spr_paralyzerGlowR");
            ParalyzerGlowR.collisionType = CollisionType2D.NONE;
            ParalyzerGlowT = new GameObj2D(calnoNor, "GroundEnemies\\spr_paralyzerGlowT");
            ParalyzerGlowT.collisionType = CollisionType2D.NONE;
            ParalyzerGlowB = new GameObj2D(calnoNor, "GroundEnemies\\spr_paralyzerGlowB");
            ParalyzerGlowB.collisionType = CollisionType2D.NONE;

            //flame thrower------------------------
            FireballShooterLObj = new GameObj2D(calnoNor, "GroundEnemies\\spr_fireballShooterL");
            FireballShooterLObj.collisionType = CollisionType2D.NONE;
            FireballShooterRObj = new GameObj2D(calnoNor, "GroundEnemies\\spr_fireballShooterR");
            FireballShooterRObj.collisionType = CollisionType2D.NONE;

            // Flame trail particles that follow their emitter. basefpart1 below copies it and only
            // flips the direction range.
            ParticleEmitter2D basefpart = new ParticleEmitter2D(calnoNor, "Particles\\spr_fireballParticle", 0, 0, 30, calnoNor.rn);
            basefpart.setSpeed(0, 2);
            basefpart.setScale(0.5f, 1.5f);
            basefpart.setDirection(80.0f, 100.0f);
            basefpart.setAcceleration(0.5f, 0.5f, 2.0f, false);
            basefpart.setClusterSize(4, 4);
            basefpart.setEmitterOffset(6, 6);
            basefpart.setEmitterSize(18, 18);
            basefpart.setFade(0, 0, 0.2f, 0.02f, true);
            basefpart.setFollowEmitter(true);
            basefpart.Update(Vector2.Zero);

            ParticleEmitter2D basefpart1 = new ParticleEmitter2D(calnoNor, basefpart);
            basefpart1.setDirection(260, 280);
            basefpart.Update(Vector2.Zero);

            // Smoke emitter that forms the body of the left fireball. basef1 copies it with a
            // smaller x offset for the right fireball.
            ParticleEmitter2D basef = new ParticleEmitter2D(calnoNor, "Particles\\spr_smokeParticle", 0, 0, 40, calnoNor.rn);
            basef.setSpeed(0, 0);
            basef.setAcceleration(0.5f, 0.5f, 2.0f, false);
            basef.setClusterSize(4, 7);
            basef.setScale(0.7f, 1.5f);
            basef.setEmitterOffset(12, 9);
            basef.setEmitterSize(18, 8);
            basef.setFade(0, 0, 0.03f, 0.03f, true);
            basef.Update(Vector2.Zero);

            ParticleEmitter2D basef1 = new ParticleEmitter2D(calnoNor, basef);
            basef1.setEmitterOffset(0, 9);
            basef1.Update(Vector2.Zero);

            // Each fireball is built around a smoke emitter, carries its trail emitter and gets
            // four queued move steps. The left one mirrors the right one's signs.
            FireballLObj = new GameObj2D(calnoNor, basef);
            FireballLObj.addParticleEmitter(basefpart);
            FireballLObj.addMove(-5, 0);
            FireballLObj.addMoveTo(-1150, 0);
            FireballLObj.addMove(1150, 0);
            FireballLObj.addMoveTo(0, 0);
            FireballLObj.colResult = 1;
            FireballLObj.collisionType = CollisionType2D.NONE;

            FireballRObj = new GameObj2D(calnoNor, basef1);
            FireballRObj.addParticleEmitter(basefpart1);
            FireballRObj.addMove(5, 0);
            FireballRObj.addMoveTo(1150, 0);
            FireballRObj.addMove(-1150, 0);
            FireballRObj.addMoveTo(0, 0);
            FireballRObj.colResult = 1;
            FireballRObj.collisionType = CollisionType2D.NONE;

            //diamond---------------------------
            diamondObj = new GameObj2D(calnoNor, "WorldElements\\spr_diamond");
            // A destroyed diamond spawns an eight-frame dust animation shifted by (-16, -16). Its
            // colResult is -10 and it is drawn at layer depth 1.
            diamondObj.objOnDestroy = new GameObj2D(calnoNor, "WorldElements\\ani_diamondDust", 8, 1, 1, 1);
            diamondObj.objOnDestroyOffset = new Vector2(-16, -16);
            diamondObj.collisionType = CollisionType2D.NONE;
            diamondObj.colResult = -10;
            diamondObj.layerdepth = 1.0f;

            diamondFXObj = new GameObj2D(calnoNor, "WorldElements\\spr_diamondFX");
            diamondFXObj.collisionType = CollisionType2D.NONE;

            diamondSparkleFXObj = new GameObj2D(calnoNor, "WorldElements\\spr_diamondSparkleFX");
            diamondSparkleFXObj.collisionType = CollisionType2D.NONE;

            //blower----------------------------
            ParticleEmitter2D basebl = new ParticleEmitter2D(calnoNor, "Particles\\spr_blowerParticle", 0, 0, 90, calnoNor.rn);
            basebl.setDirection(-90, -90);
            basebl.setEmitterOffset(-32, 0);
            basebl.setEmitterSize(32, 32);
            basebl.setSpeed(2, 5);
            basebl.setFade(0.3f, 0.3f, 0.0f, 0.0f, false);
            basebl.Update(Vector2.Zero);

            blowerLObj = new GameObj2D(calnoNor, "GroundEnemies\\spr_BlowerEmitterLeft");
            blowerLObj.collisionType = CollisionType2D.NONE;
            blowerRObj = new GameObj2D(calnoNor, "GroundEnemies\\spr_BlowerEmitterRight");
            blowerRObj.collisionType = CollisionType2D.NONE;

            // Both blower particle objects start from basebl. The right one is then turned to 90
            // degrees and offset 64 pixels so it blows the other way.
            blowerLParticles = new GameObj2D(calnoNor, basebl);
            blowerLParticles.collisionType = CollisionType2D.NONE;

            blowerRParticles = new GameObj2D(calnoNor, basebl);
            blowerRParticles.collisionType = CollisionType2D.NONE;
            blowerRParticles.particleEmitter[0].setDirection(90, 90);
            blowerRParticles.particleEmitter[0].setEmitterOffset(64, 0);

            //fall balls----------------------
            fallBallEmitterObj = new GameObj2D(calnoNor, "GroundEnemies\\spr_fallball_emitter");
            fallBallEmitterObj.collisionType = CollisionType2D.NONE;

            fallBallLObj = new GameObj2D(calnoNor, "GroundEnemies\\ani_fallBall_L", 3, 1, 0, 1);
            fallBallLObj.colResult = 1;
            fallBallLObj.collisionType = CollisionType2D.NONE;

            fallBallRObj = new GameObj2D(calnoNor, "GroundEnemies\\ani_fallBall_R", 3, 1, 0, 1);
            fallBallRObj.colResult = 1;
            fallBallRObj.collisionType = CollisionType2D.NONE;

            //exit door additional particles--------
            exitParticles = new ParticleEmitter2D(game, "Particles\\spr_exitDoorSparkles", 0, 0, 20, calnoNor.rn);
            exitParticles.setAcceleration(0.8f, 0.8f, 0.0f, false);
            exitParticles.setFade(0.05f, 0.05f, 0.03f, 0.03f, true);
            exitParticles.setClusterSize(2, 4);
            exitParticles.setSpeed(0.5f, 1.0f);
            exitParticles.setDelayBetweenClusters(15, 15);
            exitParticles.setEmitterSize(48, 48, 88, 88);
            exitParticles.setRectangularEmitter(false);
            exitParticles.setEmitterOffset(32, 32);
            exitParticles.setReversed(true);
            exitParticles.Update(Vector2.Zero);

            exitParticles1 = new ParticleEmitter2D(calnoNor, exitParticles);
            exitParticles1.setTexture(game, "Particles\\spr_blowerParticleBright");
            exitParticles1.Update(Vector2.Zero);

            exitParticles2 = new ParticleEmitter2D(game, "Particles\\spr_blowerParticle", 0, 0, 10, calnoNor.rn);
            exitParticles2.setAcceleration(0.8f, 0.8f, 0.0f, false);
            exitParticles2.setFade(0.05f, 0.05f, 0.03f, 0.03f, true);
            exitParticles2.setDirection(0, 0);
            exitParticles2.setClusterSize(2, 4);
            exitParticles2.setSpeed(0.5f, 1.5f);
            exitParticles2.setDelayBetweenClusters(15, 15);
            exitParticles2.setEmitterSize(32, 32);
            exitParticles2.setEmitterOffset(16, 0);
            exitParticles2.Update(Vector2.Zero);

            exitParticles3 = new ParticleEmitter2D(calnoNor, exitParticles2);
            exitParticles3.setTexture(game, "Particles\\spr_blowerParticleBright");
            exitParticles3.setTrails(0.7f, 0.03f, 5, 0);
            exitParticles3.setClusterSize(1, 2);
            exitParticles3.setDelayBetweenClusters(20, 40);
            exitParticles3.Update(Vector2.Zero);

            // Every portal placed by addPortal uses this one object with all four emitters
            // attached.
            portalObj = new GameObj2D(game, "WorldElements\\ani_exitDoor", 4, 1, 0, 10);
            portalObj.collisionType = CollisionType2D.NONE;
            portalObj.addParticleEmitter(exitParticles);
            portalObj.addParticleEmitter(exitParticles1);
            portalObj.addParticleEmitter(exitParticles2);
            portalObj.addParticleEmitter(exitParticles3);

            //power ups---------------------------
            powerUpObj = new GameObj2D[5];
            powerUpBlank = new GameObj2D(calnoNor, "PowerUps\\spr_pu_blank", 8, 3, 1, 1);
            powerUpBlank.addMove(0, -4);
            powerUpBlank.addMoveTo(0, -48);

            powerUpObj[0] = new GameObj2D(calnoNor, "PowerUps\\spr_pu_multishot");
            powerUpObj[1] = new GameObj2D(calnoNor, "PowerUps\\spr_pu_drone");
            powerUpObj[2] = new GameObj2D(calnoNor, "PowerUps\\spr_pu_laser");
            powerUpObj[3] = new GameObj2D(calnoNor, "PowerUps\\spr_pu_bigboomer");
            powerUpObj[4] = new GameObj2D(calnoNor, "PowerUps\\spr_pu_shield");

            // Power-up i gets colResult 54 + i, so Multishot is 54 and Shield is 58. All five
            // leave the same powerUpBlank animation, offset (-16, -16), when destroyed.
            for (int i = 0; i < 5; i++)
            {
                powerUpObj[i].colResult = 54 + i;
                powerUpObj[i].collisionType = CollisionType2D.NONE;
                powerUpObj[i].objOnDestroy = powerUpBlank;
                powerUpObj[i].objOnDestroyOffset = new Vector2(-16, -16);
            }

            //safety net-----------------------------
            safetyNetObj = new GameObj2D(game, "WorldElements\\spr_safetyNet");
            safetyNetObj.colResult = 2;
            safetyNetObj.collisionAffects = CollisionAffects.NONE;
        }// END constructor

        //==========================================================================================
        public void processLevelString(string ls)
        {
            // Queues a row with column offset 0. Nothing is built until commitLevelString.
            levelString[lsnum] = ls;
            levelStringOffset[lsnum] = 0;
            lsnum++;
        }
        //==========================================================================================
        public void processLevelString(string ls, int offset)
        {
            // Same as above, but every symbol in this row is placed offset columns further right.
            levelString[lsnum] = ls;
            levelStringOffset[lsnum] = offset;
            lsnum++;
        }

        //==========================================================================================
        public void commitLevelString()
        {
            // Expands all queued rows into elements.
            for (int s = lsnum - 1; s >= 0; s--)//backwards so grid happens from top first
            {
                // r is the grid row: the last row added gets r = 0 and the first row added gets r
                // = lsnum - 1. PlatEl maps a larger r to a higher position on screen. For example,
                // with three rows, s = 2 gives r = 0 and s = 0 gives r = 2.
                int r = lsnum - s - 1;
                string ls = levelString[s];
                // Per row, elnums[k] is the first element index of the k-th symbol placed and
                // elnums_numElements[k] how many consecutive elements belong to it. The trigger
                // fields after "|" consume these groups in left-to-right order. A row can hold at
                // most 40 groups.
                int[] elnums = new int[40];
                int[] elnums_numElements = new int[40];
                int elnumsnum = 0;
                int elementsOffset = 0;
                bool defineArmadaTrigger = false;
                int armadaNumTrigger = 0;
                int armadaKillsTrigger = 0;
                int blowerEmittersInEffect = 0;
                // Every group defaults to one element. Symbols that place more overwrite the count
                // before recording their start index.
                for (int r2 = 0; r2 < 40; r2++)
                {
                    elnums[r2] = 0;
                    elnums_numElements[r2] = 1;
                }
                for (int lsc = 0; lsc < ls.Length; lsc++)
                {
                    // After a "|" the rest of the row is read as five-character fields. Each field
                    // either configures something for this row or assigns a trigger to the next
                    // symbol group.
                    if (defineArmadaTrigger)
                    {
                        // Every field must have five characters available, because this Substring
                        // throws otherwise. A short final field therefore fails the whole commit.
                        string s2 = ls.Substring(lsc, 5);
                        if (ls.Substring(lsc, 4) == " arm")
                        {
                            // " armN" sets the spawn height of armada N (one digit) to 20 rows
                            // above this row. For example, r = 3 gives -(23 * gridSize.Y).
                            enemyArmada[Convert.ToInt32(ls.Substring(lsc + 4, 1))].spawnHeight = -((r + 20) * (int)gridSize.Y);
                        }
                        else if (ls.Substring(lsc, 5) == " snet")
                        {
                            // " snet" adds a safety net on this row for most difficulties, and "
                            // enet" only for difficulties 0 and 3. See PlatSafetyNet.
                            PlatSafetyNet(r, false);
                        }
                        else if (ls.Substring(lsc, 5) == " enet")
                        {
                            PlatSafetyNet(r, true);
                        }
                        else if (ls.Substring(lsc, 5) == " none")
                        {
                            // " none" leaves the next group untriggered and marks the trigger as
                            // unset. A following " ++" then skips groups instead of triggering
                            // them.
                            armadaNumTrigger = -1;
                            armadaKillsTrigger = -1;
                            elementsOffset++;
                        }
                        else if (ls.Substring(lsc, 3) == " ++")
                        {
                            // " ++NN" reuses the last trigger for the next NN groups. For example,
                            // " 1 50 ++03" puts the same armada-1, 50% trigger on four groups in a
                            // row.
                            for (int pt1 = 0; pt1 < Convert.ToInt32(ls.Substring(lsc + 3, 2)); pt1++)
                            {
                                // Groups beyond the number actually placed in this row are counted
                                // but ignored.
                                if (armadaNumTrigger >= 0 || armadaKillsTrigger >= 0)
                                {
                                    if (elementsOffset < elnumsnum)
                                    {
                                        for (int pt2 = 0; pt2 < elnums_numElements[elementsOffset]; pt2++)
                                        {
                                            calcArmadaTriggers(elnums[elementsOffset] + pt2, armadaNumTrigger, armadaKillsTrigger);
                                        }
                                    }
                                }
                                elementsOffset++;
                            }
                        }
                        else if (ls.Substring(lsc, 5) == "     " ||
                                 ls.Substring(lsc, 5) == "-----" ||
                                 ls.Substring(lsc, 5) == " ----")
                        {
                            // Do nothing
                        }
                        else
                        {
                            // Any other field reads as " N KK": armada number N at offset 1 and a
                            // two-digit kills value at offsets 3 to 4. For example, " 2 25" gives
                            // armada 2 and 25. Each element of the next group gets that trigger.
                            if (elementsOffset < elnumsnum)
                            {
                                int elnr = elnums[elementsOffset];
                                armadaNumTrigger = Convert.ToInt32(ls.Substring(lsc + 1, 1));
                                armadaKillsTrigger = Convert.ToInt32(ls.Substring(lsc + 3, 2));
                                for (int pt2 = 0; pt2 < elnums_numElements[elementsOffset]; pt2++)
                                {
                                    calcArmadaTriggers(elnr + pt2, armadaNumTrigger, armadaKillsTrigger);
                                }
                            }
                            elementsOffset++;
                        }
                        // Together with the loop's own increment this advances exactly one
                        // five-character field.
                        lsc += 4;
                    }
                    else
                    {
                        // Column in level grid units. PlatEl later adds its own five-column shift.
                        int x = lsc + levelStringOffset[s];
                        // "=", "?", "{" and "}" start a platform. The following "-", "5" and "1"
                        // characters extend it, so "?5" and "?1" also count toward its length.
                        if (ls.Substring(lsc, 1) == "=" ||
                            ls.Substring(lsc, 1) == "?" ||
                            ls.Substring(lsc, 1) == "{" ||
                            ls.Substring(lsc, 1) == "}")
                        {
                            // Scans to the first character that is not an extension. If a row ends
                            // inside a run this Substring throws, so every row needs a character
                            // after its last platform.
                            int xe = lsc + 1;
                            bool found = false;
                            while (!found)
                            {
                                if (ls.Substring(xe, 1) != "-" && ls.Substring(xe, 1) != "5" && ls.Substring(xe, 1) != "1")
                                    found = true;
                                xe++;
                            }

                            //determine wall length
                            GameObj2D obj = null;
                            // Length counts the start symbol plus its extensions. For example,
                            // "=---" followed by a space gives xe = lsc + 5 and a length of 4, so
                            // plat4obj is used.
                            switch (xe - lsc - 1)
                            {
                                case 3:
                                    obj = plat3obj;
                                    break;
                                case 4:
                                    obj = plat4obj;
                                    break;
                                case 5:
                                    obj = plat5obj;
                                    break;
                                case 10:
                                    obj = plat10obj;
                                    break;
                            }
                            // Runs of any other length place nothing, and lsc is not advanced. The
                            // extension characters are then read one at a time and match no
                            // symbol.
                            if (obj != null)
                            {
                                // standard platform
                                if (ls.Substring(lsc, 1) == "=")
                                {
                                    // The element just added is at els - 1. It is tinted and
                                    // recorded as a one-element group.
                                    PlatEl(new PlatformerWorldElement(calnoNor, obj), x, r);
                                    el[els - 1].color = platformColor;
                                    elnums[elnumsnum++] = els - 1;
                                }
                                else if (ls.Substring(lsc, 1) == "?")
                                {
                                    // The digit after "?" picks the vanishing delay: "?5" gives
                                    // 50, "?1" gives 100, and anything else gives 0.
                                    int vp_miliseconds = 0;
                                    if (ls.Substring(lsc, 2) == "?5")
                                        vp_miliseconds = 50;
                                    if (ls.Substring(lsc, 2) == "?1")
                                        vp_miliseconds = 100;

                                    // On difficulties 0 and 3 a "?" run becomes an ordinary
                                    // platform. The delay is then unused.
                                    if (CalnoNorGame.player[0].diff == 0 || CalnoNorGame.player[0].diff == 3)//easy or original
                                    {
                                        PlatEl(new PlatformerWorldElement(calnoNor, obj), x, r);
                                        el[els - 1].color = platformColor;
                                    }
                                    else
                                    {
                                        // Elsewhere it becomes a VanishingPlatform, tinted with
                                        // the platform color scaled by 0.5 to set it apart.
                                        PlatEl(new VanishingPlatform(calnoNor, obj, vp_miliseconds), x, r);
                                        el[els - 1].color = platformColor * 0.5f;
                                    }
                                    elnums[elnumsnum++] = els - 1;
                                }
                                // Conveyor platform
                                else if (ls.Substring(lsc, 1) == "{")
                                {
                                    // "{" makes a conveyor with value -2 and "}" one with value 2.
                                    // Adjacent conveyors of the same kind share one blower.
                                    PlatEl(new PlatformerWorldElement(calnoNor, obj), x, r);
                                    el[els - 1].color = platformColor;
                                    el[els - 1].conveyor = -2;
                                    elnums[elnumsnum++] = els - 1;
                                    // A nonzero count means an earlier conveyor in the same chain
                                    // already placed the blower. This one only uses up one count.
                                    if (blowerEmittersInEffect > 0)
                                        blowerEmittersInEffect--;
                                    else
                                    {
                                        // The first conveyor of a chain scans past "-" and further
                                        // "{" characters, counting each extra "{". The platforms
                                        // that follow therefore add no blower of their own.
                                        int tempx = lsc + 1;
                                        bool tempfound = false;
                                        while (!tempfound)
                                        {
                                            if (ls.Substring(tempx, 1) == "{")
                                                blowerEmittersInEffect++;
                                            if (ls.Substring(tempx, 1) != "-" && ls.Substring(tempx, 1) != "{")
                                                tempfound = true;
                                            tempx++;
                                        }
                                        // Length of the whole chain in cells. For example,
                                        // "{---{---" followed by a space gives tempx = 9 and
                                        // tempoffset = 8.
                                        int tempoffset = (tempx - lsc - 1);

                                        // The blower and its particles are mastered to the
                                        // platform at els - 2 and els - 3 respectively. They sit
                                        // one row up, at the chain's right end (tempoffset cells
                                        // in), blowing left.
                                        el[els++] = new PlatformerWorldElement(calnoNor, blowerLObj);
                                        el[els - 1].setMasterTo(el[els - 2], new Vector2(gridSize.X * tempoffset, -gridSize.Y));
                                        el[els++] = new PlatformerWorldElement(calnoNor, blowerLParticles);
                                        el[els - 1].setMasterTo(el[els - 3], new Vector2(gridSize.X * tempoffset, -gridSize.Y));
                                        // Particle life grows with the chain. A chain of 8 cells
                                        // gives (8 + 1) * 32 / 5, which is 57 in integer
                                        // arithmetic.
                                        el[els - 1].particleEmitter[0].setLife((tempoffset + 1) * 32 / 5, (tempoffset + 1) * 32 / 5);
                                    }
                                }
                                else if (ls.Substring(lsc, 1) == "}")
                                {
                                    // Mirror of the "{" case for "}" runs, counting "}" characters
                                    // instead.
                                    PlatEl(new PlatformerWorldElement(calnoNor, obj), x, r);
                                    el[els - 1].color = platformColor;
                                    el[els - 1].conveyor = 2;
                                    elnums[elnumsnum++] = els - 1;
                                    if (blowerEmittersInEffect > 0)
                                        blowerEmittersInEffect--;
                                    else
                                    {
                                        int tempx = lsc + 1;
                                        bool tempfound = false;
                                        while (!tempfound)
                                        {
                                            if (ls.Substring(tempx, 1) == "}")
                                                blowerEmittersInEffect++;
                                            if (ls.Substring(tempx, 1) != "-" && ls.Substring(tempx, 1) != "}")
                                                tempfound = true;
                                            tempx++;
                                        }
                                        int tempoffset = (tempx - lsc - 1);

                                        el[els++] = new PlatformerWorldElement(calnoNor, blowerRObj);
                                        // Unlike the left blower, this one is placed two cells
                                        // left of the platform whatever the chain length. Only the
                                        // particle life depends on tempoffset.
                                        el[els - 1].setMasterTo(el[els - 2], new Vector2(gridSize.X * -2, -gridSize.Y));
                                        el[els++] = new PlatformerWorldElement(calnoNor, blowerRParticles);
                                        el[els - 1].setMasterTo(el[els - 3], new Vector2(gridSize.X * -2, -gridSize.Y));
                                        el[els - 1].particleEmitter[0].setLife((tempoffset + 1) * 32 / 5, (tempoffset + 1) * 32 / 5);
                                    }
                                }
                                // Moves lsc to the last character of the run. The loop increment
                                // then lands on the terminator, which is read as a symbol of its
                                // own.
                                lsc = xe - 2;
                            }
                        }
                        else if (ls.Substring(lsc, 1) == "|") // define armada triggers
                        {
                            // Switches the rest of this row to trigger fields. The flag is reset
                            // only when the next row starts.
                            defineArmadaTrigger = true;
                            continue;
                        }
                        else if (ls.Substring(lsc, 1) == "^") // spikes
                        {
                            // Spikes go one row below the symbol. PlatSpikes adds two elements,
                            // the spikes and then the box, so the group starts at els - 2.
                            PlatSpikes(x, r - 1);
                            elnums_numElements[elnumsnum] = 2;
                            elnums[elnumsnum++] = els - 2;
                        }
                        else if (ls.Substring(lsc, 2) == "*>") // fall balls
                        {
                            // The emitter and the ball share a cell, with the ball nudged by (8,
                            // 8). The group of two starts at the emitter, so triggers reach both.
                            PlatEl(new PlatformerWorldElement(calnoNor, fallBallEmitterObj), x, r);
                            PlatEl(new FallBall(calnoNor, fallBallRObj, 3), x, r);
                            // FallBall gets direction 3 for "*>" and -3 for "<*", matching the
                            // sprite facing.
                            el[els - 1].pos += new Vector2(8, 8);
                            elnums_numElements[elnumsnum] = 2;
                            elnums[elnumsnum++] = els - 2;
                        }
                        else if (ls.Substring(lsc, 2) == "<*")
                        {
                            PlatEl(new PlatformerWorldElement(calnoNor, fallBallEmitterObj), x, r);
                            PlatEl(new FallBall(calnoNor, fallBallLObj, -3), x, r);
                            el[els - 1].pos += new Vector2(8, 8);
                            elnums_numElements[elnumsnum] = 2;
                            elnums[elnumsnum++] = els - 2;
                        }
                        else if (ls.Substring(lsc, 1) == "h") // non-lethal forcefield
                        {
                            // "h" followed by "~" cells makes a horizontal forcefield. The scan
                            // stops after the first character that is not "~".
                            int tempx = lsc + 1;
                            bool tempfound = false;
                            while (!tempfound)
                            {
                                if (ls.Substring(tempx++, 1) != "~")
                                    tempfound = true;
                            }
                            // With k tildes, tempx ends at lsc + k + 2, so offset is k - 1. For
                            // example, "h~~~" gives offset 2.
                            int offset = (tempx - lsc - 3);

                            // The left cap is at x and the right cap at x + offset + 1, which is
                            // the column of the last "~".
                            PlatEl(new PlatformerWorldElement(calnoNor, ParalyzerObj_L), x, r);
                            PlatEl(new PlatformerWorldElement(calnoNor, ParalyzerObj_R), x + offset + 1, r);
                            // Each segment cell gets a Paralyzer plus a PulsingFX mastered to it,
                            // which is two elements per cell.
                            for (int i = x + 1; i < x + 1 + offset; i++)
                            {
                                PlatEl(new Paralyzer(calnoNor, ParalyzerObj), i, r);
                                el[els++] = new PulsingFX(calnoNor, ParalyzerFXObj, Vector2.Zero, calnoNor.rn, 0.05f);
                                el[els - 1].setMasterTo(el[els - 2], Vector2.Zero);
                            }
                            // Glows sit on the first and last segment cells.
                            PlatEl(new ParalyzerGlow(calnoNor, ParalyzerGlowL), x + 1, r);
                            PlatEl(new ParalyzerGlow(calnoNor, ParalyzerGlowR), x + offset, r);

                            // Element count is 2 caps + 2 per segment + 2 glows. The group
                            // therefore starts at the left cap, 4 + 2 * offset back from els.
                            elnums_numElements[elnumsnum] = 4 + 2 * offset;
                            elnums[elnumsnum++] = els - 4 - 2 * offset;
                        }
                        else if (ls.Substring(lsc, 1) == "v") // non-lethal forcefield vertical
                        {
                            // "v" reads "~" cells straight upward in earlier-added rows. In each
                            // row it looks at index lsc plus that row's own column offset. The
                            // symbol's row must have rows above it, or levelString[-1] is read.
                            int tempr = s - 1;
                            bool tempfound = false;
                            while (!tempfound)
                            {
                                // The row index is read before it is decremented. After the first
                                // non-"~" row is found, tempr is one below that row.
                                if (levelString[tempr].Substring(lsc + levelStringOffset[tempr--], 1) != "~")
                                    tempfound = true;
                            }
                            // With k "~" rows above, offset is k - 1. The top cap below lands at r
                            // + k + 1, the row of the first non-"~" cell. For example, three "~"
                            // rows give offset 2 and a top cap at r + 4.
                            int offset = (s - tempr - 3);

                            // Bottom cap on the symbol's row, top cap above the run. Segments and
                            // glows then fill rows r + 1 to r + offset.
                            PlatEl(new PlatformerWorldElement(calnoNor, ParalyzerObj_B), x, r);
                            PlatEl(new PlatformerWorldElement(calnoNor, ParalyzerObj_T), x, r + offset + 2);
                            for (int i = r + 1; i < r + offset + 1; i++)
                            {
                                PlatEl(new Paralyzer(calnoNor, ParalyzerObjV), x, i);
                                el[els++] = new PulsingFX(calnoNor, ParalyzerFXObjV, Vector2.Zero, calnoNor.rn, 0.05f);
                                el[els - 1].setMasterTo(el[els - 2], Vector2.Zero);
                            }
                            PlatEl(new ParalyzerGlow(calnoNor, ParalyzerGlowB), x, r + 1);
                            PlatEl(new ParalyzerGlow(calnoNor, ParalyzerGlowT), x, r + offset);
                            // Same element count and group start as the horizontal forcefield.
                            elnums_numElements[elnumsnum] = 4 + 2 * offset;
                            elnums[elnumsnum++] = els - 4 - 2 * offset;
                        }
                        else if (ls.Substring(lsc, 2) == "f>") // left to right flame thrower
                        {
                            // Flame throwers ignore the symbol's column. The right-moving fireball
                            // starts at column 0 and its shooter sits at -5, one row up, which is
                            // the leftmost grid column after PlatEl's shift.
                            PlatEl(new PlatformerWorldElement(calnoNor, FireballRObj), 0, r);
                            PlatEl(new PlatformerWorldElement(calnoNor, FireballShooterRObj), -5, r + 1);
                            elnums_numElements[elnumsnum] = 2;
                            elnums[elnumsnum++] = els - 2;
                        }
                        else if (ls.Substring(lsc, 2) == "<f") // right to left flame thrower
                        {
                            // The left-moving pair is fixed at columns 29 and 30 on the opposite
                            // side.
                            PlatEl(new PlatformerWorldElement(calnoNor, FireballLObj), 29, r);
                            PlatEl(new PlatformerWorldElement(calnoNor, FireballShooterLObj), 30, r + 1);
                            elnums_numElements[elnumsnum] = 2;
                            elnums[elnumsnum++] = els - 2;
                        }
                        else if (ls.Substring(lsc, 1) == "+") // diamond
                        {
                            // The DiamondFX is mastered at (-48, -48) to the diamond. The group
                            // records only the diamond, so a trigger applies to it alone.
                            PlatEl(new PlatformerWorldElement(calnoNor, diamondObj), x, r);
                            el[els++] = new DiamondFX(calnoNor, diamondFXObj, diamondSparkleFXObj, Vector2.Zero, calnoNor.rn);
                            el[els - 1].setMasterTo(el[els - 2], new Vector2(-48, -48));
                            // totalDiamonds counts every "+" placed across all rows.
                            totalDiamonds++;
                            elnums[elnumsnum++] = els - 2;
                        }
                        else if (ls.Substring(lsc, 1) == "p") // portal
                        {
                            // A plain exit portal is one element raised one row, with colResult 4.
                            addPortal(x, r + 1);
                            elnums[elnumsnum++] = els - 1;
                        }
                        else if (ls.Substring(lsc, 1) == "P") // Level selection portal
                        {
                            // "P" takes a two-digit level number. For example, "P07" makes a
                            // portal labelled "LEVEL 7" with colResult 24, which is the level plus
                            // 17. The digits that follow match no symbol and are skipped.
                            int levelNum = Convert.ToInt32(ls.Substring(lsc + 1, 2));
                            addPortal(x, r + 1, "LEVEL " + Convert.ToString(levelNum), levelNum + 17);
                            elnums_numElements[elnumsnum] = 2;
                            elnums[elnumsnum++] = els - 2;
                            // Menu icons are added after the portal and its label. They are
                            // outside the two-element group.
                            processLevelStatus(levelNum, x, r + 1);
                        }
                        else if (ls.Substring(lsc, 1) == "M") // Multishot Power Up
                        {
                            // PlatPowerUp adds the power-up and then its FX, so the power-up is at
                            // els - 2.
                            PlatPowerUp(PowerUp.Multishot, x, r);
                            elnums[elnumsnum++] = els - 2;
                            // A "." right after the letter shifts the power-up half a cell right.
                            // The "." itself matches no symbol.
                            if (ls.Substring(lsc + 1, 1) == ".")
                                el[els - 2].pos.X = el[els - 2].pos.X + (gridSize.X * 0.5f);
                        }
                        else if (ls.Substring(lsc, 1) == "D") // Drone Power Up
                        {
                            PlatPowerUp(PowerUp.Drone, x, r);
                            elnums[elnumsnum++] = els - 2;
                            if (ls.Substring(lsc + 1, 1) == ".")
                                el[els - 2].pos.X = el[els - 2].pos.X + (gridSize.X * 0.5f);
                        }
                        else if (ls.Substring(lsc, 1) == "L") // Laser Power Up
                        {
                            PlatPowerUp(PowerUp.Laser, x, r);
                            elnums[elnumsnum++] = els - 2;
                            if (ls.Substring(lsc + 1, 1) == ".")
                                el[els - 2].pos.X = el[els - 2].pos.X + (gridSize.X * 0.5f);
                        }
                        else if (ls.Substring(lsc, 1) == "B") // Power Up
                        {
                            PlatPowerUp(PowerUp.BigBoomer, x, r);
                            elnums[elnumsnum++] = els - 2;
                            if (ls.Substring(lsc + 1, 1) == ".")
                                el[els - 2].pos.X = el[els - 2].pos.X + (gridSize.X * 0.5f);
                        }
                        else if (ls.Substring(lsc, 1) == "S") // Shield Power Up
                        {
                            PlatPowerUp(PowerUp.Shield, x, r);
                            elnums[elnumsnum++] = els - 2;
                            if (ls.Substring(lsc + 1, 1) == ".")
                                el[els - 2].pos.X = el[els - 2].pos.X + (gridSize.X * 0.5f);
                        }
                    }
                }
            }
        }//END commitLevelString
        //==========================================================================================
        protected void calcArmadaTriggers(int elnum, int armadaNumTrigger, int armadaKillsTrigger)
        {
            // A kills value from 1 to 99 is a percentage of the armada's ship count. For example,
            // 25 with 12 ships gives (int)(12 * 0.25) = 3. A value of 0 stays 0, and values of 100
            // or more give kills / 100 whole ships.
            float fpt = armadaKillsTrigger * 0.01f;
            int pt2 = (int)fpt;
            if (fpt < 1 && fpt > 0)
                pt2 = (int)(enemyArmada[armadaNumTrigger].enemyShip.Count() * fpt);

            // The current position is saved as startpos before hiding. Triggers are applied after
            // the row is built, so this is the placed position.
            el[elnum].startpos = el[elnum].pos;
            el[elnum].armadaNumTrigger = armadaNumTrigger;
            el[elnum].shipsLeftTrigger = pt2;
            // Outside boss levels every triggered element starts hidden. Untriggered ones stay
            // visible.
            if(!bosslevel)
                el[elnum].Hide();
        }
        //==========================================================================================
        public sealed override void PlatEl(PlatformerWorldElement pwe, int x, int y)
        {
            // All placement in this class goes through here. Columns shift right by five and rows
            // are negated, so a larger row is higher on screen. For example, (0, 3) is passed on
            // as (5, -3).
            base.PlatEl(pwe, x + 5, -y);
            // Tracks the smallest y, in pixels, of any element placed.
            if (-y * gridSize.Y < highestPlatformElement) highestPlatformElement = -y * gridSize.Y;
        }
        //==========================================================================================
        protected void PlatEl(int x, int y, int armadaNumTrigger, int armadaKillsTrigger)
            { PlatEl(new PlatformerWorldElement(calnoNor, obj[objs - 1]), x, y, armadaNumTrigger, armadaKillsTrigger); }
        /// <summary>
        /// Places an element and sets its trigger directly, using the same grid mapping and kills
        /// conversion as PlatEl and calcArmadaTriggers. The four-int overload above wraps the last
        /// object in obj.
        /// </summary>
        protected void PlatEl(PlatformerWorldElement pwe, int x, int y, int armadaNumTrigger, int armadaKillsTrigger)
        {
            float fpt = armadaKillsTrigger * 0.01f;
            int pt2 = (int)fpt;
            if (fpt < 1 && fpt > 0)
                pt2 = (int)(enemyArmada[armadaNumTrigger].enemyShip.Count() * fpt);

            // The element goes into the next free slot of el, and els grows by one.
            el[els++] = pwe;
            el[els-1].pos = new Vector2(x + 5, -y) * gridSize;
            el[els-1].startpos = el[els-1].pos;
            if (-y * gridSize.Y < highestPlatformElement) highestPlatformElement = -y * gridSize.Y;
            el[els-1].armadaNumTrigger = armadaNumTrigger;
            el[els-1].shipsLeftTrigger = pt2;
            if (!bosslevel)
                el[els-1].Hide();
        }
        //==========================================================================================
        protected void PlatSpikes(int x, int y)
        {
            // The order matters: commitLevelString assumes the spikes at els - 2 and the box at
            // els - 1.
            PlatEl(new Spikes(calnoNor, spikeObj), x, y);
            PlatEl(new PlatformerWorldElement(calnoNor, spikeboxObj), x, y);
        }
        //==========================================================================================
        protected void PlatPowerUp(PowerUp powerUp, int x, int y)
        {
            // The enum value indexes powerUpObj, so it must be between 0 and 4.
            int offset = (int)powerUp;
            PlatEl(new PlatformerWorldElement(calnoNor, powerUpObj[offset]), x, y);
            // Each power-up gets the same sparkle FX as a diamond, mastered at (-48, -48).
            el[els++] = new DiamondFX(calnoNor, diamondFXObj, diamondSparkleFXObj, Vector2.Zero, calnoNor.rn);
            el[els - 1].setMasterTo(el[els - 2], new Vector2(-48, -48));
            totalPowerUps++;
        }
        //==========================================================================================
        // Label stuff
        //==========================================================================================
        protected void PlatLabelEl(int x, int y, SpriteFont labelFont, TextJustify textJustify, string label)
            { LabelObj(labelFont, textJustify, label); PlatEl(x, y); }

        //==========================================================================================
        // Safety net
        //==========================================================================================
        protected void PlatSafetyNet(int y, bool easyOnly)
        {
            // No net on difficulties 2 and 5. An easy-only net appears just on difficulties 0 and
            // 3. The net is placed at column -5, the left edge after the shift, on row y.
            if(CalnoNorGame.player[0].diff != 2 && CalnoNorGame.player[0].diff != 5)
                if (!easyOnly || CalnoNorGame.player[0].diff == 0 || CalnoNorGame.player[0].diff == 3)
                    PlatEl(new PlatSafetyNet(calnoNor, safetyNetObj, easyOnly), -5, y);
        }

        //==========================================================================================
        // Portals
        //==========================================================================================
        public void addPortal(int x, int y, string label, int colResult)
        {
            // The portal takes colResult as given. A label centered in the first game font is
            // placed one column right and one row up through the base PlatEl(x, y).
            PlatEl(portalObj, x, y);
            el[els - 1].colResult = colResult;
            // LabelObj must run before PlatEl(x + 1, y + 1), since that call places whatever
            // LabelObj prepared.
            LabelObj(CalnoNorGame.gameFont[0], TextJustify.CENTER, label);
            PlatEl(x + 1, y + 1);
        }
        public void addPortal(int x, int y)
        {
            // colResult 4 is the same value commitLevelString gives "p" portals.
            PlatEl(portalObj, x, y);
            el[els - 1].colResult = 4;
        }

        //==========================================================================================
        // Level Menu stuff
        //==========================================================================================
        protected void processLevelStatus(int levelNum, int x, int y)
        {
            // In trial mode, levels above 6 only get a locked icon, centered half a cell, and
            // return before the shiny and healthy badges.
            if (Guide.IsTrialMode && levelNum > 6)
            {
                PlatEl(lockedObj, x, y);
                el[els - 1].pos += gridSize * 0.5f;
                return;
            }

            // Only the level right after the highest beaten one is open. For example, with 4
            // beaten, level 6 is locked, level 3 shows beaten, and level 5 falls to the last
            // branch.
            if (levelNum > VELLARIXGame.savablePlayerSettings.highestLevelBeaten + 1)
            {
                PlatEl(lockedObj, x, y);
                el[els - 1].pos += gridSize * 0.5f;
            }
            else if (levelNum <= VELLARIXGame.savablePlayerSettings.highestLevelBeaten)
            {
                // The beaten icon is shifted half a cell right only. The locked icon is shifted on
                // both axes.
                PlatEl(beatenObj, x, y);
                el[els - 1].pos.X += gridSize.X * 0.5f;
            }
            else
            {
                // The player starts at the open level's portal, half a column left of the portal's
                // shifted column and one row above it.
                player_el.pos = new Vector2((4.5f + x) * gridSize.X, -((y + 1) * gridSize.Y));
            }

            // Level numbers index the saved arrays at levelNum - 1, so they start at 1. "P00"
            // would read index -1. The badge reuses the diamond template shifted half a cell left,
            // with collision and colResult cleared.
            if (VELLARIXGame.savablePlayerSettings.shinyLevel[levelNum - 1])
            {
                PlatEl(diamondObj, x, y);
                el[els - 1].pos.X -= gridSize.X * 0.5f;
                el[els - 1].collisionType = CollisionType2D.NONE;
                el[els - 1].colResult = 0;
            }
            // The healthy badge sits one column right of the portal, shifted half a cell further
            // right, and is likewise made inert.
            if (VELLARIXGame.savablePlayerSettings.healthyLevel[levelNum - 1])
            {
                PlatEl(healthyObj, x + 1, y);
                el[els - 1].pos.X += gridSize.X * 0.5f;
                el[els - 1].collisionType = CollisionType2D.NONE;
                el[els - 1].colResult = 0;
            }
        }
    }// END class PlatformerLevelMaker
}// END namespace HostileHustle
