/*
 * Keeps one shared, static storage-device state for saving and loading text game data. Initialize
 * must run first to set the container name prefix and the async state object. StorageDeviceOK is
 * polled to open the device selector when storage is enabled but no connected device exists.
 * StorageCompletedCallback then stores the chosen device or marks storage as declined.
 * LoadGameData and SaveGameData block while opening the container named gameName-containername,
 * then hand a StreamReader or StreamWriter to the SavableData, which uses the one-value-per-line
 * Read and Write helpers.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Storage;

namespace BelvoMex.XD_Storage
{
    public class StorageResult
    {
        public IAsyncResult result;
    }

    public class StorageHandler
    {
        /// <summary>
        /// Must be assigned by the caller before StorageDeviceOK runs while the Guide is visible,
        /// since nothing here sets it.
        /// </summary>
        public static GamerServicesComponent gamerServices;

        public static Texture2D blankGamerPicture;

        public static StorageDevice Device = null;

        public static StorageResult storageResult;

        public static string gameName;

        public static bool storageDeviceEnabled = false;
        /// <summary>
        /// storagePending stays true from opening the selector until the callback finishes.
        /// storageDeclined blocks further selector prompts and all loads and saves until something
        /// resets it.
        /// </summary>
        public static bool storagePending = false;
        public static bool storageDeclined = false;

        public static void Initialize(string gameName)
        {
            StorageHandler.gameName = gameName;
            storageResult = new StorageResult();
        }

        /// <summary>
        /// Returns true whenever no selector has to be opened: storage disabled, a request already
        /// pending, storage declined, or a connected device present. It returns false while the
        /// Guide is visible and on the call that opens the selector.
        /// </summary>
        public static bool StorageDeviceOK(GameTime gameTime)
        {
            bool result = false;

            if (Guide.IsVisible) {
                gamerServices.Update(gameTime);
            } else {
                if (storageDeviceEnabled && !storagePending && !storageDeclined && (Device == null || !Device.IsConnected))
                {
                    try
                    {
                        // Set before the call so the next poll does not open a second selector
                        // while this one is outstanding.
                        storagePending = true;
                        StorageDevice.BeginShowSelector(StorageCompletedCallback, storageResult);
                    }
                    catch
                    {
                        storagePending = false;
                        Device = null;
                    }
                }
                else
                {
                    result = true;
                }
            }

            return result;
        }

        public static bool LoadGameData(string containername, string filename, SavableData gameData)
        {
            bool isLoaded = false;

            if (Device != null && storageDeviceEnabled && !storageDeclined)
            {
                try
                {
                    String mpDATA1ContainerName = gameName + "-" + containername;
                    IAsyncResult result = Device.BeginOpenContainer(mpDATA1ContainerName, null, null);
                    // Blocks the calling thread until the container is open.
                    result.AsyncWaitHandle.WaitOne();

                    using (StorageContainer container = Device.EndOpenContainer(result))
                    {
                        result.AsyncWaitHandle.Close();

                        if (container.FileExists(filename))
                        {
                            using (Stream fileStream = container.OpenFile(filename, FileMode.Open))
                            {
                                using (StreamReader readFile = new StreamReader(fileStream))
                                {
                                    gameData.Load(readFile);
                                }
                            }
                        }
                        // Reached even when the file does not exist, so a missing file still
                        // counts as loaded and gameData.Load is never called.
                        gameData.isLoaded = true;
                    }
                    // Any exception from opening or reading is swallowed, and the method then
                    // returns false.
                    isLoaded = true;
                }
                catch
                {
                }
            }

            return isLoaded;
        }

        /// <summary>
        /// Returns true whether or not a device was available; exceptions from the container or the
        /// writer are not caught here.
        /// </summary>
        public static bool SaveGameData(string containername, string filename, SavableData gameData)
        {
            if (Device != null && storageDeviceEnabled && !storageDeclined)
            {
                String mpDATA1ContainerName = gameName + "-" + containername;
                IAsyncResult result = Device.BeginOpenContainer(mpDATA1ContainerName, null, null);
                result.AsyncWaitHandle.WaitOne();

                using (StorageContainer container = Device.EndOpenContainer(result))
                {
                    result.AsyncWaitHandle.Close();

                    if (container.FileExists(filename))
                        container.DeleteFile(filename);

                    using (Stream fileStream = container.CreateFile(filename))
                    {
                        using (StreamWriter writeFile = new StreamWriter(fileStream))
                        {
                            gameData.Save(writeFile);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each value sits on its own line. At end of stream ReadLine returns null, which
        /// Convert.ToInt32, ToSingle and ToBoolean turn into 0, 0 and false. Convert.ToChar throws
        /// on null, and also on a line that is not exactly one character.
        /// </summary>
        public static char ReadChar(StreamReader file)
        {
            string tempRead = file.ReadLine();
            return Convert.ToChar(tempRead);
        }

        public static void WriteChar(StreamWriter file, Char c)
        {
            file.WriteLine(Convert.ToString(c));
        }

        public static bool ReadBool(StreamReader file)
        {
            string tempRead = file.ReadLine();
            return Convert.ToBoolean(tempRead);
        }

        public static void WriteBool(StreamWriter file, bool b)
        {
            file.WriteLine(Convert.ToString(b));
        }

        public static int ReadInt(StreamReader file)
        {
            string tempRead = file.ReadLine();
            return Convert.ToInt32(tempRead);
        }

        public static void WriteInt(StreamWriter file, int i)
        {
            file.WriteLine(Convert.ToString(i));
        }

        /// <summary>
        /// WriteFloat and ReadFloat both format with the current culture. A file read under a
        /// culture with a different decimal separator may fail to parse or parse differently.
        /// </summary>
        public static float ReadFloat(StreamReader file)
        {
            string tempRead = file.ReadLine();
            return Convert.ToSingle(tempRead);
        }

        public static void WriteFloat(StreamWriter file, float f)
        {
            file.WriteLine(Convert.ToString(f));
        }

        /// <summary>
        /// Returns null at end of stream, unlike the numeric readers.
        /// </summary>
        public static string ReadString(StreamReader file)
        {
            string tempRead = file.ReadLine();
            return tempRead;
        }

        public static void WriteString(StreamWriter file, string s)
        {
            file.WriteLine(s);
        }

        static void StorageCompletedCallback(IAsyncResult result)
        {
            storageResult = (StorageResult)result.AsyncState;

            // Holds the callback's thread until the Guide closes, then ends the selector.
            do
            {
                // Spin while Guide is visible.
            }
            while (Guide.IsVisible);

            try
            {
                // If EndShowSelector throws, Device is left null, which the check below handles as
                // a decline.
                Device = StorageDevice.EndShowSelector(result);
			}
			catch
			{
				storagePending = false;
				Device = null;
			}

            // Pending is cleared in both branches. A null device sets storageDeclined, which stops
            // StorageDeviceOK from prompting again.
            if (Device == null)
            {
                // The user didn't select a device, so treat
                // storage as disabled.
                storagePending = false;
                storageDeclined = true;
                return;
            }
            else
            {
                storagePending = false;
                storageDeclined = false;
            }
        }
    }
}
