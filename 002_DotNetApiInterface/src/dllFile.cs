/*
 * Declares detailed activity contracts: a file change with its path and version, a per-file group
 * of occurrences, and a permission change.
 */
using DotNetApiInterface.Enums;
using System;
namespace DotNetApiInterface
{
    public interface ADetailedFileActivity : ADetailedActivity, AActivityBase, ICoreObject, IDisposable
    {

        string FilePath { get; }

        long Version { get; }
    }
    /// <summary>
    /// Does not extend ADetailedActivity, so a group has no ChangeStamp or Timestamp of its own.
    /// </summary>
    public interface ADetailedFileActivityGroup : AActivityBase, ICoreObject, IDisposable
    {

        string FilePath { get; }

        AActivityOccurrence[] Occurrences { get; }
    }
    public interface ADetailedPermissionActivity : ADetailedActivity, AActivityBase, ICoreObject, IDisposable
    {

        string SubjectUserEmail { get; }

        PermissionType FromPermission { get; }

        PermissionType ToPermission { get; }
    }
}
