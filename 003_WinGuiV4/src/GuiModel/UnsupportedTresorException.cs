using System;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// Thrown by a tresor model for what its tresor format can't do.
    /// </summary>
    public class UnsupportedTresorException : NotSupportedException
    {
        public UnsupportedTresorException()
            : base("The tresor does not support this operation.")
        {
        }
    }
}
