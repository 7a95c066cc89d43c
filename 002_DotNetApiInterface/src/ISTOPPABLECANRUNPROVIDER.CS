namespace DotNetApiInterface
{
    public interface IStoppableCanRunProvider : ICanRunProvider, System.IDisposable
    {
        void Stop();

        void Enable();
    }
}
