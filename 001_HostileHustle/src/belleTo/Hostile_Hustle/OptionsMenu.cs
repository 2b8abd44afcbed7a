/*
 * Options screen. The constructor builds four setting rows and an accomplishments button, then
 * loads their controls from the audio handler and the saved player settings. Each Update reads the
 * controls back and writes changes to the same places before returning the base menu's result.
 * Draw puts a rust background behind the menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BelvoMex.XD_Drawable2D;
using BelvoMex.XD_Game2D;
using BelvoMex;
using BelvoMex.Menu;

namespace HostileHustle
{
    public class OptionsMenu : Menu
    {
        private VELLARIXGame IxDrake;
        private Texture2D rustBak;

        public OptionsMenu(CalnoNorGame game, Player player)
            : base(game, false, Drawable2D.sizeLogical)
        {
            // Loaded once here and drawn full screen on every Draw.
            rustBak = game.LoadTex("rustBak");
            // The cast throws InvalidCastException if the game passed in is not a VELLARIXGame.
            IxDrake = (VELLARIXGame)game;

            addMenuAnimation(MenuAnimationSet.PopUpNoirFromBottom, new Vector2(0f, 0f), new Vector2(0f, 3f), 1, 1);
            addMenuAnimation(MenuAnimationSet.MoveNoirToLeft, new Vector2(0f, 4f), new Vector2(0f, 7f), 1, 1);
            // These two objects are passed to every AddSlider and AddCheckBox call below.
            GameObj2D slider = new GameObj2D(game, "OptionsMenu\\Slider");
            GameObj2D checkBox = new GameObj2D(game, "OptionsMenu\\CheckBox");
            // Elements are added in order, so menuElement index 0 is music, 1 effects, 2 tips, 3
            // visualizations and 4 accomplishments. The setValue lines below and Update depend on
            // this order.
            Obj("OptionsMenu\\music_volume", 1, 8, 1, 1);
            MenuEl(game, "");
            // The slider spans values 0 to 1 along a track from x 82 to x 294 at y 55.
            AddSlider(game, slider, 0f, 1f, new Vector2(82f, 55f), new Vector2(294f, 55f));
            AddCheckBox(game, checkBox, new Vector2(17f, 54f));
            Obj("OptionsMenu\\fx_volume", 1, 8, 1, 1);
            MenuEl(game, "");
            AddSlider(game, slider, 0f, 1f, new Vector2(82f, 55f), new Vector2(294f, 55f));
            AddCheckBox(game, checkBox, new Vector2(17f, 54f));
            Obj("OptionsMenu\\tips", 1, 8, 1, 1);
            MenuEl(game, "");
            AddCheckBox(game, checkBox, new Vector2(17f, 15f));
            Obj("OptionsMenu\\visualizations", 1, 8, 1, 1);
            MenuEl(game, "");
            AddCheckBox(game, checkBox, new Vector2(17f, 15f));
            addMenuAnimation(MenuAnimationSet.PopUpNoirFromBottom, new Vector2(0f, 1f), new Vector2(0f, 5f), 1, 3);
            addMenuAnimation(MenuAnimationSet.MoveNoirToLeft, new Vector2(0f, 0f), new Vector2(0f, 0f), 1, 1);
            addMenuAnimation(MenuAnimationSet.MoveNoirToBottom, new Vector2(0f, 6f), new Vector2(0f, 8f), 1, 3);
            addMenuAnimation(MenuAnimationSet.MoveNoirToToRightBottom, new Vector2(0f, 9f), new Vector2(0f, 14f), 1, 2);
            Obj("OptionsMenu\\optionsbutton-accomplishments", 1, 15, 1, 1);
            MenuEl(game, "accomplishments");
            // Checkboxes show enabled, so each one is set to the negation of its stored disabled
            // flag; sliders take the stored volume directly.
            menuElement[0].menuCheckBox.setValue(AudioHandler.musicDisabled == false);
            menuElement[0].menuSlider.setValueAbsolute(AudioHandler.musicVolume);
            menuElement[1].menuCheckBox.setValue(AudioHandler.defaultDisabled == false);
            menuElement[1].menuSlider.setValueAbsolute(AudioHandler.defaultVolume);
            menuElement[2].menuCheckBox.setValue(VELLARIXGame.savablePlayerSettings.tipsDisabled == false);
            menuElement[3].menuCheckBox.setValue(VELLARIXGame.savablePlayerSettings.visualizationsDisabled == false);

            snd_menuClick = AudioHandler.SetGameSound("menu");
            snd_menuSelect = AudioHandler.SetGameSound("menuselect");
            snd_menuToggle = AudioHandler.SetGameSound("menutoggle");
        }

        public string Update(GameTime gameTime)
        {
            bool musicNew, musicVolumeNew, fxNew, fxVolumeNew;
            // getValue returns the control's value and sets its out flag when that value is new,
            // and the flags decide what gets written.
            bool musicChange = menuElement[0].menuCheckBox.getValue(out musicNew);
            float musicVolume = menuElement[0].menuSlider.getValue(out musicVolumeNew);
            bool fxChange = menuElement[1].menuCheckBox.getValue(out fxNew);
            float fxVolume = menuElement[1].menuSlider.getValue(out fxVolumeNew);
            // All four audio values are passed together whenever any one changed, with checkbox
            // values negated into disabled flags. For example, unticking music passes true as the
            // first argument.
            if (musicNew || musicVolumeNew || fxNew || fxVolumeNew) { AudioHandler.SetVolumeToUserLevels(musicChange == false, fxChange == false, musicVolume, fxVolume); }

            bool newData; bool tipsChange = menuElement[2].menuCheckBox.getValue(out newData);
            // tipsDisabled is written only when its checkbox reports new data.
            if (newData) { VELLARIXGame.savablePlayerSettings.tipsDisabled = (tipsChange == false); }
            bool visualizationsChange = menuElement[3].menuCheckBox.getValue(out newData);
            // The visualizations setting is assigned from its checkbox on every call, whatever
            // newData says.
            VELLARIXGame.savablePlayerSettings.visualizationsDisabled = (visualizationsChange == false);

            // Returns whatever base.Update returns, after the settings above are applied.
            return base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Drawn first so the menu drawn by base.Draw appears over it.
            calnoNor.spriteBatch.Draw(rustBak, Drawable2D.fullScreenRectangle, Color.White);
            base.Draw(gameTime);
        }
    } // end of class OptionsMenu
} // end of namespace
