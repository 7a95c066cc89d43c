/*
 * RMS initializer transaction contract that records an RmsInitState and uses ARmsInitializerData.
 * InitRms runs in a chosen RmsInitMode, LogoutRmsUser logs the RMS user out, and QueryRmsInitState
 * reports the mode through its out parameter. Each of these calls takes a progress provider and
 * returns an IGarrimexError.
 */
namespace DotNetApiInterface
{
    public interface IRmsInitializerTransactions : IStateRecordedTransactionBridge<IConstRmsInitializer, IRmsInitializer, DotNetApiInterface.Enums.RmsInitState, ARmsInitializerData>, ITransactionBridge<IConstRmsInitializer, IRmsInitializer>, ICoreObject, System.IDisposable
    {

        DotNetApiInterface.IGarrimexError InitRms(DotNetApiInterface.IProgressProvider icp, DotNetApiInterface.Enums.RmsInitMode initMode);

        DotNetApiInterface.IGarrimexError LogoutRmsUser(DotNetApiInterface.IProgressProvider icp);

        DotNetApiInterface.IGarrimexError QueryRmsInitState(DotNetApiInterface.IProgressProvider icp, out DotNetApiInterface.Enums.RmsInitMode initMode);

        /// <summary>
        /// The SortedSet orders the versions by enum value, so None comes first, then Office2013,
        /// then Office2010.
        /// </summary>
        System.Collections.Generic.SortedSet<DotNetApiInterface.Enums.OfficeVersion> GetOfficeVersions();
    }
}
