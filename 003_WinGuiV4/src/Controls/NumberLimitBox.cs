using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// A text box for a whole number between Minimum and Maximum: other characters are not taken, a number beyond a bound
    /// is set back to the bound and raises MaximumHit or MinimumHit. Used by ModifyEncryptedLinkWindow (expireBox, downloadLimitBox).
    /// </summary>
    public class NumberLimitBox : TextBox
    {
        public int Minimum
        {
            get { return (int) GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof (int), typeof (NumberLimitBox), new PropertyMetadata(1));

        public int Maximum
        {
            get { return (int) GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof (int), typeof (NumberLimitBox), new PropertyMetadata(int.MaxValue));

        public event EventHandler MaximumHit;
        public event EventHandler MinimumHit;

        public NumberLimitBox()
        {
            PreviewTextInput += (sender, e) =>
            {
                foreach (var c in e.Text)
                {
                    if (!char.IsDigit(c))
                    {
                        e.Handled = true;
                        return;
                    }
                }
            };
            TextChanged += (sender, e) => checkLimits();
        }

        /// <summary>Shows the value without a limit event.</summary>
        public void SetValueManually(int value)
        {
            Text = Math.Max(Minimum, Math.Min(Maximum, value)).ToString();
        }

        private void checkLimits()
        {
            int value;
            if (!int.TryParse(Text, out value))
                return;
            if (value > Maximum)
            {
                Text = Maximum.ToString();
                MaximumHit?.Invoke(this, EventArgs.Empty);
            }
            else if (value < Minimum)
            {
                Text = Minimum.ToString();
                MinimumHit?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
