/*
 * Runs the boss stage: a large boss mesh ship sits behind an armada of ordinary enemy ships laid
 * out from text rows. When every armada ship is gone, the mesh is destroyed with a layered
 * particle explosion, and the armada hides once that finishes. slamSide starts a sideways slam:
 * Update pushes the armada right, shakes the screen and plays a sound at the far point, then pulls
 * it back. The slamming, returning and idle phases exclude each other, so the mesh and the base
 * armada update only while idle.
 */
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Particles2D;
using Microsoft.Xna.Framework.Graphics;

namespace HostileHustle
{
    public class Armada_Boss : EnemyArmada
    {
        /// <summary>
        /// Distance moved right in the current slam, in pos.X units. It is counted up by slamspeed
        /// and down by returnspeed.
        /// </summary>
        int slamOffset;
        int slamspeed;
        int returnspeed;
        /// <summary>
        /// With slamspeed 50 and slammax 300, the offset reads 50, 100 … 350, so the turn happens
        /// on the seventh slam update. The return then takes 350 / 25 = 14 updates.
        /// </summary>
        int slammax;

        /// <summary>
        /// The boss mesh is drawn at the armada's pos. Its destroyed flag decides when the whole
        /// armada counts as destroyed.
        /// </summary>
        Ship_Boss bossmesh;

        public Armada_Boss(CalnoNorGame game, int x, int y, int spawnHeight, Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Four emitters are built here and attached to the mesh's objOnDestroy, so they play
            // together when bossmesh.destroy() runs. Their sizes and offsets are multiples of
            // gridSize, so they scale with the grid.
            ParticleEmitter2D pe_explosion = new ParticleEmitter2D(calnoNor, "Particles\\spr_explosion_boss",
                20, 20, 20, calnoNor.rn);
            pe_explosion.setScale(1f, 3f);
            pe_explosion.setClusterSize(25, 25);
            pe_explosion.setDelayBetweenClusters(75, 75);
            pe_explosion.SetSpin(-90f, 90f);
            pe_explosion.setSpeed(10f, 20f);
            pe_explosion.setFade(1, 1, 0.001f, 0.001f, true);
            pe_explosion.setLife(800, 800);
            pe_explosion.setEmitterSize((int)(gridSize.X * 37), (int)(gridSize.Y * 8));
            pe_explosion.Update(Vector2.Zero);

            ParticleEmitter2D pe_explosion2 = new ParticleEmitter2D(calnoNor, "Particles\\spr_fireballParticle", 15, 15, 15, rn);
            pe_explosion2.setScale(5, 15);
            pe_explosion2.setClusterSize(40, 40);
            pe_explosion2.setSpeed(0.01f, 0.05f);
            pe_explosion2.setFade(0.03f, 0.03f, 0.002f, 0.002f, true);
            pe_explosion2.setEmitterSize((int)(gridSize.X * 37), (int)(gridSize.Y * 8));
            pe_explosion2.setEmitterOffset(16, 16);
            pe_explosion2.Update(Vector2.Zero);

            ParticleEmitter2D pnse = new ParticleEmitter2D(calnoNor, "Particles\\spr_explosion_orange",
                50, 50, 50, rn);

            pnse.setScale(0.5f, 1.5f);
            pnse.setClusterSize(25, 25);
            pnse.setDelayBetweenClusters(30, 30);
            pnse.setSpeed(8, 12);
            pnse.setFade(0.05f, 0.05f, 0.001f, 0.001f, true);
            pnse.setEmitterOffset((int)(gridSize.X * 18), (int)(gridSize.Y * 4));
            pnse.setLife(320, 320);
            pnse.setTrails(0.5f, 0.03f, 10, 0);
            pnse.Update(Vector2.Zero);

            ParticleEmitter2D sproutPuffs = new ParticleEmitter2D(calnoNor, "Particles\\spr_smokeParticle",
                0, 15, 15, rn);
            sproutPuffs.setScale(20f, 40f);
            sproutPuffs.setEmitterSize((int)(gridSize.X * 37), (int)(gridSize.Y * 8));
            sproutPuffs.setSpeed(0.025f, 0.15f);
            sproutPuffs.setFade(0.5f, 0.5f, 0.0005f, 0.01f, true);
            sproutPuffs.setEmitterOffset(16, 16);
            sproutPuffs.setDirection(-100f, 100f);

            sproutPuffs.Update(Vector2.Zero);

            GameObj2D gObj = new GameObj2D(game, "Ships\\spr_bossmesh");
            gObj.objOnDestroy = new GameObj2D(game, pe_explosion);
            gObj.objOnDestroy.addParticleEmitter(sproutPuffs);
            gObj.objOnDestroy.addParticleEmitter(pnse);
            gObj.objOnDestroy.addParticleEmitter(pe_explosion2);

            // The boss mesh takes the first player's difficulty rather than the diff argument.
            bossmesh = new Ship_Boss(game, gObj, new Vector2(32 - 6, 60 - 8), CalnoNorGame.player[0].diff, calnoNor.rn);

            slamspeed = 50;
            returnspeed = 25;
            slammax = 300;

            // gsx and gsy are halved before any processArmadaString call, so every row below is
            // read with the halved values.
            gsx *= 0.5f;
            gsy *= 0.5f;

            // Builds the layout in two passes. Each pass starts at shipy 13 and lowers shipy by 2
            // per row. The second pass resets shipy to 13, so its rows land on the same rows as
            // the first pass.
            shipy = 13;
            processArmadaString("                                      ");
            shipy -= 2;
            processArmadaString("                                      ");
            shipy -= 2;
            processArmadaString("                                      ");
            shipy -= 2;
            processArmadaString("                                      ");
            shipy -= 2;
            processArmadaString("                                      ");
            shipy -= 2;
            processArmadaString("                                      ");
            shipy -= 2;
            processArmadaString("      0                               ");
            shipy -= 2;
            processArmadaString("     0                                ");
            shipy -= 2;
            processArmadaString("   0                                  ");
            shipy -= 2;
            processArmadaString(" 0                                    ");
            shipy -= 2;
            processArmadaString(" 0           00                00     ");
            shipy -= 2;
            processArmadaString("00 0           0      0               ");
            shipy = 13;
            processArmadaString("      2233       3  2      2233       ");
            shipy -= 2;
            processArmadaString("      12        2   2        113      ");
            shipy -= 2;
            processArmadaString("       1112     13 3 2     11112      ");
            shipy -= 2;
            processArmadaString("        1123   11111123   1112        ");
            shipy -= 2;
            processArmadaString("        1113  11bbbbbb23 1112         ");
            shipy -= 2;
            processArmadaString("    h      1111bbbbbbbb1111       d   ");
            shipy -= 2;
            processArmadaString("       1221111bbbbbbbbbbb1113333      ");
            shipy -= 2;
            processArmadaString("      1111111bbbbbbbbbbbb1111122      ");
            shipy -= 2;
            processArmadaString("    111111111bbbbbbbbbbbb111111122    ");
            shipy -= 2;
            processArmadaString("  11111111111bbbbbbbbbbb111111111123  ");
            shipy -= 2;
            processArmadaString("  11111        1bbbbbbb11        1123 ");
            shipy -= 2;
            processArmadaString("  1             111111            112 ");
            shipy -= 2;
            processArmadaString("          z                z          ");
        }

        /// <summary>
        /// A new slam starts only when neither slamming nor returning is active. Calls made during
        /// a slam are ignored, including the ship swaps and base.slamSide.
        /// </summary>
        public override void slamSide(PlatformerLevel_VELLARIX lev)
        {
            if (!isSlamming && !isReturning)
            {
                isSlamming = true;
                isReturning = false;
                slamOffset = 0;

                // Five times, picks a random index in the lower half of the list (Count 10 gives 0
                // to 4). It appends a tougher ship at that ship's position with 200 health, then
                // removes the original, so Count stays the same. Because Count is above 6, the
                // lower half never reaches the ships already appended, so five different originals
                // are replaced.
                if (enemyShip.Count > 6)
                {
                    int arrpos = calnoNor.rn.Next(enemyShip.Count >> 1);
                    enemyShip.Add(new Ship_Homer(calnoNor, obj_ship_Homer,
                        enemyShip[arrpos].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    enemyShip[enemyShip.Count - 1].health = 200f;
                    // The removal comes after Add, and arrpos is below the old half-count, so the
                    // index still points at the original ship.
                    enemyShip.RemoveAt(arrpos);

                    arrpos = calnoNor.rn.Next(enemyShip.Count >> 1);
                    enemyShip.Add(new Ship_Homer(calnoNor, obj_ship_Homer,
                        enemyShip[arrpos].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    enemyShip[enemyShip.Count - 1].health = 200f;
                    enemyShip.RemoveAt(arrpos);

                    arrpos = calnoNor.rn.Next(enemyShip.Count >> 1);
                    enemyShip.Add(new Ship_Dropper(calnoNor, obj_ship_Dropper,
                        enemyShip[arrpos].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    enemyShip[enemyShip.Count - 1].health = 200f;
                    enemyShip.RemoveAt(arrpos);

                    arrpos = calnoNor.rn.Next(enemyShip.Count >> 1);
                    enemyShip.Add(new Ship_ZigZag(calnoNor, obj_ship_ZigZag,
                        enemyShip[arrpos].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    enemyShip[enemyShip.Count - 1].health = 200f;
                    enemyShip.RemoveAt(arrpos);

                    arrpos = calnoNor.rn.Next(enemyShip.Count >> 1);
                    enemyShip.Add(new Ship_ZigZag(calnoNor, obj_ship_ZigZag,
                        enemyShip[arrpos].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    enemyShip[enemyShip.Count - 1].health = 200f;
                    enemyShip.RemoveAt(arrpos);
                }
                // The base slam behaviour runs only after the swaps, and only when this slam was
                // actually started.
                base.slamSide(lev);
            }
        }
        public override void Update(PlatformerLevel_VELLARIX lev, GameTime gameTime, Vector2 cam, GameElement2D playerEl)
        {
            if (isSlamming)
            {
                // pos and screenPos move together, so the on-screen position follows the slam
                // without a base update.
                pos.X += slamspeed;
                screenPos.X += slamspeed;

                slamOffset += slamspeed;

                if (slamOffset > slammax)
                {
                    isSlamming = false;
                    isReturning = true;
                    ((PlayLevel2D)lev).ShakeScreen();
                    AudioHandler.PlayGameSound(lev.snd_explosion);
                }
            }
            else if (isReturning)
            {
                pos.X -= returnspeed;
                screenPos.X -= returnspeed;

                // slamOffset can go below zero when the distance is not a multiple of returnspeed.
                slamOffset -= returnspeed;

                if (slamOffset <= 0)
                {
                    // Subtracting a negative overshoot moves pos.X back right to where the slam
                    // began. With the current speeds the overshoot is zero. screenPos is not
                    // corrected here.
                    pos.X -= slamOffset;
                    isReturning = false;
                }
            }
            else
            {
                bossmesh.Update();
                bossmesh.Update();

                // This is a two-step ending. On the frame the last ship goes, the mesh is moved to
                // X 26 and destroyed, and waitforbosstodie is set. The flag keeps the else-if from
                // firing again. Later frames only poll bossmesh.destroyed, then mark the armada
                // destroyed and hide it.
                if (waitforbosstodie)
                {
                    if (bossmesh.destroyed)
                    {
                        waitforbosstodie = false;
                        destroyed = true;
                        Hide();
                    }
                }
                else if (enemyShip.Count < 1)
                {
                    AudioHandler.PlayGameSound(lev.snd_explosion);
                    bossmesh.pos.X = 32-6;
                    bossmesh.destroy();
                    waitforbosstodie = true;
                }

                base.Update(lev, gameTime, cam, playerEl);
                // bossPos records the armada position after base.Update has moved it, and only
                // during idle frames.
                bossPos = pos;
            }
        }
        public override void Draw(GameTime gameTime, Vector2 cam)
        {
            // The mesh is skipped once Hide has made the armada invisible, but base.Draw runs
            // either way.
            if (Visible)
            {
                bossmesh.Draw(calnoNor.spriteBatch, cam, pos);
            }
            base.Draw(gameTime, cam);
        }
    }
}
