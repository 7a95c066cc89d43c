namespace WinGuiV4.GuiModel
{
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using SmartFormat;
    using System;
    using System.Threading.Tasks;
    using ZenlavoModel;
    using ViewModel;

    public enum MoveCopyOperation
    {
        Move,
        Copy
    }

    public interface IMoveCopyModel : IDisposable // YES the CU class destroys
    {
        // this commits the transaction
        Task StartOperation(IRuntimeId targetTresorId, string targetFolder);
    }

    public interface IMoveCopyStore : IDisposable // YES the ZenlavoModel class has the destruction right
    {
        /// <summary>
        /// Stages one move or copy from sourceDir; the target is chosen only when StartOperation is
        /// called on the staged model. HasCandidate, GetCandidate and DisposeCandidate all act on
        /// that one staged model.
        /// </summary>
        void PrepareCandidate(IRuntimeId tresId, string sourceDir, string[] sourcesFiles, MoveCopyOperation action);
        bool HasCandidate();
        IMoveCopyModel GetCandidate();
        void DisposeCandidate();
    }
}
