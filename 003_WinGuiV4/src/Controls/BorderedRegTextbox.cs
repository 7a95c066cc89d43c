namespace WinGuiV4.Controls
{
    /// <summary>
    /// The bordered field of the registration-style forms. Its one use (ProxyAuthWindow's
    /// watermarkedPasswordField) is a password field read through ContextEnvironment.GetPasswordFromPasswordBox,
    /// like the WatermarkPasswordBox fields.
    /// </summary>
    public class BorderedRegTextbox : WatermarkPasswordBox
    {
        public BorderedRegTextbox()
        {
            this.BorderThickness = new System.Windows.Thickness(1);
            this.BorderBrush = System.Windows.Media.Brushes.Gray;
        }
    }
}
