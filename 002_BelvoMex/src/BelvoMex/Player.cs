/*
 * Holds one player's controller, signed-in gamer identity and in-game stats. setGamer refreshes
 * the name and picture only when the gamertag differs, and falls back to "(Guest)" with a blank
 * picture when there is no gamer. setActiveGamer takes a snapshot of the name at game start and
 * decides whether saving is allowed. While active, Update then updates the pad, reads the
 * signed-in gamer for the pad's PlayerIndex again and disables saving, with a reason, once the
 * name differs from the snapshot. Reset restores the per-game stats but leaves diff, levelScore
 * and accomplishments alone.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using BelvoMex.XD_Storage;
using Microsoft.Xna.Framework.Graphics;

namespace BelvoMex
{
    public class Player
    {
        /// <summary>
        /// Must be assigned before active is set, because Update uses it and its playerIndex.
        /// </summary>
        public Gpad gpad;

        public Gamer gamer;
        public GamerProfile gamerProfile;
        public bool active;

        public string GamerName;
        public string nameAtGameStart;
        public Texture2D gamerPicture;
        /// <summary>
        /// nameIsChanged follows the current difference from the starting name; nameHasChanged
        /// stays true once any difference has been seen.
        /// </summary>
        public bool nameIsChanged;
        public bool nameHasChanged;
        public bool saveGameDisabled;
        public string saveGameDisabledReason;

        // In-game variables used with this player
        public int score;
        public int levelScore;
        public float health;
        public float healthCap;
        public int lives;
        public bool gameOver;
        public int diff;
        public bool godmode;
        public bool[] accomplishments;

        private CalnoNorGame calnoNor;

        public Player(CalnoNorGame game)
        {
            // diff is set after Reset because Reset does not touch it.
            Reset();
            diff = 1;

            accomplishments = new bool[10];

            calnoNor = game;

            // Starts every player as a guest until a gamer is assigned.
            setGamer(null);
        }

        public void setGamer(Gamer gamer)
        {
            this.gamer = gamer;

            if (gamer == null)
            {
                GamerName = "(Guest)";
                gamerPicture = StorageHandler.blankGamerPicture;                
            }
            else
            {
                // Update calls setGamer every frame, so the name check stops the profile and
                // picture from being loaded again unless the gamertag actually changed.
                if (GamerName != gamer.Gamertag)
                {
                    GamerName = gamer.Gamertag;
                    gamerProfile = gamer.GetProfile();
                    gamerPicture = Texture2D.FromStream(XD_Drawable2D.Drawable2D.graphicsDeviceManager.GraphicsDevice, gamerProfile.GetGamerPicture());
                }
            }
        }

        public void setActiveGamer()
        {
            nameAtGameStart = GamerName;
            nameHasChanged = false;
            nameIsChanged = false;
            // The guest name is what marks a game with no signed-in gamer.
            if (GamerName == "(Guest)")
            {
                saveGameDisabled = true;
                saveGameDisabledReason = "No Gamer Logged In";
            }
            else
            {
                saveGameDisabled = false;
                saveGameDisabledReason = "(No Changes.)";
            }
        }

        public void Update(GameTime gameTime)
        {
            if (active)
            {
                gpad.Update(calnoNor, gameTime);
                // Reads the gamer signed in on this pad's PlayerIndex; a null result turns the
                // name into "(Guest)".
                setGamer(Gamer.SignedInGamers[gpad.playerIndex]);

                nameIsChanged = GamerName != nameAtGameStart;
                if (nameIsChanged)
                {
                    nameHasChanged = true;

                }
                // saveGameDisabled is never cleared here, so saving stays off for the rest of the
                // game even if the original gamer signs back in; only setActiveGamer turns it on
                // again.
                if (nameIsChanged)
                {
                    saveGameDisabled = true;
                    if (GamerName == "(Guest)")
                        saveGameDisabledReason = "Gamer Logged Out";
                    else
                        saveGameDisabledReason = "Gamer Has Changed";
                }
            }
        }

        /// <summary>
        /// Health and its cap start at 100 and lives at 3.
        /// </summary>
        public void Reset()
        {
            score = 0;
            health = 100;
            healthCap = 100;
            lives = 3;
            gameOver = false;
            godmode = false;
        }
    }
}
