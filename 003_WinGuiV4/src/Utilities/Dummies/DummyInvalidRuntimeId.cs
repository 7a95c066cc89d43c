using System;
using DotNetApiInterface;

namespace WinGuiV4.Utilities.Dummies
{
    /// <summary>
    /// The id of nothing: what the share and link code returns or holds where no link or tresor was made or found.
    /// </summary>
    public class DummyInvalidRuntimeId : IRuntimeId
    {
        public ulong Id { get { return 0; } }

        public bool IsInvalid { get { return true; } }

        public int CompareTo(object obj)
        {
            var other = obj as IRuntimeId;
            if (other == null)
                return 1;
            return other.IsInvalid ? 0 : -1;
        }
    }
}
