/*
 * Preloads game content behind a progress bar. On the first active update it walks the content
 * folders, skipping four named ones, and lists asset names of the .xnb files matching the current
 * SD setting. Each later update, until the counter reaches the list length, loads one listed asset
 * through the content manager and advances the counter. Draw turns that counter into a bar. Once
 * the counter equals the list length, Draw shows a continue prompt and the A button on player 0's
 * gamepad exits the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using BelvoMex;
using BelvoMex.XD_Drawable2D;

namespace HostileHustle
{
    public class LoadScreen : Scene2D
    {
        private Drawable2D loadScreenTex;
        private Texture2D loadingOverlay;
        private Texture2D loadingOverlayBar;
        private Texture2D pressToContinue;


        private List<string> filesToLoad;
        private bool gotDirectories;
        private int totalFilesToLoad, currentFileLoading;

        public LoadScreen(CalnoNorGame game)
            : base(game, true, Drawable2D.sizeLogical)
        {
            //resumes the background song --
            //   if it was playing before
            //   and no new background song was set
            BelvoMex.AudioHandler.SetOrResumeBackSong("latesong");

            loadScreenTex = new Drawable2D("LoadScreen\\bg_loadScreen_xbox", 0, 0);
            pressToContinue = game.LoadTex("atocontinue");
            loadingOverlay = game.LoadTex("LoadScreen\\loadingOverlay");
            loadingOverlayBar = game.LoadTex("LoadScreen\\loadingOverlayBar");

            gotDirectories = false;

            totalFilesToLoad = 0;
            // Loading starts at index 1 and stops when the counter equals totalFilesToLoad. Before
            // the scan, totalFilesToLoad is 0, so the two differ and the first update goes on to
            // scan.
            currentFileLoading = 1;
            filesToLoad = new List<string>();
        }

        public override void Update(GameTime gameTime)
        {
            // Nothing is loaded or read from input while stillCatchingUp is set or the screen is
            // already exiting.
            if (!stillCatchingUp && !Exiting)
            {
                if (currentFileLoading == totalFilesToLoad)
                {
                    if (CalnoNorGame.player[0].gpad.GetState().A == ButtonState.Pressed)
                    {
                        this.Exit();
                    }
                }
                else
                {
                    if (!gotDirectories)
                    {
                        GetAllFolders(calnoNor.Content.RootDirectory);
                        gotDirectories = true;
                    }
                    else
                    {
                        // get current filename
                        string filename = filesToLoad[currentFileLoading];

                        // lets work the magic
                        calnoNor.Content.Load<object>(filename);

                        // Only one asset loads per update, so Draw runs between loads and the bar
                        // advances.
                        currentFileLoading++;
                    }
                }
            }


            base.Update(gameTime);
        }

        /// <summary>
        /// Only subfolders of path are scanned, so files lying directly in the content root are
        /// never listed. The four excluded names are skipped at any depth, along with everything
        /// below them.
        /// </summary>
        private void GetAllFolders(string path)
        {
            // scan this folder for content
            string[] files_in_directory = System.IO.Directory.GetDirectories(path);

            // get all files in this directory and add them
            string ext, ext2, ext3;
            foreach (string file in files_in_directory)
            {
                string folderName = System.IO.Path.GetFileName(file);

                if (folderName != "LoadScreen" && folderName != "LogoScreen" && folderName != "TitleScreen" && folderName != "IntroPanels")
                {

                    foreach (string file2 in System.IO.Directory.GetFiles(file))
                    {
                        // Strips the 4-character extension, then the root folder and its
                        // separator. With root Content, the file Content\vis\vis_new_armada.xnb
                        // becomes vis\vis_new_armada.
                        ext = file2.Substring(0, (file2.Length - 4)).Substring(calnoNor.Content.RootDirectory.Length + 1);
                        ext2 = file2.Substring(file2.Length - 4);
                        ext3 = file2.Substring(file2.Length - 7);

                        // When Drawable2D.SD is true, only files ending in _SD.xnb are kept; when
                        // it is false, only .xnb files without that ending.
                        if (ext2 == ".xnb" && ((ext3 == "_SD.xnb") == BelvoMex.XD_Drawable2D.Drawable2D.SD))
                        {
                            filesToLoad.Add(ext);
                        }
                    }

                    GetAllFolders(file);
                }
            }

            // Each recursive call writes the count of the shared list, so the value that remains
            // is the one the outermost call writes after all its subfolders are done.
            totalFilesToLoad = filesToLoad.Count();
        }


        public override void Draw(GameTime gameTime)
        {
            loadScreenTex.Draw();

            if (currentFileLoading == totalFilesToLoad)
            {
                calnoNor.spriteBatch.Draw(pressToContinue, calnoNor.screenRectangle(770, 630, 400, 70), Color.White);
            }
            else
            {
                float precent = 0;

                if (totalFilesToLoad > 0)
                {
                    // For example, 50 of 200 gives 25 percent, which times 4 is a 100-wide bar;
                    // 100 percent fills the 400-wide overlay.
                    precent = ((float)currentFileLoading / (float)totalFilesToLoad) * 100;
                }

                float barwidth = precent * 4;


                calnoNor.spriteBatch.Draw(loadingOverlay, calnoNor.screenRectangle(770, 630, 400, 70), Color.White);
                // The source rectangle crops the bar texture to the drawn width, converted to
                // texture pixels with scalerLogToTex, so the bar is revealed rather than
                // stretched.
                calnoNor.spriteBatch.Draw(loadingOverlayBar, calnoNor.screenRectangle(770, 630, (int)barwidth, 70),
                    new Rectangle(0, 0, (int)(barwidth * Drawable2D.scalerLogToTex.X), (int)(70 * Drawable2D.scalerLogToTex.X)), Color.White);

            }

            base.Draw(gameTime);
        }
    }
}
