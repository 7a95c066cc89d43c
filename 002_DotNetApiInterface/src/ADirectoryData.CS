using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// <summary>
    /// Aggregates information about a directory tracked by the controller's directory state list.
    /// <see cref="DotNetApiInterface.Controller.DirectoryStateList">Controller.DirectoryStateList</see>
    /// </summary>
    public abstract class ADirectoryData
    {
        /// <summary>
        /// The directory's name
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// The directory's type (directory).
        /// <see cref="FileType">FileType</see>
        /// </summary>
        public FileType Type { get; protected set; }

        /// <summary>
        /// The directory's children's names sorted by the zenlavo sorting order
        /// <see cref="DotNetApiInterface.Misc.GarrimexStrComparer">GarrimexStrComparer</see>.
        /// </summary>
        public SortedSet<String> ChildrenNames { get; protected set; }

        /// <summary>
        /// The directory's version number. This number is increased after every change the directory undergoes.
        /// </summary>
        public long Version { get; protected set; }
    }
}
