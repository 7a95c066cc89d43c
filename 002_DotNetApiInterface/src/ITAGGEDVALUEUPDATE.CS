namespace DotNetApiInterface
{
    public interface ITaggedValueUpdate<T>
    {
        T UpdateValue(T orig);
    }
}
