namespace DotNetApiInterface.Enums
{
    public enum LinkState : uint
    {
        Creating,
        Normal
    }
}
