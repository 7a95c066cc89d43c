using System;

namespace WinGuiV4.GuiModel
{
    // The requests and answers of the Explorer extension's silent encrypted-link creation (IEncryptedLinkManager.PrepareShareFileSilent,
    // FinishShareFileSilent, CancelShellShareFile). They belong to the JSON shell protocol of ShellCommunicator/ShellExtensionTypes.cs,
    // whose namespace WinGuiV4.ShellCommunicator clashes with the ShellCommunicator class; written here from their uses in EncryptedLinkManager.

    /// <summary>Asks to upload a file and prepare its encrypted link.</summary>
    public class PrepareEncryptedLinkRequest
    {
        public string FileName { get; set; }
    }

    /// <summary>The prepared link of a file, or why it could not be prepared.</summary>
    public class UploadEncryptedLinkStatus
    {
        public string FileName { get; set; }
        public bool Success { get; set; }
        public string Url { get; set; }
        public string ErrorTitle { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>Asks to activate the prepared link of a file with its expiration, download limit and password.</summary>
    public class CreateEncryptedLinkRequest
    {
        public string FileName { get; set; }
        public int ExpirationDays { get; set; }
        public int DownloadLimit { get; set; }
        public string Password { get; set; }
    }

    /// <summary>The activated link of a file, or why it could not be activated.</summary>
    public class CreateEncryptedLinkResponse
    {
        public string FileName { get; set; }
        public bool Success { get; set; }
        public string Url { get; set; }
        public string ErrorTitle { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>Asks to stop the upload and drop the prepared link of a file.</summary>
    public class CancelRequest
    {
        public string FileName { get; set; }
    }
}
