/*
 * Builds the difficulty selection screen as a small walkable platform level: platform rows, three
 * portals for the difficulty levels plus one back to the main menu, and a title object. Each
 * difficulty's popup text is assembled from six option tables, one line per table, chosen by
 * index. Update leaves the menu with result 10 if player 0's name changes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;

namespace HostileHustle
{
    class DifficultyMenu : PlatformerMenu
    {
        /// <summary>
        /// Each table is indexed by one entry of the array passed to makeDifficultyStrings, and the
        /// two-entry tables accept only 0 or 1.
        /// </summary>
        string[] difficultyString = { "SUPER EASY", "KINDA TRICKY", "FREAKING INSANE" };
        string[] safetyNetString = { "All Safety Net Platforms", "Some Safety Net Platforms", "No Safety Net Platforms" };
        string[] vanishingPlatformString = { "No Vanishing Platforms", "Vanishing Platforms Enabled" };
        string[] shockwaveString = { "Shockwave Enabled", "Shockwave Disabled" };
        string[] damageString = { "Hazards Cause Minimal Damage", "Hazards Cause Normal Damage", "Hazards Cause High Damage" };
        string[] shipspeedString = { "Slow Ship Attack", "Normal Ship Attack" };
                                    
        public DifficultyMenu(CalnoNorGame game) : base(game) {
          // Floor pieces at (-5,0), (5,-1), (15,-1) and (25,0), placed without triggers.
          PlatElsNoTriggers(plat10obj, new int[] {-5,0, 5,-1, 15,-1, 25,0});
          
          processLevelString("                          =----=---| none none");
          processLevelString("                              |");
          processLevelString("                              |");
          processLevelString("                              |");
          processLevelString("                              |");
          processLevelString("                    =----=---------| none none");
          processLevelString("                              |");
          processLevelString("                              |");
          processLevelString("                              |");
          processLevelString("                              |");
          processLevelString("                              |");
          
          commitLevelString();					   
                    
          // Portal positions build on a base of (16,4). The last argument is the number the portal
          // carries: 13 to 15 for the difficulties and 10 for the main menu.
          addPortal(16+5, 4-2, "Super Easy", 13);
          addPortal(16+8, 4+3, "Kinda Tricky", 14);          
          addPortal(16+11, 4+8, "Freaking Insane", 15);
          
          addPortal(6,2,"Main Menu", 10);

          Obj("MenuScreen\\MenuTitle");  obj[objs-1].collisionType = CollisionType2D.noCollisionButNoTouch;
          PlatEl(-3,18);
          
          
            
          int pan = 0;  int[] attr = new int[6];
          // Popup 0 with all zeros reads SUPER EASY, All Safety Net Platforms, No Vanishing
          // Platforms, Slow Ship Attack, Hazards Cause Minimal Damage, Shockwave Enabled.
          makeDifficultyStrings(pan, attr);
          
          
          makeDifficultyStrings(1, new int[] {1,1,1,1,1,1});
               
          // Popup 2 reads FREAKING INSANE, No Safety Net Platforms, Vanishing Platforms Enabled,
          // Normal Ship Attack, Hazards Cause High Damage, Shockwave Disabled.
          makeDifficultyStrings(2, new int[] {2,2,1,1,2,1});
          
          popupString[15][0] = "MAIN MENU";
          popupString[15][2] = "For checking out accomplishments";
          popupString[15][3] = "and exiting the game.";
          popupString[15][6] = "Press " + buttonToPush + " to return to Main Menu";         
          
        }

        public sealed override void Update(GameTime gameTime)
        {
            // EXIT IF NAME CHANGED
            if (Exiting == false && Exited == false && CalnoNorGame.player[0].nameIsChanged) { playerColResult = 10; Exit(); }
            base.Update(gameTime);            
        }

        private void makeDifficultyStrings(int popupnum, int[] strigNum)
        {
            // Slots 3 to 5 are filled from shipspeed, damage and shockwave in that order, so the
            // index array must follow this order rather than the order the tables are declared in.
            popupString[popupnum][0] = difficultyString[strigNum[0]];
            popupString[popupnum][1] = safetyNetString[strigNum[1]];
            popupString[popupnum][2] = vanishingPlatformString[strigNum[2]];
            popupString[popupnum][3] = shipspeedString[strigNum[3]];
            popupString[popupnum][4] = damageString[strigNum[4]];
            popupString[popupnum][5] = shockwaveString[strigNum[5]];
            popupString[popupnum][6] = "Press " + buttonToPush + " to Start!";
        }
        public sealed override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }
    }
}
