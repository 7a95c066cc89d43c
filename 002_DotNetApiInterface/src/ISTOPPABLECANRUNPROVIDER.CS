namespace DotNetApiInterface
{
    public interface IStoppableCanRunProvider : ICanRunProvider
    {
        void Stop();

        void Enable();
    }
}
