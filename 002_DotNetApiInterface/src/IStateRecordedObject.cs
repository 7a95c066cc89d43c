/*
 * Gives shared read access to an object's state record.
 */
namespace DotNetApiInterface
{
    public interface IStateRecordedObject<StateT, DataT>
    {
        IConstSharedOwner<IStateRecord<StateT, DataT>> GetStateRecord();
    }
}
