/*
 * Base class for level visual effects. It adds Initialize, Update and Draw overloads that take the
 * level and forward to the component's own methods. Subclasses set alldone when the effect has
 * finished. Initialize clears alldone.
 */
using Microsoft.Xna.Framework;
using BelvoMex;
using BelvoMex.XD_Game2D;
using BelvoMex.XD_Drawable2D;


namespace HostileHustle.Visualizations
{
    public class Vis : XDrawableGameComponent
    {
        public bool alldone;
        public Vis(CalnoNorGame game)
            :base(game)
        {
        }
        public virtual void Initialize(PlatformerLevel_VELLARIX pl)
        {
            alldone = false;
            base.Initialize();
        }
        public virtual void Update(PlatformerLevel_VELLARIX pl, GameTime gameTime)
        {
            base.Update(gameTime);
        }
        public virtual void Draw(PlatformerLevel_VELLARIX pl, GameTime gameTime)
        {
            base.Draw(gameTime);
        }
    }
}
