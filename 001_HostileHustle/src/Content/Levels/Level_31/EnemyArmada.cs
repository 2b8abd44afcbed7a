/*
 * Armada_MiniBoss is an EnemyArmada whose ships are laid out from text rows and which also owns a
 * Ship_Boss mesh that bursts into four particle emitters when destroyed. slamSide starts a
 * sideways lunge, first swapping five ships for 200-health ones when more than six remain. Update
 * spends its calls on the lunge and then the return. Only when neither is running does it update
 * the ships and bombs, ease the formation and the mesh toward their targets, and end the fight in
 * two stages once the ship list is empty. Draw paints the mesh, then the bombs, then the ships.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Particles2D;
using BelvoMex;
using BelvoMex.Menu;

namespace HostileHustle
{
    public class Armada_MiniBoss : EnemyArmada
    {
        /// <summary>
        /// This climbs from 0 past slammax during the lunge, then falls back to 0 or below on the
        /// return.
        /// </summary>
        private int slamOffset; //how far have we slammed
        /// <summary>
        /// Units per call added to X during the lunge. The return step is half this, so the way
        /// back takes twice as many calls.
        /// </summary>
        private int slamspeed;
        private int returnspeed;
        /// <summary>
        /// The lunge ends on the first step where slamOffset exceeds this value. With steps of 50,
        /// that is the seventh step, at 350.
        /// </summary>
        private int slammax;
        /// <summary>
        /// The mesh is drawn at bossPos rather than pos and is destroyed once the ship list is
        /// empty.
        /// </summary>
        private Ship_Boss bossmesh;

        public Armada_MiniBoss(CalnoNorGame game, int x, int y, int spawnHeight, Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {

            ParticleEmitter2D pe = new ParticleEmitter2D(calnoNor, "Particles\\spr_explosion_boss", 20, 20, 20, calnoNor.rn);
            pe.setScale(1f, 3f);
            pe.setClusterSize(25, 25);
            pe.setDelayBetweenClusters(75, 75);
            pe.SetSpin(-90f, 90f);
            pe.setSpeed(10f, 20f);
            pe.setFade(1f, 1f, 0.001f, 0.001f, true);
            pe.setLife(800, 800);
            // Three of the emitters cover an area 37 cells wide and 8 cells high. The orange one
            // is instead offset by 18 by 4 cells.
            pe.setEmitterSize((int)(gridSize.X * 37), (int)(gridSize.Y * (8)));
            pe.Update(Vector2.Zero);

            ParticleEmitter2D pe_fire = new ParticleEmitter2D(calnoNor, "Particles\\spr_fireballParticle", 15, 15, 15, rn);
            pe_fire.setScale(5, 15);
            pe_fire.setClusterSize(40, 40);
            pe_fire.setSpeed(0.01f, 0.05f);
            pe_fire.setFade(0.03f, 0.03f, 0.002f, 0.002f, true);
            pe_fire.setEmitterSize((int)(gridSize.X * 37), (int)(gridSize.Y * (8)));
            pe_fire.setEmitterOffset(16, 16);
            pe_fire.Update(Vector2.Zero);

            ParticleEmitter2D pe_o = new ParticleEmitter2D(calnoNor, 
                  "Particles\\spr_explosion_orange", 50, 50, 50, rn);
            pe_o.setScale(.5f, 1.5f);
            pe_o.setClusterSize(25, 25);
            pe_o.setDelayBetweenClusters(30, 30);
            pe_o.setSpeed(8, 12);
            pe_o.setFade(0.05f, 0.05f, 0.001f, 0.001f, true);
            pe_o.setEmitterOffset((int)(gridSize.X * 18), (int)(gridSize.Y * 4));
            pe_o.setLife(320, 320);
            pe_o.setTrails(0.5f, 0.03f, 10, 0);
            pe_o.Update(Vector2.Zero);

            ParticleEmitter2D pe_grey = new ParticleEmitter2D(calnoNor, 
                               "Particles\\spr_smokeParticle", 0, 15, 15, rn);
            pe_grey.setScale(20, 40);
            pe_grey.setEmitterSize((int)(gridSize.X * 37), (int)(gridSize.Y * (8)));
            pe_grey.setSpeed(0.025f, 0.15f);
            pe_grey.setFade(0.5f, 0.5f, 0.0005f, 0.01f, true);
            pe_grey.setEmitterOffset(16, 16);
            pe_grey.setDirection(-100, 100);
            pe_grey.Update(Vector2.Zero);

            GameObj2D obj_bossmesh = new GameObj2D(game, "Ships\\spr_bossmesh");
            // The explosion emitter becomes the destroy object itself, and the smoke, orange and
            // fire emitters are added to it. All four therefore hang off the mesh's objOnDestroy.
            obj_bossmesh.objOnDestroy = new GameObj2D(game, pe);
            obj_bossmesh.objOnDestroy.addParticleEmitter(pe_grey);
            obj_bossmesh.objOnDestroy.addParticleEmitter(pe_o);
            obj_bossmesh.objOnDestroy.addParticleEmitter(pe_fire);
            // The mesh starts at (26, 52). When the ships run out, Update sets its X back to 26
            // before destroying it.
            bossmesh = new Ship_Boss(game, obj_bossmesh, new Vector2( 26f, 52f), CalnoNorGame.player[0].diff, calnoNor.rn);


            slamspeed = 50;
            returnspeed = 25;
            slammax = 300;

            // gsx and gsy are halved here, ahead of every processArmadaString call below.
            gsx *= .5f;
            gsy *= .5f;

            // shipy drops by 2 after each row. The six blank rows sit at 13 down to 3, and the six
            // rows after the smalls comment sit at 1 down to -9.
            shipy = 13;
            processArmadaString(
                              "                                      " );
                        shipy -= 2;
            processArmadaString(
                              "                                      " );
                        shipy -= 2;
            processArmadaString(
                              "                                      " );
                        shipy -= 2;
            processArmadaString(
                              "                                      " );
                        shipy -= 2;
            processArmadaString(
                              "                                      " );
                        shipy -= 2;
            processArmadaString(
                              "                                      " );
                        shipy -= 2;

            //smalls
            processArmadaString(
                              "      0          0  3                 " );
                        shipy -= 2;
            processArmadaString(
                              "     0           0  3                 " );
                        shipy -= 2;
            processArmadaString(
                              "   0   3   2    0    3    2   3       " );

                        shipy -= 2;
            processArmadaString(
                              " 0              0    3                " );
                        shipy -= 2;
            processArmadaString(
                              " 0           00                00     " );
                        shipy -= 2;
            processArmadaString(
                             "00 0           0      0               " );

                        //beginning of boss
                        shipy = 13;//reset height
                        // Because shipy restarts at 13, the thirteen rows from here run 13, 11 and
                        // on down to -11, sharing heights 13 through -9 with the rows above.
                        processArmadaString(
                              "      2233       3  2      2233       " );
                        shipy -= 2;
                        processArmadaString(
                              "      12        2   2        113      " );
                        shipy -= 2;
                        processArmadaString(
                              "       1112     13 3 2     11112      " );
                        shipy -= 2;
                        processArmadaString(
                              "        1123   11111123   1112        " );
                        shipy -= 2;
                        processArmadaString(
                             "        1113  11bbbbbb23 1112         " );
                        shipy -= 2;
                        processArmadaString(
                             "    h      1111bbbbbbbb1111       d   " );
                        shipy -= 2;
                        processArmadaString(
                             "       1221111bbb    bbbb1113333      " );
                        shipy -= 2;
                        processArmadaString(
                            "      1111111bbbb    bbbb1111122      " );
                        shipy -= 2;
                        processArmadaString(
                            "    111     1bbb      bbb1     122    " );
                        shipy -= 2;
                        processArmadaString(
                            "  11111111111bbb      bb111111111123  " );
                        shipy -= 2;
                        processArmadaString(
                            "  11111        1bbbbbbb11        1123 " );
                        shipy -= 2;
                        processArmadaString(
                            "  1             111111            112 " );
                        shipy -= 2;
                        processArmadaString(
                            "          z                z          " );
        }

        public override void slamSide(PlatformerLevel_VELLARIX lev)
        {
            // A call made while a lunge or return is running does nothing. Otherwise it arms the
            // lunge from offset 0, may reshuffle ships, and then hands on to the base slamSide.
            if (!isSlamming && !isReturning)
            {
                isSlamming = true;
                isReturning = false;
                slamOffset = 0;
                //change how many ship_zigs as well as patrollers in the armada
                if (enemyShip.Count > 6)
                {
                    int j = calnoNor.rn.Next(enemyShip.Count / 2);
                    enemyShip.Add(new Ship_ZigZag(calnoNor, obj_ship_ZigZag, enemyShip[j].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    // Count - 1 is the ship just added, because the removal of j comes after this
                    // line.
                    enemyShip[enemyShip.Count - 1].health = 200;
                    enemyShip.RemoveAt(j);

                    j = calnoNor.rn.Next(enemyShip.Count / 2);
                    enemyShip.Add(new Ship_ZigZag(calnoNor, obj_ship_ZigZag, enemyShip[j].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    enemyShip[enemyShip.Count - 1].health = 200;
                    enemyShip.RemoveAt(j);

                    j = calnoNor.rn.Next(enemyShip.Count / 2);
                    enemyShip.Add(new Ship_Patroller(calnoNor, obj_ship_Patroller_armor, enemyShip[j].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    enemyShip[enemyShip.Count - 1].health = 200;
                    enemyShip.RemoveAt(j);

                    j = calnoNor.rn.Next(enemyShip.Count / 2);
                    enemyShip.Add(new Ship_Dropper(calnoNor, obj_ship_Dropper, enemyShip[j].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    enemyShip[enemyShip.Count - 1].health = 200;
                    enemyShip.RemoveAt(j);

                    j = calnoNor.rn.Next(enemyShip.Count / 2);
                    enemyShip.Add(new Ship_Patroller(calnoNor, obj_ship_Patroller, enemyShip[j].pos, CalnoNorGame.player[0].diff, calnoNor.rn));
                    enemyShip[enemyShip.Count - 1].health = 200;
                    enemyShip.RemoveAt(j);
                }
                base.slamSide(lev);
            }      
        }

        public override void Update(PlatformerLevel_VELLARIX lev, GameTime gameTime, Vector2 cam, GameElement2D playerEl)
        {
            //continue the slam
            if (isSlamming)
            {
                // During the lunge, pos and screenPos both move 50 per call and the method returns
                // early. Ships, bombs and the mesh are not updated until the return finishes.
                pos.X += slamspeed;
                screenPos.X += slamspeed;
                slamOffset += slamspeed;
                // With these values the offset goes 50, 100 and on up to 350. At 350 the lunge
                // turns into the return, and the shake and explosion sound happen once.
                if (slamOffset > slammax)
                {
                    isSlamming = false;
                    isReturning = true;
                    ((PlayLevel2D)lev).ShakeScreen();
                    AudioHandler.PlayGameSound(lev.snd_explosion);
                }
                return;//ignore update loop on boss after starting slam and before finishing slam
            }
            else if (isReturning)//return to middle
            {
                // The return moves 25 per call, so from 350 it takes fourteen calls to reach 0.
                pos.X -= returnspeed;
                screenPos.X -= returnspeed;
                slamOffset -= returnspeed;
                if (slamOffset <= 0)
                {
                    // If the offset overshoots below 0, subtracting it moves pos.X forward by the
                    // overshoot. From 350 in steps of 25 it lands on exactly 0, so nothing is
                    // added.
                    pos.X -= slamOffset;//force correct
                    isReturning = false;
                }
                return; 
            }
            else
            {
                bossmesh.Update();

                bossmesh.Update();
                //set boss to disappear at level end
                if (waitforbosstodie)
                {
                    if (bossmesh.destroyed == true)
                    {
                        waitforbosstodie = false;
                        destroyed = true;
                        Hide();
                    }
                }
                else if (enemyShip.Count < 1)
                {
                    AudioHandler.PlayGameSound(lev.snd_explosion);
                    bossmesh.pos.X = 26;
                    bossmesh.destroy();
                    waitforbosstodie = true;
                }


                 // This runs after the block above in the same call. It is false on the call that
                 // starts the wait, so UpdateShips runs once on the empty list, and it stays false
                 // while waiting, so easing continues. It is true on the call that ends the wait,
                 // so Visible and destroyed are set there as well.
                 if(enemyShip.Count < 1 && waitforbosstodie == false)
                {
                    base.Visible = false;
                    destroyed = true;
                }
                else
                {
                    UpdateShips(playerEl);

                    // This eases the whole pos vector toward cam + screenPos: 5% of the gap per
                    // call when dOffset.Y is negative, 3% when it is positive, and not at all when
                    // Y matches, even if X differs. For dOffset (10, -100), pos moves by (-0.5,
                    // +5).
                    Vector2 dOffset = pos - cam - screenPos;
                    if (dOffset.Y < 0)
                        pos -= dOffset * .05f;
                    if (dOffset.Y > 0)
                        pos -= dOffset * .03f;
                    // bossPos eases at 5% either way toward screenPos plus a point 20 grid rows
                    // less than highestVisiblePlatformElement. With gridSize.Y at 32, that is 640
                    // units less.
                    dOffset = bossPos - new Vector2(0, lev.highestVisiblePlatformElement - 20 * ((PlayLevel2D)lev).gridSize.Y) - screenPos;
                    if (dOffset.Y < 0)
                        bossPos -= dOffset * .05f;
                    if (dOffset.Y > 0)
                        bossPos -= dOffset * .05f;
                    
                }

                // Bombs update on every normal-play call, including the calls made while waiting
                // on the mesh.
                UpdateBombs(cam);
            }
        }
        public override void Draw(GameTime gameTime, Vector2 cam)
        {
            // Nothing is drawn once Visible is false, which Update sets when the fight ends.
            // Otherwise the mesh is drawn first, then the bombs, then the ships.
            if (Visible)
            {

                bossmesh.Draw(calnoNor.spriteBatch, cam, bossPos);
                for (int i = 0; i < bomb.Count(); i++)
                {
                    bomb[i].Draw(cam);
                }
                for (int i = 0; i < enemyShip.Count(); i++)
                {
                    // Ships flagged isShipBoss are drawn relative to bossPos like the mesh, so
                    // they follow the mesh's easing rather than the formation's.
                    if (enemyShip[i].isShipBoss == true)//if this is the boss, redraw with offset
                        enemyShip[i].Draw(calnoNor.spriteBatch, cam, bossPos);
                    else
                        enemyShip[i].Draw(calnoNor.spriteBatch, cam, pos);
                }
            }
        }
    }
}
