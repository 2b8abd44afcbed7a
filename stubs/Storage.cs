// Stand-in for Microsoft.Xna.Framework.Storage, which MonoGame does not have.
// A small working replacement: a StorageContainer is a real folder under the root
// named by the HOSTILEHUSTLE_SAVE_DIR environment variable (default: a folder under
// the user's local application data), so data written in one run is read in the next.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    class StorageAsyncResult : IAsyncResult
    {
        public object AsyncState { get; set; }
        public WaitHandle AsyncWaitHandle { get; } = new ManualResetEvent(true);
        public bool CompletedSynchronously => true;
        public bool IsCompleted => true;
        public string DisplayName;
    }

    public sealed class StorageDevice
    {
        public static string RootFolder
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("HOSTILEHUSTLE_SAVE_DIR");
                return string.IsNullOrEmpty(root) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "HostileHustle") : root;
            }
        }

        public bool IsConnected { get { return true; } }

        // Completes at once, as XNA does on Windows, and calls back with the caller's state.
        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            StorageAsyncResult result = new StorageAsyncResult { AsyncState = state };
            if (callback != null) callback(result);
            return result;
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return new StorageDevice();
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            StorageAsyncResult result = new StorageAsyncResult { AsyncState = state, DisplayName = displayName };
            if (callback != null) callback(result);
            return result;
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return new StorageContainer(Path.Combine(RootFolder, ((StorageAsyncResult)result).DisplayName));
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        readonly string folder;

        public StorageContainer(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        public bool FileExists(string file) { return File.Exists(Path.Combine(folder, file)); }
        public Stream OpenFile(string file, FileMode mode) { return File.Open(Path.Combine(folder, file), mode); }
        public Stream CreateFile(string file) { return File.Create(Path.Combine(folder, file)); }
        public void DeleteFile(string file) { File.Delete(Path.Combine(folder, file)); }
        public void Dispose() { }
    }
}
