namespace DotNetApiInterface
{
    public abstract class IUnknownTresorIssuerError : IGarrimexError
    {
        public abstract byte[] IssuerId { get; }
    }
}
