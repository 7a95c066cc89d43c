/*
 * Exposes the current selection and announces changes, passing the new operator.
 */
using System;

namespace WinGuiV4.ViewModel {
    public interface ISelectedContentHost {
        ISelectedContentOperator GetSelectedContent();
        event Action<ISelectedContentOperator> SelectionChanged;
    }
}
