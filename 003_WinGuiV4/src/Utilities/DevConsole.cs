using System;
using System.Collections.Generic;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// The developer console: while one is open (Instance is set; nothing in the program opens one) it keeps the log lines marked for it and the console commands run.
    /// </summary>
    public class DevConsole : IDisposable
    {
        public static DevConsole Instance { get; private set; }

        private readonly List<string> lines = new List<string>();

        public void WriteLine(string line)
        {
            lock (lines)
                lines.Add(DateTime.Now.ToString("HH:mm:ss") + " " + line);
        }

        /// <summary>Empties the console (a new sign-in starts a new console log).</summary>
        public void ClearDevConsole()
        {
            lock (lines)
                lines.Clear();
        }

        /// <summary>Records a tresor rename in the console.</summary>
        public void TryRenameTresor(string oldName, string newName, object tresorId)
        {
            WriteLine("rename tresor " + tresorId + ": \"" + oldName + "\" -> \"" + newName + "\"");
        }

        public void Dispose()
        {
            if (Instance == this)
                Instance = null;
        }
    }
}
