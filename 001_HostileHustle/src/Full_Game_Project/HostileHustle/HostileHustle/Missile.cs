/*
 * Missile is a weapon that flies up the screen alongside two side copies, 50 units to either side.
 * Collided tests and switches off each copy on its own. Update moves all three and hides them once
 * they rise 800 above the player. Draw renders each copy that is still visible.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Platformer2D;

namespace HostileHustle
{
    public class Missile : Weapon
    {
        public Vector2 droneOffset;

        public Missile(CalnoNorGame game, GameObj2D gameObj2D, Vector2 pos) : base(game, gameObj2D, pos)
        {
            droneOffset = new Vector2(50, 0);
            speed = new Vector2(0, 8);
        }

        /// <summary>
        /// Each copy is tested only while it is visible: the main one at pos, copy 0 at pos minus
        /// droneOffset and copy 1 at pos plus droneOffset. A hit switches off only that copy. The
        /// whole weapon hides once all three are off, and the method returns true if any copy hit
        /// during this call.
        /// </summary>
        public override sealed bool Collided(Vector2 otherElPos, GameElement2D otherEl)
        {
            bool missileCol, missileCol2, missileCol3;

            if (Visible)
                missileCol = gameObj2D.Collided(this.pos, otherElPos, otherEl);
            else
                missileCol = false;


            if (Visible2[0])
                missileCol2 = gameObj2D.Collided(this.pos + (droneOffset*-1), otherElPos, otherEl);
            else
                missileCol2 = false;

            if (Visible2[1])
                missileCol3 = gameObj2D.Collided(this.pos + (droneOffset), otherElPos, otherEl);
            else
                missileCol3 = false;

            if (missileCol)
            {
                this.Visible = false;
            }

            if (missileCol2)
            {
                Visible2[0] = false;
            }

            if (missileCol3)
            {
                Visible2[1] = false;
            }

            if (!Visible && !Visible2[0] && !Visible2[1])
            {
                Hide();
            }


            if (missileCol || missileCol2 || missileCol3)
                return true;
            else
                return false;
        }

        public override sealed void Update(PlatformerPlayer player_el)
        {
            // The missile moves up 8 units per update. For example, with the player at Y 1000, the
            // missile and both copies hide once its Y drops below 200.
            pos.Y -= speed.Y;

            if (pos.Y < player_el.pos.Y - 800)
            {
                Visible2[0] = false;
                Visible2[1] = false;
                Hide();
            }

            base.Update(player_el);

        }

        public override sealed void Draw(Vector2 cam)
        {
            // Side copies are drawn by shifting the camera argument by droneOffset; pos itself
            // stays the same.
            if (Visible2[0])
                base.Draw(cam + droneOffset);

            if (Visible2[1])
                base.Draw(cam - droneOffset);

            base.Draw(cam);
        }


    }
}
