/*
 * Message handler transaction contract whose recorded state is MessageHandlerState. Beyond the
 * inherited bridge members, it adds HandleUnreadMessages, which takes a progress provider and
 * returns an IGarrimexError.
 */
namespace DotNetApiInterface
{
    public interface IMessageHandlerTransactions : IStateRecordedTransactionBridge<IConstMessageHandler, IMessageHandler, DotNetApiInterface.Enums.MessageHandlerState, AMessageHandlerData>, ITransactionBridge<IConstMessageHandler, IMessageHandler>, ICoreObject, System.IDisposable
    {

        DotNetApiInterface.IGarrimexError HandleUnreadMessages(DotNetApiInterface.IProgressProvider icp);
    }
}
