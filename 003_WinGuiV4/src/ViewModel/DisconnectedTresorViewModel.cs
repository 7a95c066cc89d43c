/*
 * View model for a tresor in the disconnected state. It fixes the icon to Disconnected, starts
 * with sync off, and exposes a ConnectTresorCommand whose action asks the host's own
 * ConnectTresorCommand to connect this tresor. IsSyncOn feeds the SyncToggleStatusText shown to
 * the user.
 */
using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using System.Windows.Input;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
	class DisconnectedTresorViewModel : CommonTresorViewModel
    {
        public DisconnectedTresorViewModel(string name, MainWindowViewModel host, IRuntimeId id)
			: base(name, host, id) 
        {
            IconType = TresorIconTypes.Disconnected;
			IsSyncOn = false;

            // The command parameter turns sync on only when it is a boolean true; any other
            // parameter counts as false, so connecting then happens only if IsSyncOn is already
            // set. Otherwise the attempt is logged as an error and nothing is connected.
            Action<object> ConnectTresorAndUpdateSync = (object valObj) =>
                {
                    bool val = false;
                    if (valObj is bool)
                        val = (bool)valObj;

                    if (IsSyncOn || val)
                    {
                        Host.ConnectTresorCommand.Execute(this);
                    }
                    else
                    {
                        App.Current.Global.Log(true, "The user turned off sync on a disconnected tresor. What?", WinguiErrorCodes.TresorError, LogSeverity.Error, null);
                    }
                };

            ConnectTresorCommand = new DelegateCommand(ConnectTresorAndUpdateSync);
        }

        private ICommand connectTresorCommand;
        public ICommand ConnectTresorCommand
        {
            get { return connectTresorCommand; }
            set { if (connectTresorCommand == value)
                {
                    return;
                }
                connectTresorCommand = value;
                NotifyPropertyChanged("ConnectTresorCommand");
            }
        }

        private bool isSyncOn = false;
        public bool IsSyncOn
        {
            get { return isSyncOn; }
            set { if (isSyncOn == value)
                {
                    return;
                }
                isSyncOn = value;
                // SyncToggleStatusText is derived from IsSyncOn, so its change is raised as well,
                // ahead of IsSyncOn itself.
                NotifyPropertyChanged("SyncToggleStatusText");
                NotifyPropertyChanged("IsSyncOn");
            }
        }

        public string SyncToggleStatusText
        {
            get 
            {
                // The suffix appears only for a tresor with a known non-zero size and sync off; a
                // null or zero size gives an empty string either way.
                if ( SizeInBytes != null && SizeInBytes != 0 )
                {
                    if (!IsSyncOn)
                    {
                        return ", Not synced";
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
        }
	}
}
