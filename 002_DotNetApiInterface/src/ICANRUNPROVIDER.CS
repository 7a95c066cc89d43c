namespace DotNetApiInterface
{
    public interface ICanRunProvider
    {
        bool CanRun();
    }
}
