using System;
using System.Collections.Generic;
using WinGuiV4.ViewModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// Orders tresors by name, case-insensitively first and exactly where names differ only in case.
    /// </summary>
    public class StrictNameComparer : IComparer<TresorViewModel>
    {
        public int Compare(TresorViewModel x, TresorViewModel y)
        {
            int result = StringComparer.CurrentCultureIgnoreCase.Compare(x?.Name, y?.Name);
            return result != 0 ? result : StringComparer.Ordinal.Compare(x?.Name, y?.Name);
        }
    }
}
