/*
 * A Weapon that moves toward smaller Y by its speed on each update until it is destroyed. Its
 * first collision triggers destroy, which plays the explosion sound. While destroying, it stops
 * moving and tests collisions against a much larger square around its position. It hides itself
 * once it is more than 1000 units above the player.
 */
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;

namespace HostileHustle
{
    public class BigBoomer : Weapon
    {
        #region Fields
        /// <summary>
        /// Sound id handed to AudioHandler.PlayGameSound when destruction begins.
        /// </summary>
        int snd_explosion;
        #endregion

        #region Constructors
        /// <summary> Constructor </summary>
        public BigBoomer(CalnoNorGame game, GameObj2D gameObj2D, Vector2 pos, int snd_explosion)
            : base(game, gameObj2D, pos)
        {
            this.snd_explosion = snd_explosion;

            // Only the Y component is used by Update, so the shot moves 4 units per update.
            speed = new Vector2(0f, 4f);
        }
        #endregion

        #region Methods
        public sealed override bool Collided(Vector2 otherElPos, GameElement2D otherEl)
        {
            bool collided;

            if (destroying)
            {
                // The hit area is rebuilt as a 250-unit square once destroying, and the test below
                // shifts pos by 125 (half of 250) on both axes. For pos (400,300), the test starts
                // from (275,175).
                gameObj2D.collisionHandler[0] = new CollisionHandler2D(Vector2.Zero, new Vector2(250));
                collided = gameObj2D.collisionHandler[0].Collided(pos-new Vector2(125), otherElPos, otherEl);
            }
            else
            {
                collided = gameObj2D.collisionHandler[0].Collided(pos, otherElPos, otherEl);
            }

            // Only a hit while not yet destroying starts destruction, so later hits during the
            // blast still report true but do not call destroy again.
            if (collided == true && !destroying)
            {
                destroy();
            }

            return collided;
        }

        public sealed override void destroy()
        {
            // Checked before base.destroy so that a repeat call while already destroying does not
            // replay the explosion sound.
            if (!destroying) { AudioHandler.PlayGameSound(snd_explosion); }

            base.destroy();
        }

        // Update
        public sealed override void Update(PlatformerPlayer player_el)
        {
            // Movement stops once destroying, so the enlarged blast area stays where the hit
            // happened.
            if (!destroying) { pos.Y -= speed.Y; }

            // Hides when more than 1000 above the player in screen Y. With the player at Y 2000,
            // hiding starts once pos.Y drops below 1000.
            if (pos.Y < player_el.pos.Y - 1000)
            {
                Hide();
            }

            base.Update(player_el);
        }
        #endregion
    }
}
