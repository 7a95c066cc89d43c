using System;
using System.Windows;
using System.Windows.Controls;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// A column header button: each click flips IsIncreasing (Undefined or False becomes True,
    /// True becomes False) and raises IsIncreasingChanged with the new value.
    /// </summary>
    public class SortingButton : Button
    {
        public TriBool IsIncreasing
        {
            get { return (TriBool) GetValue(IsIncreasingProperty); }
            set { SetValue(IsIncreasingProperty, value); }
        }

        public static readonly DependencyProperty IsIncreasingProperty = DependencyProperty.Register(
            "IsIncreasing", typeof (TriBool), typeof (SortingButton),
            new FrameworkPropertyMetadata(TriBool.Undefined, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((SortingButton) d).IsIncreasingChanged?.Invoke(d, new TriBoolChangedEventArgs((TriBool) e.NewValue))));

        public event EventHandler<TriBoolChangedEventArgs> IsIncreasingChanged;

        protected override void OnClick()
        {
            base.OnClick();
            this.IsIncreasing = this.IsIncreasing == TriBool.True ? TriBool.False : TriBool.True;
        }
    }

    public class TriBoolChangedEventArgs : EventArgs
    {
        public TriBoolChangedEventArgs(TriBool newValue)
        {
            this.NewValue = newValue;
        }

        public TriBool NewValue { get; private set; }
    }
}
