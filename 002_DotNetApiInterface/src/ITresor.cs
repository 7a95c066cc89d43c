using System.Security;

namespace DotNetApiInterface
{
    /// Container for TresorInfo.
    /// This contains all information that a single Tresor holds. This information is fetched from the server once per
    /// session, or can be forced to be fetched via ITresorData::RefreshData(). All Invariants are proctected by
    /// ReadLock / WriteLock access model.
    /// <ignore>
    public interface ITresor : IConstTresor, ICoreObjectReference
    {
        ///         Function for Add/Modify additional key-value pair of NetDiskTresorInfo class.
        ///         If the value is missing or empty we'll remove it from the tresor info.
        ///         @param[in] key The key of the key-value pair we would like to modify.
        ///                    Case-insensitive.
        ///         @param[in] data Possibly empty or even missing data.
        ///         @return Error code if something went wrong.
        void SetAdditionalData(string key, SecureString data);
    }
}
