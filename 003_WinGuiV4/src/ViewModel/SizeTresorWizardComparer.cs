/*
 * Sorts wizard entries by SizeInBytes ascending, with null sizes first and two nulls equal; x and
 * y themselves must be non-null. Example: null vs 5 gives -1, 10 vs 5 gives 1.
 */
using System.Collections.Generic;
using WinGuiV4.ViewModel;

namespace WinGuiV4.ViewModel
{
    internal class SizeTresorWizardComparer : IComparer<FirstTresorWizardViewModel>
    {
        public int Compare(FirstTresorWizardViewModel x, FirstTresorWizardViewModel y)
        {
            if (x.SizeInBytes == null)
            {
                return y.SizeInBytes == null ? 0 : -1;
            }
            if (y.SizeInBytes == null)
            {
                return 1;
            }
            if (x.SizeInBytes < y.SizeInBytes)
            {
                return -1;
            }
            if (x.SizeInBytes != y.SizeInBytes)
            {
                return 1;
            }
            return 0;
        }
    }
}
