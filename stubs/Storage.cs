// Stand-in for Microsoft.Xna.Framework.Storage, the Xbox storage device and its containers,
// which MonoGame does not have. Only the members the game calls. The device selector completes
// at once; a container is a real folder under DUNGEON_DEEPER_STORAGE, or else under the user's
// local data folder (DungeonDeeper), and its files are really written, read and deleted.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    class CompletedResult : IAsyncResult
    {
        readonly ManualResetEvent handle = new ManualResetEvent(true);

        public CompletedResult(object state, object value) { AsyncState = state; Value = value; }

        public object Value { get; private set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return handle; } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }
    }

    public sealed class StorageDevice
    {
        readonly string root;

        StorageDevice(string root) { this.root = root; }

        public bool IsConnected { get { return Directory.Exists(root); } }

        static string RootFolder()
        {
            string folder = Environment.GetEnvironmentVariable("DUNGEON_DEEPER_STORAGE");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "DungeonDeeper");
            return folder;
        }

        static IAsyncResult Complete(AsyncCallback callback, object state, object value)
        {
            IAsyncResult result = new CompletedResult(state, value);
            if (callback != null)
                callback(result);
            return result;
        }

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return BeginShowSelector(PlayerIndex.One, callback, state);
        }

        /// <summary>
        /// The player argument is ignored here and no selector is shown: the folder is created, and
        /// the callback runs inside this call, before it returns an already completed result.
        /// </summary>
        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            string root = RootFolder();
            Directory.CreateDirectory(root);
            return Complete(callback, state, new StorageDevice(root));
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedResult)result).Value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            return Complete(callback, state, new StorageContainer(Path.Combine(root, displayName)));
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((CompletedResult)result).Value;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        /// <summary>The file's path inside the container: "..", "." and empty parts are dropped.</summary>
        string PathOf(string file)
        {
            string[] parts = file.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            string path = folder;
            foreach (string part in parts)
                if (part != ".." && part != ".")
                    path = Path.Combine(path, part);
            return path;
        }

        public bool FileExists(string file) { return File.Exists(PathOf(file)); }

        public Stream OpenFile(string file, FileMode mode) { return File.Open(PathOf(file), mode); }

        public Stream CreateFile(string file) { return File.Create(PathOf(file)); }

        public void DeleteFile(string file) { File.Delete(PathOf(file)); }

        /// <summary>
        /// Dispose does nothing in this stub, so the container can still be used afterwards, unlike
        /// XNA, where a disposed container throws on later use.
        /// </summary>
        public void Dispose() { }
    }
}
