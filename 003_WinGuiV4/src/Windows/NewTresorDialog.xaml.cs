/*
 * Code-behind for a modal dialog that collects a new tresor's folder, name and email invites and
 * passes them to a NewTresorViewModel found in DataContext. Edits in the folder and name boxes are
 * pushed to the view model as they happen, Return in the email box queues an invite, and OK asks
 * for confirmation while an email is still typed before running CreateTresorCommand. OK, both
 * cancel buttons, Escape and the view model's CloseTheWindow callback all go through
 * CloseTheDialog, so the host must set HostWindow before any of them fire. The Loaded handlers
 * widen each box's left padding once, so text starts after its prefix label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Controls;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for NewTresorDialog.xaml
    /// </summary>
    public partial class NewTresorDialog : UserControl, IDialogUserControl
    {
        /// <summary>
        /// One-shot flags for the Loaded handlers below. Loaded can fire again when the control
        /// re-enters the visual tree, and without these the prefix width would be added to the
        /// padding each time.
        /// </summary>
        private bool folderBoxSet = false;
        private bool lockedFolderBoxSet = false;
        private bool tresorNameBoxSet = false;
        private bool shareBoxSet = false;

        public NewTresorDialog() {
            InitializeComponent();
            Loaded += NewTresorDialog_Loaded;
        }

        /// <summary>
        /// Focus goes to MainGrid first and then to the name box, so typing starts in the name
        /// field. CloseTheWindow is wired only if DataContext is a NewTresorViewModel at this
        /// point; otherwise the callback is never set.
        /// </summary>
        private void NewTresorDialog_Loaded(object sender, RoutedEventArgs e) {
            MainGrid.Focusable = true;
            MainGrid.Focus();
            tresorNameBox.ContentTextBox.Focus();

            if (DataContext is NewTresorViewModel) {
                var dc = (DataContext as NewTresorViewModel);

                dc.CloseTheWindow = ()=> {
                    CloseTheDialog(ModalDialogResult.No);
                };
            }
        }

        /// <summary>
        /// The view model is read from the clicked button's own DataContext. If the email box still
        /// holds a value or typed text that was never added as an invite, the user is warned, and a
        /// false answer returns with the dialog left open for editing. Otherwise the tresor is
        /// created with the dialog as command parameter, and the dialog closes with Yes.
        /// </summary>
        private async void okButton_Click(object sender, RoutedEventArgs e) {
            var obj = sender as Button;
            if (obj == null)
                return;
            var dc = obj.DataContext as NewTresorViewModel;
            if (dc == null)
                return;

            if (!string.IsNullOrEmpty(enterEmailBox.Value)
                            || !string.IsNullOrEmpty(enterEmailBox.ContentComboBox.Text)) {
                var allow = await MessageBoxShows.ShowSomeQuestionDialogAsync(Properties.Resources.NewTresor_UnsavedInvites, Properties.Resources.NewTresor_IgnoreEmailInField, Properties.Resources.NewTresor_ResumeEditingInvite, MessageBoxIconTypes.Warning, "", false);
                if (!allow) {
                    return;
                }
            }

            dc.CreateTresorCommand.Execute(this);
            CloseTheDialog(ModalDialogResult.Yes);


        }

        /// <summary>
        /// The full folder text is forwarded on every change, so UpdateBasedOnFolder sees each
        /// intermediate value while the user types.
        /// </summary>
        private void folderBox_TextboxContentChanged(object sender, TextChangedEventArgs e) {
            if (DataContext is NewTresorViewModel) {
                (DataContext as NewTresorViewModel).UpdateBasedOnFolder(folderBox.ContentTextBox.Text);
            }

            folderScrollToEnd();
        }

        /// <summary>
        /// Only when the box lacks focus, the caret moves to the end and the view scrolls to that
        /// character's right edge, so the tail of a long path stays visible; a focused box keeps
        /// the user's caret.
        /// </summary>
        private void folderScrollToEnd() {
            if (!folderBox.ContentTextBox.IsFocused) {
                folderBox.ContentTextBox.CaretIndex = folderBox.ContentTextBox.Text.Length;
                var rect = folderBox.ContentTextBox.GetRectFromCharacterIndex(folderBox.ContentTextBox.CaretIndex);
                folderBox.ContentTextBox.ScrollToHorizontalOffset(rect.Right);
            }
        }

        /// <summary>
        /// The binding is pushed to its source explicitly before UpdateTresorName, so the bound
        /// view model property already holds the new text whatever the binding's update trigger is.
        /// </summary>
        private void tresorNameBox_TextboxContentChanged(object sender, TextChangedEventArgs e) {

            if(tresorNameBox.ContentTextBox != null) {
                var be = tresorNameBox.ContentTextBox.GetBindingExpression(TextBox.TextProperty);
                be?.UpdateSource();
            }

            if (DataContext is NewTresorViewModel && tresorNameBox.ContentTextBox != null) {
                (DataContext as NewTresorViewModel).UpdateTresorName(tresorNameBox.ContentTextBox.Text);
            }
        }

        private void folderBox_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
        }


        /// <summary>
        /// Escape closes with Exit, unlike the cancel button's No; Handled keeps the key from
        /// reaching other handlers.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == System.Windows.Input.Key.Escape) {
                e.Handled = true;
                CloseTheDialog(ModalDialogResult.Exit);
            }
        }

        /// <summary>
        /// Return is marked handled so the combo box does not act on it as well, and the typed
        /// text, not the selected value, goes to addUser. Empty text is passed on too.
        /// </summary>
        private void enterEmailBox_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                if (sender is WatermarkComboBox) {
                    e.Handled = true;
                    var email = (sender as WatermarkComboBox).ContentComboBox.Text;
                    addUser(email);
                }
            }
        }

        /// <summary>
        /// Whatever TextBox holds keyboard focus has its binding flushed first, so the view model
        /// has the current text before InsertInviteCommand runs.
        /// </summary>
        private void addUser(string email) {
            var txtb = System.Windows.Input.Keyboard.FocusedElement as TextBox;
            if (txtb != null) {
                var be = txtb.GetBindingExpression(TextBox.TextProperty);
                be?.UpdateSource();
            }


            var dc = DataContext as NewTresorViewModel;
            if (dc != null) {
                dc.InsertInviteCommand.Execute(email);
            }
        }


        private void comboBoxForNewRole_SelectionChanged(object sender, SelectionChangedEventArgs e) {

        }

        /// <summary>
        /// Shifts the inner left padding by the prefix label's rendered width. For example, a left
        /// padding of 4 and a 60-pixel label give 64, so typed text begins after the label.
        /// </summary>
        private void folderBox_Loaded(object sender, RoutedEventArgs e) {
            if (folderBoxSet) {
                return;
            }
            var watTexBox = sender as WatermarkTextBox;
            if (watTexBox == null) {
                return;
            }
            watTexBox.InnerElementPadding = new Thickness(watTexBox.InnerElementPadding.Left + folderPreText.ActualWidth, watTexBox.InnerElementPadding.Top, watTexBox.InnerElementPadding.Right, watTexBox.InnerElementPadding.Bottom);
            folderBoxSet = true;
        }

        /// <summary>
        /// Same padding shift as folderBox_Loaded, using the locked folder box's own prefix label.
        /// </summary>
        private void lockedFolderBox_Loaded(object sender, RoutedEventArgs e) {
            if (lockedFolderBoxSet) {
                return;
            }
            var watTexBox = sender as WatermarkTextBox;
            if (watTexBox == null) {
                return;
            }
            watTexBox.InnerElementPadding = new Thickness(watTexBox.InnerElementPadding.Left + lockedFolderPreText.ActualWidth, watTexBox.InnerElementPadding.Top, watTexBox.InnerElementPadding.Right, watTexBox.InnerElementPadding.Bottom);
            lockedFolderBoxSet = true;
        }

        private void tresorNameBox_Loaded(object sender, RoutedEventArgs e) {
            if (tresorNameBoxSet) {
                return;
            }
            var watTexBox = sender as WatermarkTextBox;
            if (watTexBox == null) {
                return;
            }
            watTexBox.InnerElementPadding = new Thickness(watTexBox.InnerElementPadding.Left + tresorNamePreText.ActualWidth, watTexBox.InnerElementPadding.Top, watTexBox.InnerElementPadding.Right, watTexBox.InnerElementPadding.Bottom);
            tresorNameBoxSet = true;
        }

        /// <summary>
        /// Same padding shift, applied to the email combo box with the share prefix label.
        /// </summary>
        private void enterEmailBox_Loaded(object sender, RoutedEventArgs e) {
            if (shareBoxSet) {
                return;
            }
            var watTexBox = sender as WatermarkComboBox;
            if (watTexBox == null) {
                return;
            }
            watTexBox.InnerElementPadding = new Thickness(watTexBox.InnerElementPadding.Left + sharePreText.ActualWidth, watTexBox.InnerElementPadding.Top, watTexBox.InnerElementPadding.Right, watTexBox.InnerElementPadding.Bottom);
            shareBoxSet = true;
        }



        #region IDialog Implementation

        public IDialogHostWindow HostWindow { get; set; }

        /// <summary>
        /// The host both records the result and closes the dialog, and HostWindow must be non-null
        /// here.
        /// </summary>
        void CloseTheDialog(ModalDialogResult res) {
            HostWindow.ReportBlockingDialogResultAndClose(res);
        }

        public void Close(bool blocking) {
            // Do not report dialog result for non-blocking dialogs (meaning the  thread that shows a non-blocking dialog is not waiting)
            HostWindow.CloseWithoutReportingNonblockingDialogResult();

            // Closed is copied to a local before the null check, so a handler removed between
            // check and call cannot cause a null invocation.
            var closed = Closed;
            if (null != closed) {
                closed(true);
            }
        }

        public bool CanClose() {
            return false;
        }

        public event Action<bool> Closed;

        #endregion

        private void CanceWinButton_Click(object sender, RoutedEventArgs e) {
            CloseTheDialog(ModalDialogResult.Exit);
        }

        /// <summary>
        /// CancelPressed is set before the result is reported, so it is already true when the host
        /// acts on the No result.
        /// </summary>
        private void CancelButton_Click_1(object sender, RoutedEventArgs e) {
            var dc = DataContext as NewTresorViewModel;
            if (dc != null) {
                dc.CancelPressed = true;
            }

            CloseTheDialog(ModalDialogResult.No);
        }

        public int IsTopAligned() {
            return 20;
        }
    }
}
