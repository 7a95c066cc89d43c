using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The screens of the main page beside the tresor list, chosen by the window's flags: the tresor's content (AllTresorsSelected),
    /// the recents (RecentsSelected), the contacts (ContactsSelected), the pending items (PendingSelected) and the settings (SettingsSelected).
    /// One flag is on at a time; the chosen screen goes into the content switcher, so the screen it replaces is destroyed as with a tresor's content.
    /// </summary>
    public partial class MainModel
    {
        /// <summary>The recents of the session, made once the tresors are up; the switcher's destroy only deactivates it (TrueDestroy).</summary>
        internal RecentsModel RecentsModel { get; private set; }

        /// <summary>The pending items of the session (invitations to the user, the user's sent invitations); it lives until the next sign-in.</summary>
        internal PendingModel PendingModel { get; private set; }

        /// <summary>The contacts page, read from the core's user handler each time it is shown.</summary>
        public UsersViewModel ContactsVM { get; private set; }

        /// <summary>The settings page of the signed-in user.</summary>
        public IntegratedSettingsViewModel SettingsVM { get; private set; }

        private bool contentFlagsFollowed;

        /// <summary>At each sign-in, after the tresor part started (startTresors): the recents, contacts and settings of the session.</summary>
        private void startContent()
        {
            if (!contentFlagsFollowed)
            {
                MainWindowVM.PropertyChanged += mainWindowVM_PropertyChanged;
                contentFlagsFollowed = true;
            }
            // Prepare selected the tresors; a screen of the last session is chosen no more
            onlySelected("AllTresorsSelected");

            if (RecentsModel != null)
            {
                RecentsModel.BeforeStopEverything();
                RecentsModel.TrueDestroy = true;
                RecentsModel.DestroyAsync();
            }
            RecentsModel = new RecentsModel(CurrentUser, ContentSwitcher, EncryptedLinkManager, openRelPathFromRecents, FileOpener,
                () => MainWindowVM.AllTresorsSelected = true, validTresors, () => tresorsLoading == null || !tresorsLoading.IsCompleted);
            RecentsModel.RecentsVM = new RecentsViewModel { Dispatcher = MainWindowVM.Dispatcher };
            RecentsModel.LoadAllItems();

            if (PendingModel != null)
            {
                PendingModel.BeforeStopEverything();
                PendingModel.DestroyAsync();
            }
            PendingModel = new PendingModel(CurrentUser,
                tresorId => MainWindowVM.TresorsVM.MoreInvitationInfoCommand.Execute(MainWindowVM.TresorsVM.GetTresorById(tresorId)),
                ContentSwitcher, () => MainWindowVM.AllTresorsSelected = true, TresorsModel);
            PendingModel.PendingVM.Dispatcher = MainWindowVM.Dispatcher;
            CurrentUser.PendingCountChanged += pendingCountChanged;
            CurrentUser.UpdatePendingCount();

            ContactsVM = new UsersViewModel();
            SettingsVM = new IntegratedSettingsViewModel(this);
        }

        /// <summary>The pending toggle shows the number of pending items.</summary>
        private void pendingCountChanged(Tuple<int, int, int> counts)
        {
            if (counts != null)
                RunOnGui(() => MainWindowVM.PendingCount = counts.Item1 + counts.Item2 + counts.Item3);
        }

        /// <summary>A recent file's location or versions: its tresor's cloud browser at the file.</summary>
        private Task openRelPathFromRecents(IRuntimeId tresorId, string relPath, bool openVersions, bool openShare, FileType type)
        {
            MainWindowVM.AllTresorsSelected = true;
            return TresorsModel.ShowFileActivityForTresorAndFile(tresorId, relPath, openVersions, openShare, type);
        }

        /// <summary>The tresors of the list that the user's tresor models hold (the recents filter offers them).</summary>
        private List<TresorViewModel> validTresors()
        {
            return MainWindowVM.TresorsVM.TresorList.OfType<TresorViewModel>().Where(t => CurrentUser.TresorHolder.TresorDict.ContainsKey(t.Id)).ToList();
        }

        private void mainWindowVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!LoggedIn)
                return;
            switch (e.PropertyName)
            {
                case "AdditionalContent":
                    // a tresor's content came (a tresor was chosen in the list): the tresors are selected again
                    if (ContentSwitcher.CurrentTresorId != null)
                        MainWindowVM.AllTresorsSelected = true;
                    break;
                case "AllTresorsSelected":
                    if (!MainWindowVM.AllTresorsSelected)
                        break;
                    onlySelected("AllTresorsSelected");
                    if (ContentSwitcher.CurrentTresorId == null)
                    {
                        // back from another screen: nothing until a tresor is chosen
                        ContentSwitcher.UnloadContent(false, 0);
                        MainWindowVM.TresorsVM.SelectedTresor = null;
                    }
                    break;
                case "RecentsSelected":
                    if (!MainWindowVM.RecentsSelected || RecentsModel == null)
                        break;
                    onlySelected("RecentsSelected");
                    ContentSwitcher.SwitchContent(RecentsModel, new RecentsWindow { DataContext = RecentsModel.RecentsVM }, null);
                    RecentsModel.IsActive = true;
                    RecentsModel.Update();
                    break;
                case "ContactsSelected":
                    if (!MainWindowVM.ContactsSelected || ContactsVM == null)
                        break;
                    onlySelected("ContactsSelected");
                    ContentSwitcher.SwitchContent(null, new UsersWindow { DataContext = ContactsVM }, null);
                    loadContacts();
                    break;
                case "PendingSelected":
                    if (!MainWindowVM.PendingSelected || PendingModel == null)
                        break;
                    onlySelected("PendingSelected");
                    // the pending model is no content model: it stays when another screen replaces its page
                    ContentSwitcher.SwitchContent(null, new PendingWindow { DataContext = PendingModel.PendingVM }, null);
                    CurrentUser.UpdatePendingCount();
                    break;
                case "SettingsSelected":
                    if (!MainWindowVM.SettingsSelected || SettingsVM == null)
                        break;
                    onlySelected("SettingsSelected");
                    ContentSwitcher.SwitchContent(null, new IntegratedSettingsWindow { DataContext = SettingsVM }, null);
                    break;
            }
        }

        /// <summary>The flag just set stays on, the other screens' flags go off.</summary>
        private void onlySelected(string flag)
        {
            if (flag != "AllTresorsSelected")
                MainWindowVM.AllTresorsSelected = false;
            if (flag != "RecentsSelected")
                MainWindowVM.RecentsSelected = false;
            if (flag != "ContactsSelected")
                MainWindowVM.ContactsSelected = false;
            if (flag != "PendingSelected")
                MainWindowVM.PendingSelected = false;
            if (flag != "SettingsSelected")
                MainWindowVM.SettingsSelected = false;
        }

        /// <summary>Refreshes the contacts in the core and lists them on the contacts page in its sort order, each with the tresors shared with them.</summary>
        private void loadContacts()
        {
            var contactsVM = ContactsVM;
            var user = CurrentUser;
            Task.Run(async () =>
            {
                try
                {
                    var err = user.ExecuteRefreshContacts();
                    if (err != null && err.IsError)
                        user.Global.Log(true, "Failed to refresh contacts: " + err.ErrorString, WinguiErrorCodes.UserListError, LogSeverity.RuntimeError);
                    var users = user.UserHandler.ReadLockAction(rl => rl.GetContacts()).Items.Values
                        .Select(c => new UserViewModel(
                            ((c.ReadLockAction(rl => rl.Data.UserFirstName) ?? "") + " " + (c.ReadLockAction(rl => rl.Data.UserLastName) ?? "")).Trim(),
                            c.ReadLockAction(rl => rl.Data.UserEmail)) { TresorCommand = new DelegateCommand(openTresorOfContact) })
                        .ToList();
                    foreach (var pair in user.TresorHolder.TresorDict.ToArray())
                    {
                        var members = await pair.Value.GetReadyUserList();
                        if (members == null)
                            continue;
                        var name = await pair.Value.DisplayNameD;
                        foreach (var u in users.Where(u => members.Any(m => string.Equals(m.Email, u.Email, StringComparison.OrdinalIgnoreCase))))
                            u.SharedTresors.Add(new SharedTresorViewModel(pair.Key, name));
                    }
                    RunOnGui(() =>
                    {
                        contactsVM.SetUsers(users);
                    });
                }
                catch (Exception e)
                {
                    user.Global.Log(true, "Failed to refresh contacts!", e, WinguiErrorCodes.UserListError, LogSeverity.RuntimeError);
                }
            });
        }

        /// <summary>A tresor shared with a contact: back to the tresors, that tresor's content.</summary>
        private async void openTresorOfContact(object arg)
        {
            var tresorId = arg as IRuntimeId;
            if (tresorId == null)
                return;
            MainWindowVM.AllTresorsSelected = true;
            await TresorsModel.ShowCloudBrowserForTresor(tresorId, false);
        }
    }
}
