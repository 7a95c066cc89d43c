using System.Drawing;

namespace RenveTo.Properties
{
    // The menu item image; Resources/tres_norm.png (a blank placeholder) is embedded under this name.
    internal class Resources
    {
        internal static Bitmap tres_norm
        {
            get
            {
                return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("RenveTo.Properties.Resources.tres_norm.png"));
            }
        }
    }
}
