/*
 * Holds an on/off menu option tied to a master MenuElement at an offset, hidden at construction
 * and drawn only while its value is true. getValue returns the value and reports, then clears, the
 * change flag, so a caller polling it sees each setValue once.
 */
using Microsoft.Xna.Framework;


namespace BelvoMex.Menu
{
    public class MenuCheckBox : XD_Game2D.GameElement2D
    {
        bool value;
        MenuElement masterElement;
        int slaveOffsetIndex;
        bool hasChanged;

        #region "constructor"

        public MenuCheckBox(CalnoNorGame game, XD_Game2D.GameObj2D gameObj2D,
                            MenuElement masterElement, Vector2 offset)
            : base(game, gameObj2D, Vector2.Zero)
        {
            this.masterElement = masterElement;
            setMasterTo(masterElement, offset);
            // Records the index of the last entry in the master's slaveOffset list as it stands
            // right after setMasterTo.
            slaveOffsetIndex = masterElement.slaveOffset.Count - 1;
            Hide();
        }

        #endregion

        #region "functions"

        public void setValue(bool value)
        {
            this.value = value;
            hasChanged = true;
        }

        public void toggleValue()
        {
            setValue(!value);
        }

        public bool getValue(out bool hasChanged)
        {
            hasChanged = this.hasChanged;
            this.hasChanged = false;
            return value;
        }

        public override void Draw(Vector2 cam)
        {
            if (value)
                base.Draw(cam);
        }

        #endregion
    }
}
