namespace DotNetApiInterface
{
    // Tresori
    public class RMSEmailEncryptedEventArgs : RMSActionEventArgs
    {
        public AGarrimexError Error { get; protected set;  }
        public bool Success { get; protected set; }
    }
}
