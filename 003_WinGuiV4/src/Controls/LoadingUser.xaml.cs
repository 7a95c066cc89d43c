#region

using System.Windows;
using System.Windows.Controls;

#endregion

namespace WinGuiV4.Controls
{
    public partial class LoadingUser : UserControl
    {
        // Using a DependencyProperty as the backing store for ActualValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ActualValueProperty =
            DependencyProperty.Register("ActualValue", typeof (int), typeof (LoadingUser), new PropertyMetadata(7));

        // Using a DependencyProperty as the backing store for MaximumValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MaximumValueProperty =
            DependencyProperty.Register("MaximumValue", typeof (int), typeof (LoadingUser), new PropertyMetadata(10));

        /// <summary>
        /// Defaults to 7 out of MaximumValue's default of 10. Bindings, styles and XAML set the
        /// value through SetValue directly, so logic added to this property would not run for them.
        /// </summary>
        public int ActualValue
        {
            get { return (int) GetValue(ActualValueProperty); }
            set { SetValue(ActualValueProperty, value); }
        }

        public double Percent { get; private set; }

        /// <summary>
        /// No coercion or validation callback is registered, so ActualValue is free to exceed this
        /// or go negative.
        /// </summary>
        public int MaximumValue
        {
            get { return (int) GetValue(MaximumValueProperty); }
            set { SetValue(MaximumValueProperty, value); }
        }

        // Using a DependencyProperty as the backing store for CircleDiameter.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CircleDiameterProperty =
            DependencyProperty.Register("CircleDiameter", typeof (int), typeof (LoadingUser),
                new PropertyMetadata(35));

        /// <summary>
        /// Defaults to 35 and is an int, so fractional sizes cannot be set.
        /// </summary>
        public int CircleDiameter
        {
            get { return (int) GetValue(CircleDiameterProperty); }
            set { SetValue(CircleDiameterProperty, value); }
        }

        public LoadingUser()
        {
            InitializeComponent();
        }
    }
}
