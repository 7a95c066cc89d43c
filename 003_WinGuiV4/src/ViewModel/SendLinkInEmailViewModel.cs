using System;
using System.Collections.ObjectModel;
using SmartFormat;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The last page of the share dialog: the link to copy, and the ways of sending it by e-mail
    /// (the mail program, Gmail, Outlook on the web, Yahoo Mail, or copying it).
    /// </summary>
    public class SendLinkInEmailViewModel : ViewModelBase
    {
        /// <summary>The share dialog that shows this page.</summary>
        public ShareViewModel Host { get; set; }

        /// <summary>Selects the link text (set by SendLinkInEmailWindow).</summary>
        public Action SetFocus { get; set; }

        private string linkUrl;
        public string LinkUrl
        {
            get { return this.linkUrl; }
            set { if (!string.Equals(this.linkUrl, value, StringComparison.Ordinal)) { this.linkUrl = value; NotifyPropertyChanged("LinkUrl"); } }
        }

        private string relPath;
        public string RelPath
        {
            get { return this.relPath; }
            set { if (!string.Equals(this.relPath, value, StringComparison.Ordinal)) { this.relPath = value; NotifyPropertyChanged("RelPath"); } }
        }

        private bool isTresorLink;
        public bool IsTresorLink
        {
            get { return this.isTresorLink; }
            set { if (this.isTresorLink != value) { this.isTresorLink = value; NotifyPropertyChanged("IsTresorLink"); } }
        }

        private bool isDirectoryLink;
        public bool IsDirectoryLink
        {
            get { return this.isDirectoryLink; }
            set { if (this.isDirectoryLink != value) { this.isDirectoryLink = value; NotifyPropertyChanged("IsDirectoryLink"); } }
        }

        private bool isPasswordProtected;
        public bool IsPasswordProtected
        {
            get { return this.isPasswordProtected; }
            set { if (this.isPasswordProtected != value) { this.isPasswordProtected = value; NotifyPropertyChanged("IsPasswordProtected"); } }
        }

        private bool isFromActivation;
        public bool IsFromActivation
        {
            get { return this.isFromActivation; }
            set { if (this.isFromActivation != value) { this.isFromActivation = value; NotifyPropertyChanged("IsFromActivation"); } }
        }

        private bool isFromModified;
        public bool IsFromModified
        {
            get { return this.isFromModified; }
            set { if (this.isFromModified != value) { this.isFromModified = value; NotifyPropertyChanged("IsFromModified"); } }
        }

        private bool isInvitationLinkMode;
        public bool IsInvitationLinkMode
        {
            get { return this.isInvitationLinkMode; }
            set { if (this.isInvitationLinkMode != value) { this.isInvitationLinkMode = value; NotifyPropertyChanged("IsInvitationLinkMode"); } }
        }

        private bool isOnEmailProvidersScreen;
        public bool IsOnEmailProvidersScreen
        {
            get { return this.isOnEmailProvidersScreen; }
            set { if (this.isOnEmailProvidersScreen != value) { this.isOnEmailProvidersScreen = value; NotifyPropertyChanged("IsOnEmailProvidersScreen"); } }
        }

        private string optionalRecipients;
        public string OptionalRecipients
        {
            get { return this.optionalRecipients; }
            set { if (!string.Equals(this.optionalRecipients, value, StringComparison.Ordinal)) { this.optionalRecipients = value; NotifyPropertyChanged("OptionalRecipients"); } }
        }

        private string optionalShareMessage;
        public string OptionalShareMessage
        {
            get { return this.optionalShareMessage; }
            set { if (!string.Equals(this.optionalShareMessage, value, StringComparison.Ordinal)) { this.optionalShareMessage = value; NotifyPropertyChanged("OptionalShareMessage"); } }
        }

        private ObservableCollection<LinkSendMethodViewModel> sendMethods;
        public ObservableCollection<LinkSendMethodViewModel> SendMethods
        {
            get { return this.sendMethods; }
            set { if (!ReferenceEquals(this.sendMethods, value)) { this.sendMethods = value; NotifyPropertyChanged("SendMethods"); } }
        }


        public SendLinkInEmailViewModel()
        {
            SendMethods = new ObservableCollection<LinkSendMethodViewModel>
            {
                new LinkSendMethodViewModel(MailProviders.OutlookApp, Resources.LL_Mail_Outlook, () => CommonUtils.MailtoEmailAddress(OptionalRecipients, Subject, Body, IsInvitationLinkMode)),
                new LinkSendMethodViewModel(MailProviders.Gmail, Resources.LL_Mail_Gmail, () => CommonUtils.NavigateToWebsite(
                    "https://mail.google.com/mail/?view=cm&fs=1&" + Recipients + "&su=" + esc(Subject) + "&body=" + esc(Body))),
                new LinkSendMethodViewModel(MailProviders.OutlookWeb, Resources.LL_Mail_OutlookWebApp, () => CommonUtils.NavigateToWebsite(
                    "https://outlook.live.com/owa/?path=/mail/action/compose&" + Recipients + "&subject=" + esc(Subject) + "&body=" + esc(Body))),
                new LinkSendMethodViewModel(MailProviders.YahooMail, Resources.LL_Mail_Yahoo, () => CommonUtils.NavigateToWebsite(
                    "https://compose.mail.yahoo.com/?" + Recipients + "&subject=" + esc(Subject) + "&body=" + esc(Body))),
                new LinkSendMethodViewModel(MailProviders.None, Resources.LL_Mail_Manual, () => { CommonUtils.ClipboardSetText(LinkUrl); SetFocus?.Invoke(); }),
            };
        }

        /// <summary>The subject of the mail: of a tresor's invitation link, else of a tresor, a folder or a file link, with its name.</summary>
        public string Subject
        {
            get { return IsInvitationLinkMode ? Resources.InvitationLink_SendEmailSubject : Smart.Format(IsTresorLink ? Resources.LL_MailSubject_Tresor : IsDirectoryLink ? Resources.LL_MailSubject_Folder : Resources.LL_MailSubject_File, System.IO.Path.GetFileName(RelPath ?? "")); }
        }

        /// <summary>The recipients of a web mail: an invitation link goes to them in Bcc, a link in To.</summary>
        internal string Recipients
        {
            get { return (IsInvitationLinkMode ? "bcc=" : "to=") + esc(OptionalRecipients); }
        }

        /// <summary>The body of the mail: the optional message, then the invitation's text or the text of the link's kind, with its name and URL.</summary>
        public string Body
        {
            get
            {
                var text = Smart.Format(IsInvitationLinkMode ? GuiModel.ShareModel.InviteEmailBody : IsTresorLink ? Resources.LL_MailBody_Tresor : IsDirectoryLink ? Resources.LL_MailBody_Folder : Resources.LL_MailBody_File, System.IO.Path.GetFileName(RelPath ?? ""), LinkUrl);
                if (!text.Contains(LinkUrl ?? ""))
                    text += Environment.NewLine + LinkUrl;
                return string.IsNullOrEmpty(OptionalShareMessage) ? text : OptionalShareMessage + Environment.NewLine + Environment.NewLine + text;
            }
        }

        private static string esc(string s)
        {
            return Uri.EscapeDataString(s ?? "");
        }
    }
}
