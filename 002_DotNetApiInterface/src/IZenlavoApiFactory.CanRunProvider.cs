namespace DotNetApiInterface
{
    public partial interface IZenlavoApiFactory
    {
        IStoppableCanRunProvider CreateStoppableCanRunProvider();
    }
}
