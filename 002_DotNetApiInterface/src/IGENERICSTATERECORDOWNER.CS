namespace DotNetApiInterface
{
    public interface IGenericStateRecordOwner<StateRecordT>
    {
        StateRecordT ReadLock();
    }
}
