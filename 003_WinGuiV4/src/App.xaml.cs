using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using WinGuiV4.Utilities;

namespace WinGuiV4
{
    /// <summary>
    /// The program. Its start (arguments, single instance, core, windows, tray, sign-in) is in App.Start.cs.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>The running program; null where no App runs (design time, tests).</summary>
        public static new App Current
        {
            get { return Application.Current as App; }
        }

        /// <summary>The machine-wide objects: core workspace, sign-in, settings, log.</summary>
        public GlobalObjects Global { get; private set; }

        /// <summary>The worker of the tasks that need a single-threaded apartment (COM: shell, clipboard).</summary>
        public StaTaskScheduler StaTaskScheduler { get; private set; }

        public static bool IsDesignTime
        {
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }

        /// <summary>Writes a line to the GUI's own log file: for what happens where the core's log can't be used (start, shutdown).</summary>
        public static void logExc(string text)
        {
            try
            {
                File.AppendAllText(CommonUtils.CreatePathIfNeeded(ContextEnvironment.MyLogs), "[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "]: " + text + "\r\n");
            }
            catch
            {
                // nowhere left to log to
            }
        }
    }
}
