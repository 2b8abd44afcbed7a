/*
 * Builds the level 30 boss stage: a tall tower of platform rows climbed from a start far above the
 * origin, a boss armada, a question-mark object, shared debris particles for destroyed platforms,
 * and an opening popup. Rows are fed top to bottom through processLevelString and committed once,
 * after which the background song starts. Each frame, UpdateEnemyArmada checks whether the boss
 * armada is gone along with the last world element, and if so exits with BossBeaten before running
 * the normal armada update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;
using BelvoMex.XD_Particles2D;

namespace HostileHustle
{
    public class Level_30 : PlatformerLevelMaker
    {
        public Level_30(CalnoNorGame game, int gameSlotNum)
            : base(game, gameSlotNum, 100, 100, 100)
        {
            // The level score starts at zero every time this level is constructed.
            CalnoNorGame.player[0].levelScore = 0;

            // Camera and player start far along negative Y, which in XNA screen coordinates lies
            // above the origin.
            cam.Y = -5000;
			player_el.pos.Y = -6464;
			
			// The boss star layers are kept as the level's permanent background visualization.
			permanentVis = new Visualizations.Vis_bak(calnoNor, 7, "StarsFGBoss", "StarsBGBoss");

            levelNameString = "LEVEL 15 (BOSS)";
			bosslevel = true;
			
			// The boss armada is the only one added here, and UpdateEnemyArmada reads index 0 as
			// the boss.
			enemyArmada.Add(new Armada_Boss(calnoNor, 0, 3, 195, cam, gridSize, shipGridSize, CalnoNorGame.player[0].diff, calnoNor.rn, 0));

            // obj[objs-1] is the object Obj just added. The question mark takes no collision and
            // carries colResult 50.
            Obj("MenuScreen\\spr_questionMark");  obj[objs-1].collisionType = CollisionType2D.noCollisionButNoTouch;  obj[objs-1].colResult = 50;
            PlatEl(15,202);
            // After placement it is shifted down by half a grid cell. el[els-1] is the element
            // PlatEl just appended.
            el[els-1].pos.Y += gridSize.Y * 0.5f;

            // The prompt names the key for the active input: SPACE with a keyboard, A on a
            // gamepad.
            string spaceorA = calnoNor.useKeyboard ? "SPACE" : "A";
            popupString[0][0] = "LEVEL 30:";
            popupString[0][1] = "";
            popupString[0][2] = "\"Origin of the Swarm\"";
            popupString[0][3] = "";
            popupString[0][4] = "";
            popupString[0][5] = "";
            popupString[0][6] = "Press " + spaceorA + " to jump up and start level!";
            
            // destroyone particles
            
            ParticleEmitter2D ptc = new ParticleEmitter2D(game, "Particles\\spr_block", 10, 10, 10, calnoNor.rn);
            // A single emitter configures the debris: a 288 by 1 emitter, speed arguments 6 and
            // 12, life 80 and a direction range from -120 to 120.
            ptc.setClusterSize(10, 10);
            ptc.setEmitterSize(288, 1);
            ptc.setSpeed(6.0f, 12.0f);
            ptc.setFade(0.05f, 0.05f, 0.001f, 0.001f, true);
            ptc.setLife(80, 80);
            ptc.setGravity(40, 1.0f);
            ptc.setDirection(-120, 120);
            // Updated once at the origin before it is wrapped into the platform destroy objects
            // below.
            ptc.Update(Vector2.Zero);

            ParticleEmitter2D ptc2 = new ParticleEmitter2D(calnoNor, ptc);  ptc2.setNumOfParticles(5, 5, 5); ptc2.setClusterSize(5, 5); ptc2.setEmitterSize(128, 1);
            ParticleEmitter2D ptc3 = new ParticleEmitter2D(calnoNor, ptc);  ptc3.setNumOfParticles(4, 4, 4); ptc3.setClusterSize(4, 4); ptc3.setEmitterSize(96, 1);
            ParticleEmitter2D ptc4 = new ParticleEmitter2D(calnoNor, ptc);  ptc4.setNumOfParticles(3, 3, 3); ptc4.setClusterSize(3, 3); ptc4.setEmitterSize(64, 1);
            
            // plat3obj, plat4obj, plat5obj and plat10obj each get their own GameObj2D wrapping the
            // same emitter ptc.
            plat3obj.objOnDestroy = new GameObj2D(game, ptc);
            plat4obj.objOnDestroy = new GameObj2D(game, ptc);
            plat5obj.objOnDestroy = new GameObj2D(game, ptc);
            plat10obj.objOnDestroy = new GameObj2D(game, ptc);

            // Two rows of four floor pieces at x = -5, 5, 15 and 25, one at y = -5 and one at y =
            // 0, placed without triggers.
            PlatElsNoTriggers(plat10obj, new int[] {-5,-5, 5,-5, 15,-5, 25,-5});
            PlatElsNoTriggers(plat10obj, new int[] {-5,0, 5,0, 15,0, 25,0});
            
            // Top of the tower and the only row whose settings start with arm0. Like every row of
            // four full '=---------' pieces below it, this row is passed -5 as a second argument.
            // The second number in the setting tokens falls band by band, from 95 here down to 00
            // in the bottom rows.
            processLevelString("=---------=---------=---------=---------| arm0 0,95 0,95 0,95 0,95", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            // A row of marker letters and ++ pairs. Its settings start with none instead of arm0.
            processLevelString("   D  S  ++        ++  M  D   | none 0,90 0,90 0,90 0,90");
            processLevelString("                                        |");
            processLevelString("=---------=---------=---------=---------| 0,95 0,95 0,95 0,95", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("=----=--              =----=--          | 0,85 0,85 0,85 0,85");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            // Each h~ run sits directly above a platform that starts in the same column. The row
            // lists one token per glyph: two runs of 7 give 14.
            processLevelString("      h~~~~~~    h~~~~~~                | 0,85 0,85 0,85 0,85 0,85 0,85 0,85 0,85 0,85 0,85 0,85 0,85 0,85 0,85");
            processLevelString("      =---=--    =---=--                | 0,85 0,85 0,85 0,85");
            processLevelString("                                        |");
            processLevelString("                                        | 0,85 0,85");
            // The f> and <f markers face each other from columns 0 and 28. The otherwise blank row
            // above also carries two tokens.
            processLevelString("f>                          <f          | 0,85 0,85");
            processLevelString("                                        |");
            processLevelString("=---------=---------=---------=---------| 0,85 0,85 0,85 0,85", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("          =---------                    | 0,75");
            // Two M markers, one at the far left and one at column 29.
            processLevelString("M                            M          | 0,75 0,75");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("=---=--                =---=--          | 0,75 0,75 0,75 0,75");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("=---------=---------=---------=---------| 0,75 0,75 0,75 0,75", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("      =--                   =--         | 0,70 0,70 0,70 0,70");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("     =--=-- =--=--    =--=--            | 0,70 0,70 0,70 0,70 0,70 0,70");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            // Each ^ run sits directly above a platform row. Instead of one token per glyph, it
            // carries one ordinary token followed by a ++ token: ++11 here, and ++05, ++16 and
            // ++20 further down.
            processLevelString("        ^^^^^^  ^^^^^^                  | 0,70 ++11");
            // This row is not full width, yet it is passed -5 like the full rows.
            processLevelString("      =----=--  =----=--                | 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70", -5);
            processLevelString("              D                         | 0,70");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("            ^^^^^^                      | 0,70 ++05");
            processLevelString("=---------=---------=---------=---------| 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70 0,70", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("=---------          =---------          | 0,65 0,65");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("=---------=---------=---------=---------| 0,65 0,65 0,65 0,65", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("          =---------                    | 0,60");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            // An S marker. The same letter appears near the top and again further down.
            processLevelString("              S                         | 0,60");
            processLevelString("                                        |");
            processLevelString("f>                          <f          | 0,60 0,60");
            // Another h~ run above a platform row: 10 glyphs and 10 tokens.
            processLevelString("          h~~~~~~~~~                    | 0,60 0,60 0,60 0,60 0,60 0,60 0,60 0,60 0,60 0,60");
            processLevelString("=---------=---------=---------=---------| 0,60 0,60 0,60 0,60", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("    =----=--      =----=--              | 0,50 0,50 0,50 0,50");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("          =---------                    | 0,50");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("=---------=---------=---------=---------| 0,50 0,50 0,50 0,50", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            // Two enclosures. Each holds a marker letter (M, then L) between two columns of ~ that
            // end in v, with platform pieces above and below.
            processLevelString("    =--   =--    =--   =--              | 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45");
            processLevelString("      ~   ~        ~   ~                |");
            processLevelString("      ~   ~        ~   ~                | 0,45 0,45 0,45 0,45");
            processLevelString("      ~ M ~        ~ L ~                | 0,45 0,45 0,45 0,45 0,45 0,45");
            processLevelString("      v   v        v   v                | 0,45 0,45 0,45 0,45");
            processLevelString("     =---=--      =---=--               | 0,45 0,45 0,45 0,45");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            // Three ^ runs over the full row beneath, tagged ++16.
            processLevelString("^^^^^       ^^^^^^       ^^^^^          | 0,45 ++16");
            processLevelString("=---------=---------=---------=---------| 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45 0,45", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("          =---------                    | 0,35");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");

            processLevelString("=---------=---------=---------=---------| 0,35 0,35 0,35 0,35", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");

            processLevelString("=---------          =---------          | 0,30 0,30");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("              S                         | 0,30");
            processLevelString("                                        |");
            processLevelString("                                        |");

            // A single h~ run 30 glyphs wide, the widest in the level.
            processLevelString("h~~~~~~~~~~~~~~~~~~~~~~~~~~~~~          | 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30 0,30");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");

            processLevelString("=---------=---------=---------=---------| 0,30 0,30 0,30 0,30", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");

            processLevelString("            =--=--                      | 0,20 0,20");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("=---------=---------=---------=---------| 0,20 0,20 0,20 0,20", -5);
            processLevelString("                                        |");
            // A D marker over a staircase of short pieces that steps left from column 26 down to
            // column 14 as the rows go down.
            processLevelString("                           D            | 0,15");
            processLevelString("                                        |");
            processLevelString("                          =--           | 0,15 0,15");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                    =--=--              | 0,15 0,15");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                    =--                 | 0,15 0,15");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("              =--=--                    | 0,15 0,15");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            // The last ^ row, tagged ++20, above a full row.
            processLevelString("^^^   ^^^^^^^^^^   ^^^^^   ^^^          | 0,15 ++20");
            processLevelString("=---------=---------=---------=---------| 0,15 0,15 0,15 0,15", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");

            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            // Three full pieces with settings 0,00. Unlike the four-piece rows, this row is not
            // passed -5.
            processLevelString("=---------=---------=---------          | 0,00 0,00 0,00");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");

            processLevelString("=---------=---------=---------=---------| 0,00 0,00 0,00 0,00", -5);
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            processLevelString("                                        |");
            // The bottom row holds only a ++ pair and no tokens.
            processLevelString("              ++                        |");
            processLevelString("                                        |");
            // Committed once, after every row above has been processed.
            commitLevelString();
			
			// The background song starts only after the layout is complete.
			AudioHandler.SetAndStartBackSong("byron");
        }
		
		public override void UpdateEnemyArmada(GameTime gameTime, GpadState gps)
		{
			// All three conditions must hold: the boss armada is hidden, it is destroyed, and
			// whatever element is last in el at this moment is hidden.
			if (enemyArmada[0].Visible == false && enemyArmada[0].destroyed && el[els-1].Visible == false)
			{
				// Exit is requested before base.UpdateEnemyArmada, so the armada still gets this
				// frame's update.
				levelExitType = LevelExitType.BossBeaten;
				Exit();
			}
			base.UpdateEnemyArmada(gameTime, gps);
		}
    }
}
