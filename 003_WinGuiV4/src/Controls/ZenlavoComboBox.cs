/*
 * Extends the WPF ComboBox with three dependency properties (a dark-background flag, a pre-content
 * string and a flag for that string) for styles or bindings to read; the class adds no behaviour
 * of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace WinGuiV4.Controls
{
    public class ZenlavoComboBox : ComboBox
    {
        /// <summary>
        /// Reads and writes go through GetValue/SetValue, so bindings and styles see the same
        /// value; defaults to false.
        /// </summary>
        public bool UseDarkBackground
        {
            get { return (bool) GetValue(UseDarkBackgroundProperty); }
            set { SetValue(UseDarkBackgroundProperty, value); }
        }

        public static readonly DependencyProperty UseDarkBackgroundProperty = DependencyProperty.Register(
            "UseDarkBackground", typeof (bool), typeof (ZenlavoComboBox),
            new PropertyMetadata(false));

        public string InnerPreContent
        {
            get { return (string) GetValue(InnerPreContentProperty); }
            set { SetValue(InnerPreContentProperty, value); }
        }

        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        public static readonly DependencyProperty InnerPreContentProperty = DependencyProperty.Register(
            "InnerPreContent", typeof (string), typeof (ZenlavoComboBox),
            new PropertyMetadata(""));

        /// <summary>
        /// Set on its own; nothing here keeps it in step with InnerPreContent.
        /// </summary>
        public bool HasInnerPreContent
        {
            get { return (bool) GetValue(HasInnerPreContentProperty); }
            set { SetValue(HasInnerPreContentProperty, value); }
        }

        public static readonly DependencyProperty HasInnerPreContentProperty = DependencyProperty.Register(
            "HasInnerPreContent", typeof (bool), typeof (ZenlavoComboBox),
            new PropertyMetadata(false));
    }
}
