/*
 * Turns a drag of an in-app object into a drop on a real folder by watching for copies of a marker
 * file. CreateDragItemFile records the object and writes an empty marker in the temp directory.
 * The temp-directory watcher then starts, once, a recursive watcher on every readable logical
 * drive. When a copy of the marker appears outside the temp path, the drive watcher deletes it and
 * passes the object and the copy's folder to the callback. ClearFileSystemWatchers and Dispose
 * remove leftover markers.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;

namespace WinGuiV4.Utilities
{
    internal class DragDropper : IDisposable
    {
        /// <summary>
        /// Marker names start with this prefix and end in .ttmp. The watcher filters and
        /// tryClearTemp both match on it, so a marker for report.docx is recognised on any drive.
        /// </summary>
        internal const string DragSourcePrefix = "__temp__zenlavo__dragndrop__";

        /// <summary>
        /// CreateDragItemFile sets this, and it is reset to null once the drop action has run. A
        /// later marker copy then finds it null and triggers no action.
        /// </summary>
        internal object objDragItem; //Ez az, amelyiket draggelik ebben a példányban.
        FileSystemWatcher tempDirectoryWatcher;
        /// <summary>
        /// Stays null until the first marker appears in the temp directory. The keys run from
        /// file_watcher0 with no gaps, because i only advances when a watcher is added, and
        /// ClearFileSystemWatchers relies on that when it looks them up by index.
        /// </summary>
        public Hashtable watchers;
        Action<object, string> droppedAction;
        bool disposed;

        /// <summary>
        /// Leftover markers are deleted before watching starts. Only the top level of the temp
        /// directory is watched, and only for file name events.
        /// </summary>
        public DragDropper(Action<object, string> droppedTo)
        {
            tryClearTemp();
            droppedAction = droppedTo;
            tempDirectoryWatcher = new FileSystemWatcher();
            tempDirectoryWatcher.Path = System.IO.Path.GetTempPath();
            tempDirectoryWatcher.Filter = string.Format("{0}*.ttmp", DragSourcePrefix);
            tempDirectoryWatcher.NotifyFilter = NotifyFilters.FileName;
            tempDirectoryWatcher.IncludeSubdirectories = false;
            tempDirectoryWatcher.EnableRaisingEvents = true;
            tempDirectoryWatcher.Created += new FileSystemEventHandler(tempDirectoryWatcher_Created);
        }

        /// <summary>
        /// Builds the drive watchers only when watchers is null, so later markers do nothing here
        /// until ClearFileSystemWatchers resets it.
        /// </summary>
        void tempDirectoryWatcher_Created(object sender, FileSystemEventArgs e)
        {
            Console.WriteLine("Created in tempdir!");
            if (watchers == null)
            {
                int i = 0;
                var watch = new Hashtable();
                var drives = Directory.GetLogicalDrives();
                foreach (string driveLetter in drives)
                {
                    if (Directory.Exists(driveLetter))
                    {
                        var watcher = new FileSystemWatcher
                            {
                                Filter = string.Format("{0}*.ttmp", DragSourcePrefix), 
                                NotifyFilter = NotifyFilters.FileName
                            };
                        watcher.Created += new FileSystemEventHandler(watcher_Created);
                        watcher.IncludeSubdirectories = true;
                        watcher.Path = driveLetter;
                        watcher.EnableRaisingEvents = true;
                        watch.Add("file_watcher" + i.ToString(), watcher);
                        i++;
                        Console.WriteLine("New watcher " + i + " created");
                    }
                }
                Console.WriteLine("Watchers copied into live position.");
                // The table becomes visible through watchers only after every drive has been added
                // to it.
                watchers = watch;
                watch = null;
            }
            
        }

        /// <summary>
        /// Runs for a marker created anywhere on a watched drive. If the marker lands in D:\Work,
        /// that copy is deleted and droppedAction receives objDragItem and D:\Work.
        /// </summary>
        void watcher_Created(object sender, FileSystemEventArgs e)
        {
            
            {
                // The marker written by CreateDragItemFile also matches the drive filters, so the
                // temp-path check keeps it from being treated as a drop.
                if (CommonUtils.IsHostDir(Path.GetTempPath(), e.FullPath, false))
                {
                    Console.WriteLine("this specific file is the temp file, returning.");
                    return;
                }

                var droppedFilePath = e.FullPath;
                Console.WriteLine("Specific target file created. " + droppedFilePath);
                if (File.Exists(droppedFilePath))
                {
                    Action payload = () =>
                        {
                            File.Delete(droppedFilePath);
                        };
                    CommonUtils.Backoff(payload, 5, 50);
                    Console.WriteLine("Specific target file removed.");
                }
                if (droppedFilePath.Trim() != string.Empty && objDragItem != null)
                {
                    // The target folder is the text before the last backslash, so D:\Work\x.ttmp
                    // gives D:\Work.
                    var droppedDir = droppedFilePath.Substring(0, droppedFilePath.LastIndexOf('\\'));
                    droppedAction.Invoke(objDragItem, droppedDir);
                    objDragItem = null; //Beejeztuk az eltavolitasat.
                    Console.WriteLine("Executed dropped action and killed objdragitem!");
                }
            }
        }

        /// <summary>
        /// Disables and releases the drive watchers so the next drag builds them again, then
        /// deletes leftover markers.
        /// </summary>
        public void ClearFileSystemWatchers()
        {
            if (watchers != null && watchers.Count > 0)
            {
                for (int i = 0; i < watchers.Count; i++)
                {
                    var watcher = watchers["file_watcher" + i] as FileSystemWatcher;
                    if (watcher != null)
                    {
                        watcher.EnableRaisingEvents = false;
                    }
                    watcher.SafeDispose();
                }
            }
            else if(watchers != null)
            {
                watchers.Clear();
            }
            watchers = null;
            tryClearTemp();
        }

        /// <summary>
        /// Records the object first and then creates the marker, so objDragItem is already set when
        /// a copy of the marker can appear. The marker name embeds originalFile, and the returned
        /// path is that marker.
        /// </summary>
        public string CreateDragItemFile(object draggingObject, string originalFile)
        {
            Console.WriteLine("Created objdragitem.");
            //Az a file, ami onnan indul, hogy ez megragadja csak.
            objDragItem = draggingObject;

            //Ez itt a marker, ami a drag soran indul.
            var tempFilePath = string.Format("{0}{1}{2}.ttmp", Path.GetTempPath(), DragSourcePrefix, originalFile);
            using (File.Create(tempFilePath))
            {
                //Creating an empty marker.
            }

            return tempFilePath;
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            tryClearTemp();
        }

        /// <summary>
        /// Deletes only top-level temp files whose name contains the prefix and whose extension
        /// contains ttmp. It runs at construction, in ClearFileSystemWatchers and in Dispose.
        /// </summary>
        void tryClearTemp()
        {
            var tempDir = Path.GetTempPath();

            if (!Directory.Exists(tempDir))
                return;

            var di = new DirectoryInfo(tempDir);

            foreach (var fileInfo in di.GetFiles())
            {
                if (fileInfo.Name.Contains(DragSourcePrefix) && fileInfo.Extension.Contains("ttmp"))
                {
                    fileInfo.Delete();
                }
            }
        }

    }
}
