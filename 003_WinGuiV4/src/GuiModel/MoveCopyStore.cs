using System;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The cut or copied items of the cloud browser, waiting to be pasted (UserSpecificObjects.MoveCopyStore)
    /// </summary>
    public class MoveCopyStore : IMoveCopyStore
    {
        private readonly UserSpecificObjects currentUser;
        private MoveCopyModel candidate;

        public MoveCopyStore(UserSpecificObjects currentUser)
        {
            this.currentUser = currentUser;
        }

        public void PrepareCandidate(IRuntimeId tresId, string sourceDir, string[] sourcesFiles, MoveCopyOperation action)
        {
            DisposeCandidate();
            candidate = new MoveCopyModel(currentUser, tresId, sourceDir, sourcesFiles, action);
        }

        public bool HasCandidate()
        {
            return candidate != null;
        }

        public IMoveCopyModel GetCandidate()
        {
            return candidate;
        }

        public void DisposeCandidate()
        {
            candidate.SafeDispose();
            candidate = null;
        }

        public void Dispose()
        {
            DisposeCandidate();
        }
    }

    /// <summary>
    /// One move or copy of files of a tresor into a folder of the same tresor: checked here, done by the target picker (MoveCopySelectModel)
    /// </summary>
    public class MoveCopyModel : IMoveCopyModel
    {
        private readonly UserSpecificObjects currentUser;
        private readonly IRuntimeId sourceTresorId;
        private readonly string sourceDir;
        private readonly string[] sourceFiles;
        private readonly MoveCopyOperation operation;

        public MoveCopyModel(UserSpecificObjects currentUser, IRuntimeId sourceTresorId, string sourceDir, string[] sourceFiles, MoveCopyOperation operation)
        {
            this.currentUser = currentUser;
            this.sourceTresorId = sourceTresorId;
            this.sourceDir = sourceDir;
            this.sourceFiles = sourceFiles;
            this.operation = operation;
        }

        public async Task StartOperation(IRuntimeId targetTresorId, string targetFolder)
        {
            if (!sourceTresorId.Equals(targetTresorId))
            {
                MessageBoxShows.ShowUnknownErrorDialog(operation == MoveCopyOperation.Move ? Resources.MoveCopyModel_Move_DistinctTresors : Resources.MoveCopyModel_Copy_DistinctTresors,
                    Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }
            if (CommonUtils.RelPathEquals(sourceDir ?? "", targetFolder ?? ""))
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.MoveCopy_SameFolderSelectedError, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }
            TresorModel tresor;
            if (!currentUser.TresorHolder.TresorDict.TryGetValue(sourceTresorId, out tresor))
                return;
            var permission = await tresor.GetMyPermission();
            if (permission == TresorPermissionType.Reader)
            {
                MessageBoxShows.ShowUnknownErrorDialog(operation == MoveCopyOperation.Move ? Resources.MoveCopyModel_Move_ReaderPermission : Resources.MoveCopyModel_Copy_ReaderPermission,
                    Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }

            await MoveCopySelectModel.ShowAsync(currentUser, tresor, await tresor.DisplayNameD, sourceFiles, operation, targetFolder ?? "");
        }

        public void Dispose()
        {
        }
    }
}
