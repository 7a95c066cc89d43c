/*
 * Code-behind for a member-sharing view whose handlers mostly expect a ShareMainViewModel as
 * DataContext. It adds email invites on Return, applies or discards role changes, runs the invite
 * and link commands, and opens the per-member role popup. While loaded it hooks the main window's
 * PreviewKeyDown so Escape anywhere in that window closes the host dialog. Unloaded removes that
 * hook together with its own Loaded and Unloaded handlers, so a reloaded instance does not
 * subscribe again. Apply and cancel both end in setMyDialogResult, which resets role picks that
 * were not applied and signals acceptance or exit to the view model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using WinGuiV4.Controls;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    public partial class Members : UserControl, ISwitchableWindow
    {
        /// <summary>
        /// The dispatcher is set only if DataContext is already a ShareMainViewModel right after
        /// InitializeComponent; a view model assigned later gets no dispatcher from here.
        /// </summary>
        public Members()
        {
            InitializeComponent();
            var vM = DataContext as ShareMainViewModel;
            if (vM != null)
            {
                vM.Dispatcher = new Utilities.WpfEventDispatcher(this.Dispatcher);
            }

            Loaded += Members_Loaded;
            Unloaded += Members_Unloaded;
        }

        /// <summary>
        /// Without removing the main window subscription, that window would keep calling
        /// Window_KeyDown and keep this view reachable. At design time there is no main window to
        /// touch.
        /// </summary>
        private void Members_Unloaded(object sender, RoutedEventArgs e)
        {
            Loaded -= Members_Loaded;
            Unloaded -= Members_Unloaded;
            if (!App.IsDesignTime)
            {
                App.Current.MainWindow.PreviewKeyDown -= Window_KeyDown;
            }
        }

        private void Members_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(this);
            this.Focus();
            if (!App.IsDesignTime)
            {
                App.Current.MainWindow.PreviewKeyDown += Window_KeyDown;
            }
        }

        public void UtilizeState(object state)
        {

        }

        /// <summary>
        /// Empty text is ignored, as is any sender that is not a WatermarkComboBox, and the key
        /// event is left unhandled.
        /// </summary>
        private void enterEmailBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var val = (sender as WatermarkComboBox)?.ContentComboBox?.Text;
                if (!string.IsNullOrEmpty(val))
                    addUser(val);
            }
        }

        private void addUser(string email)
        {
            var txtb = Keyboard.FocusedElement as TextBox;
            if (txtb != null)
            {
                var be = txtb.GetBindingExpression(TextBox.TextProperty);
                be?.UpdateSource();
            }

            var dc = DataContext as ShareMainViewModel;
            if (dc != null)
            {
                dc.InsertInviteCommand.Execute(email);
            }
        }

        /// <summary>
        /// Changes are applied first, then setMyDialogResult(true, false) resets role picks,
        /// disables Accept and fires FireChangesAccepted without exiting.
        /// </summary>
        private void applyButton_Click(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as ShareMainViewModel;
            dc?.ApplyChangesCommand.Execute(null);

            setMyDialogResult(true, false);
        }

        /// <summary>
        /// Unsaved changes are read from an InviteMembersViewModel, while setMyDialogResult acts
        /// only on a ShareMainViewModel. With unsaved changes, a false answer resets and exits, and
        /// a true answer does nothing more. Without them, it resets without exiting. Any exception
        /// is swallowed and handled like the no-change path.
        /// </summary>
        private async void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var dc = DataContext as InviteMembersViewModel;
                if (dc != null && dc.HasUnsavedChanges)
                {
                    var answer = await MessageBoxShows.ShowUnsavedChangesDialog();
                    if (!answer)
                    {
                        setMyDialogResult(false, true);
                        return;
                    }
                }
                else
                {
                    setMyDialogResult(false, false);
                }
            }
            catch (Exception)
            {
                setMyDialogResult(false, false);



                // Be Quiet
            }
        }

        /// <summary>
        /// Each MemberViewModel that has roles to choose from and whose current pick is not Owner
        /// reverts to the AvailableRoles entry matching InitialRole, or to null if none matches.
        /// AcceptEnabled is cleared on every call, val true fires FireChangesAccepted, and
        /// shouldClose runs ExitMembersCommand.
        /// </summary>
        private void setMyDialogResult(bool val, bool shouldClose)
        {
            var dc = DataContext as ShareMainViewModel;
            if (dc != null)
            {
                dc.MyDialogResult = val;

                foreach (var a in dc.Members)
                {
                    if (a is MemberViewModel)
                    {
                        var memmem = a as MemberViewModel;
                        if (memmem.AvailableRoles.Any() && memmem.SelectedNewRole.Role != Roles.Owner)
                        {
                            memmem.SelectedNewRole = memmem.AvailableRoles.FirstOrDefault(x => x.Role == memmem.InitialRole);
                        }
                    }
                }


                dc.AcceptEnabled = false;
                if (val)
                    dc.FireChangesAccepted();

                if (shouldClose)
                    dc.ExitMembersCommand.Execute(null);
            }
        }

        /// <summary>
        /// Attached to the main window's PreviewKeyDown while loaded, so Escape is caught before
        /// focused controls see it, and the host dialog is closed.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                e.Handled = true;
                (DataContext as ShareMainViewModel)?.HostVM?.CloseDialog();
            }
        }

        /// <summary>
        /// Selects the combo item whose Role equals the member's SelectedNewRole.Role; if several
        /// match, the last one wins. IsRoleModificationDisabled is true only during the assignment,
        /// so code that watches it can tell this selection apart from a user's.
        /// </summary>
        private void initCombo(object sender)
        {
            var co = sender as ZenlavoComboBox;
            var dc = co?.DataContext as MemberViewModel;

            if (dc == null)
                return;

            RolesViewModel newval = null;

            if (co.Items == null || co.Items.Count == 0)
                return;

            foreach (var a in co.Items)
            {
                if (a is RolesViewModel && (a as RolesViewModel).Role == dc.SelectedNewRole.Role)
                {
                    newval = a as RolesViewModel;
                }
            }

            if (newval == null)
                return;

            dc.IsRoleModificationDisabled = true;
            co.SelectedItem = newval;
            dc.IsRoleModificationDisabled = false;
        }

        // -------------------------------------------------

        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dc = DataContext as ShareMainViewModel;

            if (dc == null)
                return;

            dc.OpenUserInviteCommand.Execute(this);
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as ShareMainViewModel;

            if (dc != null)
                dc.OpenUserInviteCommand.Execute(this);
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as ShareMainViewModel;

            if (dc != null)
                dc.OpenLinkInviteCommand.Execute(this);
        }

        /// <summary>
        /// Opens the clicked button's own ContextMenu, which the button must have.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if(btn != null)
            {
                btn.ContextMenu.IsOpen = true;
            }
        }

        private void disabledByPolicyBtn_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.SharePolicy_TresorCannotBeSharedHeader, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false, Properties.Resources.SharePolicy_TresorCannotBeSharedBody);
        }

        /// <summary>
        /// Marking the wheel event handled stops it before the role combo box and its ancestors act
        /// on it.
        /// </summary>
        private void comboBoxForRoles_nonrms_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// The link-modify metric is logged before the invitation link editor opens;
        /// MenuItem_Click_2 logs the same metric without running a command.
        /// </summary>
        private void TextBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Utilities.UserSessionLogger.Instance.LogLinkMetricAlways(Utilities.ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Modify_FromShare, Utilities.LinkMetricType.tresor, false);
            var dc = DataContext as ShareMainViewModel;
            dc?.EditInvitationLinkCommand.Execute(this);
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as ShareMainViewModel;
            dc?.GetLinkCommand.Execute(this);
        }

        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            Utilities.UserSessionLogger.Instance.LogLinkMetricAlways(Utilities.ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Modify_FromShare, Utilities.LinkMetricType.tresor, false);
        }

        private void PermissionDropDown_ClosePopup()
        {

        }

        /// <summary>
        /// Relies on a fixed layout: the button's parent Border, that Border's parent Grid, whose
        /// own parent Grid must hold the Popup as its third child. The button stays disabled and
        /// the border highlighted while the popup is open. A one-time Closed listener restores
        /// both, so repeated clicks cannot reopen the popup while it is showing.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            btn.IsEnabled = false;
            var brd = btn.Parent as Border;
            brd.BorderBrush = App.Current.Resources["ZenlavoBlue"] as SolidColorBrush;
            var pop = ((brd.Parent as Grid).Parent as Grid).Children[2] as Popup;
            pop.PlacementTarget = sender as Button;
            pop.Placement = PlacementMode.Relative;
            pop.HorizontalOffset = -2;
            pop.VerticalOffset = 20;
            pop.ListenOnce("Closed", (sndr, args) =>
            {
                btn.IsEnabled = true;
                brd.BorderBrush = App.Current.Resources["ZenlavoLightGray"] as SolidColorBrush;
            }
            );

            pop.IsOpen = true;
        }

        private void TextBlock_PreviewMouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            var dc = DataContext as ShareMainViewModel;
            dc?.GetLinkCommand.Execute(this);
        }
    }
}
