using System;
using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A file of a synced tresor that the search of the tresor list found.
    /// </summary>
    public class FileSearchResultViewModel : CommonTresorViewModel
    {
        public FileSearchResultViewModel(string name, TresorsViewModel host, IRuntimeId tresorId, string tresorName, string fullPath)
            : base(name, host, null)
        {
            TresorId = tresorId;
            TresorName = tresorName;
            FullPath = fullPath;
        }

        public IRuntimeId TresorId { get; private set; }

        public string TresorName { get; private set; }

        public string FullPath { get; private set; }

        public override TresorVmType getTresorVmType()
        {
            return TresorVmType.FileSearchResult;
        }

        public override SelectedContentType GetContentType()
        {
            return SelectedContentType.File;
        }
    }

    /// <summary>
    /// A tresor whose old format is being migrated to the current one.
    /// </summary>
    public class MigratingTresorViewModel : CommonTresorViewModel
    {
        public MigratingTresorViewModel(string name, TresorsViewModel host, IRuntimeId id)
            : base(name, host, id)
        {
            IconType = TresorIconTypes.Init;
        }

        public override TresorVmType getTresorVmType()
        {
            return TresorVmType.Migrating;
        }
    }
}
