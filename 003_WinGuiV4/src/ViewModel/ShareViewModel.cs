using System;
using DotNetApiInterface;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The share dialog of a tresor, a folder or a file: members, invitations, live links and sending a link by e-mail.
    /// One child view-model per state of the dialog (CurrentShareState).
    /// </summary>
    public class ShareViewModel : ViewModelBase
    {
        /// <summary>Closes the dialog (ShareWindow.CloseTheDialog, set by the window once loaded, or by an opener that runs PrepareLink while it is shown).</summary>
        public Action CloseDialog { get; set; } = () => { };

        private ShareState currentShareState;
        public ShareState CurrentShareState
        {
            get { return this.currentShareState; }
            set { if (this.currentShareState != value) { this.currentShareState = value; NotifyPropertyChanged("CurrentShareState"); } }
        }

        private string tresorName;
        public string TresorName
        {
            get { return this.tresorName; }
            set { if (!string.Equals(this.tresorName, value, StringComparison.Ordinal)) { this.tresorName = value; NotifyPropertyChanged("TresorName"); } }
        }

        private ShareMainViewModel shareMainVM;
        public ShareMainViewModel ShareMainVM
        {
            get { return this.shareMainVM; }
            set { if (!ReferenceEquals(this.shareMainVM, value)) { this.shareMainVM = value; NotifyPropertyChanged("ShareMainVM"); } }
        }

        private InviteMembersViewModel inviteMembersVM;
        public InviteMembersViewModel InviteMembersVM
        {
            get { return this.inviteMembersVM; }
            set { if (!ReferenceEquals(this.inviteMembersVM, value)) { this.inviteMembersVM = value; NotifyPropertyChanged("InviteMembersVM"); } }
        }

        private CreateLiveLinksViewModel createLiveLinksVM;
        public CreateLiveLinksViewModel CreateLiveLinksVM
        {
            get { return this.createLiveLinksVM; }
            set { if (!ReferenceEquals(this.createLiveLinksVM, value)) { this.createLiveLinksVM = value; NotifyPropertyChanged("CreateLiveLinksVM"); } }
        }

        private CreateLiveLinksViewModel editLiveLinksVM;
        public CreateLiveLinksViewModel EditLiveLinksVM
        {
            get { return this.editLiveLinksVM; }
            set { if (!ReferenceEquals(this.editLiveLinksVM, value)) { this.editLiveLinksVM = value; NotifyPropertyChanged("EditLiveLinksVM"); } }
        }

        private SendLinkInEmailViewModel sendLinkInEmailVM;
        public SendLinkInEmailViewModel SendLinkInEmailVM
        {
            get { return this.sendLinkInEmailVM; }
            set { if (!ReferenceEquals(this.sendLinkInEmailVM, value)) { this.sendLinkInEmailVM = value; NotifyPropertyChanged("SendLinkInEmailVM"); } }
        }

        private CustomErrorViewModel customErrorStateVM;
        public CustomErrorViewModel CustomErrorStateVM
        {
            get { return this.customErrorStateVM; }
            set { if (!ReferenceEquals(this.customErrorStateVM, value)) { this.customErrorStateVM = value; NotifyPropertyChanged("CustomErrorStateVM"); } }
        }


        /// <summary>Share dialog of a tresor the user can see; editingLinkId/editingLinkData name the tresor's live link when it is edited.</summary>
        internal ShareViewModel(TresorModel tresor, string tresorName, string userEmail, bool isAdmin, bool isRms, bool invitationDisabledByPolicy, bool linkCreationDisabledByPolicy
            , bool isLinkDirectory, bool isLinkTresor, string tresorNameIfTresorLink, IRuntimeId editingLinkId, ALiveLinkData editingLinkData)
            : this(userEmail, isLinkTresor, isLinkTresor ? tresorNameIfTresorLink : tresorName, isLinkDirectory)
        {
            TresorName = tresorName;
            ShareMainVM.CanInviteAtAll = isAdmin;
            ShareMainVM.InvitationDisabledByPolicy = invitationDisabledByPolicy;
            ShareMainVM.LinkCreationDisabledByPolicy = linkCreationDisabledByPolicy;
            if (editingLinkData != null)
            {
                EditLiveLinksVM.LoadFromLink(editingLinkId, editingLinkData);
            }
        }

        /// <summary>Share dialog of a file or folder link, or of an already existing link.</summary>
        public ShareViewModel(string userEmail, bool isLinkTresor, string subjectNameIfValid, bool isLinkDirectory)
        {
            TresorName = subjectNameIfValid;
            ShareMainVM = new ShareMainViewModel { HostVM = this };
            InviteMembersVM = new InviteMembersViewModel { HostVM = this };
            CreateLiveLinksVM = new CreateLiveLinksViewModel { HostVM = this, TresorName = subjectNameIfValid, IsTresor = isLinkTresor, IsDirectory = isLinkDirectory || isLinkTresor };
            EditLiveLinksVM = new CreateLiveLinksViewModel { HostVM = this, TresorName = subjectNameIfValid, IsTresor = isLinkTresor, IsDirectory = isLinkDirectory || isLinkTresor, IsEditMode = true };
            SendLinkInEmailVM = new SendLinkInEmailViewModel { Host = this, IsTresorLink = isLinkTresor, IsDirectoryLink = isLinkDirectory };
        }

        /// <summary>Lets go of the children when the dialog's model is disposed.</summary>
        public void Clear()
        {
            ShareMainVM?.Members.Clear();
            InviteMembersVM?.NewUsers.Clear();
            InviteMembersVM?.FriendsesEmail?.Clear();
        }
    }
}
