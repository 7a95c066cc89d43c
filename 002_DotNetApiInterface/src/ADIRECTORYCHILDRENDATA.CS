using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public abstract class ADirectoryChildrenData
    {
        public string Name { get; protected set; }
        public FileType Type { get; protected set; }

        #region ADirectoryChildrenData Members

        public void initFileRecord(String name)
        {
            Name = name;
            Type = FileType.File;
        }

        public void initNonExistingFileRecord(String name)
        {
            Name = name;
            Type = FileType.NonExisting;
        }

        public void initDirectoryRecord(String name)
        {
            Name = name;
            Type = FileType.Directory;
        }

        #endregion
    }
}
