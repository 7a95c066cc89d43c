namespace DotNetApiInterface
{
    public interface IUnknownTresorIssuerError : IGarrimexError
    {
        byte[] IssuerId { get; }
    }
}
