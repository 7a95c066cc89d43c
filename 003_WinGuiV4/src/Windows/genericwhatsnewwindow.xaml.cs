/*
 * A "what's new" window. It logs a metric as soon as it is constructed and adds a drop shadow both
 * when its native window is created and when it loads. It can be dragged with the left button and
 * closes on Escape or from its buttons. Hyperlinks read their target from Tag: addresses starting
 * with "http" open in the browser, and one keyword closes the window and starts a plugin install
 * through the main model in the application resources. Other links open fixed pages, pick a blog
 * page by the selected language, or open settings. Resource text lookups fall back to the key
 * itself.
 */
using System;
using System.Windows;
using WinGuiV4.Utilities;
using System.Windows.Input;
using WinGuiV4.GuiModel;
using System.Windows.Controls;
using WinGuiV4.ViewModel;
using WinGuiV4.Controls;
using WinGuiV4.View.Controls;
namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for GenericWhatsNewWindow.xaml
    /// </summary>
    public partial class GenericWhatsNewWindow : Window
    {
        public GenericWhatsNewWindow()
        {
            InitializeComponent();
            // The metric is logged in the constructor, so it counts each window built, even one
            // that is never shown.
            UserSessionLogger.Instance.LogMetricAlways(WhatsNewMetricsType.WhatsNewTutorialShown, false);

            Loaded += GenericWhatsNewWindow_Loaded;
            // SourceInitialized fires once the native window handle exists. The shadow is applied
            // then and again on Loaded.
            this.SourceInitialized += this.GenericWhatsNewWindow_SourceInitialized;
            Initialized += GenericWhatsNewWindow_Initialized;
        }

        private void GenericWhatsNewWindow_SourceInitialized(object sender, EventArgs e)
        {
            DwmDropShadow.DropShadowToWindow(this);
        }

        void GenericWhatsNewWindow_Initialized(object sender, EventArgs e)
        {

        }


        void GenericWhatsNewWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DwmDropShadow.DropShadowToWindow(this);
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    // DragMove throws InvalidOperationException when the left button is not
                    // pressed, and that exception is ignored here.
                    DragMove();
                }
                catch(InvalidOperationException)
                {

                }
            }
        }

        private void close(bool mode = true)
        {
            Close();
        }

        public void GenerateContent(WhatsNewEvent whatsNew)
        {
           
        }

       

        private Grid generateHorizontalGrid(string imagesource, string header, string description, string link, string linkText, string customButtonCode, string customButtonText)
        {
            return null;
        }

        private Grid generateVerticalGrid(string imagesource, string header, string description, string link, string linkText, string customButtonCode, string customButtonText)
        {
            return null;
        }

        private string getTextFromResurceName(string resourceName)
        {
            try
            {
                // GetString yields null for an unknown key. Null, empty text and any exception all
                // return the key itself, so a missing "Foo" gives back "Foo".
                string resourceFromString = WinGuiV4.Properties.Resources.ResourceManager.GetString(resourceName);
                if (string.IsNullOrEmpty(resourceFromString))
                {
                    return resourceName;
                }

                return resourceFromString;
            }
            catch (Exception)
            {
                return resourceName;
            }
        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                close(false);
            }
        }


        private void ZenlavoHyperlink_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var sen = sender as ZenlavoHyperlink;
            if (sen == null)
                return;


            // A null or non-string Tag leaves the click with no effect.
            string addr = sen.Tag as string;
            if (addr == null)
                return;


            if (addr.ToLower().StartsWith("http"))
            {
                CommonUtils.NavigateToWebsite(addr);
                return;
            }

            // This is an exact, case-sensitive match, and any other tag does nothing. The window
            // closes before the install starts.
            if (addr == "OutlookInstall")
            {
                close();
                installOutlook();
            }
        }

        private void installOutlook()
        {
            try
            {
                // If the model is missing or of another type, nothing happens, and any exception
                // from the install is swallowed.
                MainModel model = App.Current.Resources["mainModel"] as MainModel;
                if (model != null)
                {
                    model.InstallOutlookPlugin();
                }
            }
            catch
            {

            }
        }


       

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            close();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            close(false);
        }

        private void ZenlavoHyperlink_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            close();
        }

        private void liveLinkBlog_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The German selection gets the localized blog page, and every other language gets the
            // default one.
            if (App.Current.Global.SelectedZenlavoLanguage == SelectableLanguage.German)
            {
                CommonUtils.NavigateToWebsite("https://product.example/r/de-sharing-blog/");
            }
            else
            {
                CommonUtils.NavigateToWebsite("https://product.example/r/sharing-blog");
            }
        }

        private void openNewSettings_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Settings open before the window closes. The window still closes if the model is
                // missing, but an exception from OpenSettings skips the close.
                MainModel model = App.Current.Resources["mainModel"] as MainModel;
                if (model != null)
                    model.OpenSettings();
                close();
            }
            catch
            { }
        }

        private void ZenlavoHyperlink_MouseLeftButtonDown_2(object sender, MouseButtonEventArgs e)
        {
            // The page opens first, and then the window closes.
            CommonUtils.NavigateToWebsite("https://product.example/r/product-path");
            close();
        }
    }
}
