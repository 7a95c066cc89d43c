/*
 * Code-behind for a WPF user control that shows a list of users with sortable column headers and a
 * collapsible search box. On load it attaches key and mouse handlers to the main window, and on
 * unload it detaches them. Ctrl+F and outside clicks change the search box's focus. Wheel input is
 * redirected to the list's inner ScrollViewer, header sort toggles are passed to the view model,
 * and a label is animated away and back as the search box expands and collapses. Two more
 * behaviours react to the list: the header margin tracks whether a vertical scrollbar is shown,
 * and typing a letter selects the first matching user.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using WinGuiV4.Controls;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
	public partial class UsersWindow : UserControl
	{
		/// <summary>
		/// Set on the first expand so the label's natural width and margin are captured before any
		/// animation shrinks them; later expands reuse the captured values.
		/// </summary>
		private bool contactsWidthSet;

		/// <summary>
		/// Guard for updateHeader: while a delayed check is pending, further calls return at once,
		/// so a burst of size or collection changes leads to a single check.
		/// </summary>
		private bool aggr;

		/// <summary>
		/// Fallback width and margin, used only if a collapse animation runs before any expand has
		/// captured the real values.
		/// </summary>
		private double contactsWidth = 50;

		private Thickness contactsMargin = new Thickness(19, 0, 30, 0);

		public UsersWindow()
		{
			InitializeComponent();
			Loaded += UsersWindow_Loaded;
			Unloaded += UsersWindow_Unloaded;
		}

		private void UsersWindow_Loaded(object sender, RoutedEventArgs e)
		{
			if (App.Current != null && App.Current.MainWindow != null)
			{
				// The handlers go on the main window so that keys and clicks anywhere in it are
				// seen; Unloaded removes them so the main window stops calling into this control.
				App.Current.MainWindow.PreviewKeyDown += wnd_PreviewKeyDown;
				App.Current.MainWindow.PreviewMouseDown += wnd_PreviewMouseDown;
			}
			UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_ContactsTabItem, false);
			searchFieldGrid.Width = MainWindow.TresorListWidth;
			searchFieldGrid.MinWidth = MainWindow.TresorListWidth;
			searchFieldGrid.MaxWidth = MainWindow.TresorListWidth;
			((INotifyCollectionChanged)UsersListBox.Items).CollectionChanged += UsersWindow_CollectionChanged;
			// Focus is taken so that key presses reach Main_OnKeyDown.
			base.Focus();
			Keyboard.Focus(this);
		}

		private void UsersWindow_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			updateHeader(UsersListBox);
		}

		private void UsersWindow_Unloaded(object sender, RoutedEventArgs e)
		{
			if (App.Current != null && App.Current.MainWindow != null)
			{
				App.Current.MainWindow.PreviewKeyDown -= wnd_PreviewKeyDown;
				App.Current.MainWindow.PreviewMouseDown -= wnd_PreviewMouseDown;
			}
			Loaded -= UsersWindow_Loaded;
			Unloaded -= UsersWindow_Unloaded;
			try
			{
				((INotifyCollectionChanged)UsersListBox.Items).CollectionChanged -= UsersWindow_CollectionChanged;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Either Ctrl key with F opens the search box; marking the event handled stops it from
		/// being processed further.
		/// </summary>
		private void wnd_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.F && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
			{
				contactSearchBox.Expand();
				// Selecting the existing query lets the next typed text replace it.
				if (!string.IsNullOrEmpty(contactSearchBox.ContentTextBox.Text))
				{
					contactSearchBox.ContentTextBox.SelectAll();
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// When the search text box has focus and the click lands outside any ZenlavoSearchBox,
		/// logical focus moves to the text box's nearest focusable ancestor, so the field loses
		/// focus.
		/// </summary>
		private void wnd_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			TextBox contentTextBox = contactSearchBox.ContentTextBox;
			if (!contentTextBox.IsFocused || !contentTextBox.IsKeyboardFocusWithin)
			{
				return;
			}
			HitTestResult hitTestResult = VisualTreeHelper.HitTest(this, e.GetPosition(this));
			DependencyObject dependencyObject = null;
			if (hitTestResult != null)
			{
				dependencyObject = hitTestResult.VisualHit;
				// Walks up the visual tree and ends either on a ZenlavoSearchBox or on null past
				// the root; a non-null result means the click was inside a search box.
				while (!(dependencyObject is ZenlavoSearchBox))
				{
					dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
					if (dependencyObject == null)
					{
						break;
					}
				}
			}
			if (dependencyObject != null)
			{
				return;
			}
			// Walks logical parents; if none is focusable, null is passed to SetFocusedElement.
			FrameworkElement frameworkElement = (FrameworkElement)contentTextBox.Parent;
			while (frameworkElement != null && !frameworkElement.Focusable)
			{
				frameworkElement = (FrameworkElement)frameworkElement.Parent;
			}
			FocusManager.SetFocusedElement(FocusManager.GetFocusScope(contentTextBox), frameworkElement);
		}

		/// <summary>
		/// Marks the wheel event handled and raises a new MouseWheelEvent with the same delta on
		/// the first ScrollViewer found inside the list, so scrolling over the list always scrolls
		/// that viewer.
		/// </summary>
		private void ListBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			e.Handled = true;
			MouseWheelEventArgs e2 = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
			{
				RoutedEvent = UIElement.MouseWheelEvent,
				Source = sender
			};
			if (UsersListBox.GetDescendantByType(typeof(ScrollViewer)) is ScrollViewer scrollViewer)
			{
				scrollViewer.RaiseEvent(e2);
			}
		}

		/// <summary>
		/// Same forwarding as ListBox_PreviewMouseWheel, applied to wheel input over the whole
		/// control.
		/// </summary>
		private void this_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			e.Handled = true;
			MouseWheelEventArgs e2 = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
			{
				RoutedEvent = UIElement.MouseWheelEvent,
				Source = sender
			};
			if (UsersListBox.GetDescendantByType(typeof(ScrollViewer)) is ScrollViewer scrollViewer)
			{
				scrollViewer.RaiseEvent(e2);
			}
		}

		/// <summary>
		/// Only deselected users lose their highlight; newly selected items are left unchanged.
		/// </summary>
		private void UsersListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			foreach (object removedItem in e.RemovedItems)
			{
				if (removedItem is UserViewModel userViewModel)
				{
					userViewModel.IsHighlighted = false;
				}
			}
		}

		private void sharedTresorsButton_Click(object sender, RoutedEventArgs e)
		{
			// The button's DataContext is the row's UserViewModel, and that user is shown in a
			// modal SharedTresorsWindow hosted by the main window.
			if ((sender as Button)?.DataContext is UserViewModel userViewModel)
			{
				(App.Current.MainWindow as IDialogHostWindow).ShowModalDialog(new SharedTresorsWindow { DataContext = userViewModel });
			}
		}

		private void nameHeader_IsIncreasingChanged(object sender, TriBoolChangedEventArgs arg)
		{
			changeSortingMode(UserSortTpye.name, arg.NewValue);
		}

		private void emailHeader_IsIncreasingChanged(object sender, TriBoolChangedEventArgs arg)
		{
			changeSortingMode(UserSortTpye.email, arg.NewValue);
		}

		private void sharedHeader_IsIncreasingChanged(object sender, TriBoolChangedEventArgs arg)
		{
			changeSortingMode(UserSortTpye.tresors, arg.NewValue);
		}

		/// <summary>
		/// Does nothing unless DataContext is a UsersViewModel; the tri-state direction is passed
		/// through unchanged.
		/// </summary>
		private void changeSortingMode(UserSortTpye mode, TriBool newValue)
		{
			if (DataContext is UsersViewModel usersViewModel)
			{
				usersViewModel.ChangeSortingMode(mode, newValue, true);
			}
		}

		private void _this_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			TextBox contentTextBox = contactSearchBox.ContentTextBox;
			// Same focus-release logic as wnd_PreviewMouseDown, but it also returns early when
			// DataContext is a MainWindowViewModel whose AllTresorsSelected is false.
			if (!contentTextBox.IsFocused || !contentTextBox.IsKeyboardFocusWithin || (DataContext is MainWindowViewModel mainWindowViewModel && !mainWindowViewModel.AllTresorsSelected))
			{
				return;
			}
			DependencyObject dependencyObject = VisualTreeHelper.HitTest(this, e.GetPosition(this)).VisualHit;
			while (!(dependencyObject is ZenlavoSearchBox))
			{
				dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
				if (dependencyObject == null)
				{
					break;
				}
			}
			if (dependencyObject != null)
			{
				return;
			}
			FrameworkElement frameworkElement = (FrameworkElement)contentTextBox.Parent;
			while (frameworkElement != null && !frameworkElement.Focusable)
			{
				frameworkElement = (FrameworkElement)frameworkElement.Parent;
			}
			FocusManager.SetFocusedElement(FocusManager.GetFocusScope(contentTextBox), frameworkElement);
		}

		private void contactSearchBox_Expanded(object sender, EventArgs e)
		{
			ZenlavoSearchBox zenlavoSearchBox = sender as ZenlavoSearchBox;
			// The label's width and margin are captured before the early return below, so they are
			// recorded even when this event fires while the box is not expanded.
			if (!contactsWidthSet)
			{
				contactsWidth = contactsText.ActualWidth;
				contactsWidthSet = true;
				contactsMargin = contactsText.Margin;
			}
			if (zenlavoSearchBox != null && !zenlavoSearchBox.IsExpanded)
			{
				return;
			}
			// The width shrinks to 0 over 200 ms while opacity fades out over 100 ms and the right
			// margin moves to -9; HoldEnd keeps these end values, so the label stays hidden.
			DoubleAnimation animation = new DoubleAnimation(contactsWidth, 0.0, new Duration(TimeSpan.FromMilliseconds(200.0)), FillBehavior.HoldEnd)
			{
				EasingFunction = new CircleEase
				{
					EasingMode = EasingMode.EaseOut
				}
			};
			contactsText.BeginAnimation(FrameworkElement.WidthProperty, animation);
			DoubleAnimation animation2 = new DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromMilliseconds(100.0)), FillBehavior.HoldEnd);
			contactsText.BeginAnimation(OpacityProperty, animation2);
			ThicknessAnimation animation3 = new ThicknessAnimation(contactsMargin, new Thickness(19.0, 0.0, -9.0, 0.0), new Duration(TimeSpan.FromMilliseconds(200.0)), FillBehavior.HoldEnd);
			contactsText.BeginAnimation(FrameworkElement.MarginProperty, animation3);
		}

		private void contactSearchBox_Collapsed(object sender, EventArgs e)
		{
			// The animations run only when the sender is not a ZenlavoSearchBox or its IsExpanded
			// is true.
			if (!(sender is ZenlavoSearchBox zenlavoSearchBox) || zenlavoSearchBox.IsExpanded)
			{
				DoubleAnimation animation = new DoubleAnimation(0.0, contactsWidth, new Duration(TimeSpan.FromMilliseconds(200.0)))
				{
					EasingFunction = new CircleEase
					{
						EasingMode = EasingMode.EaseOut
					}
				};
				contactsText.BeginAnimation(FrameworkElement.WidthProperty, animation);
				// The fade-in starts after a 200 ms delay, once the width has regrown, and ends at
				// 850 ms.
				DoubleAnimation animation2 = new DoubleAnimation(0.0, 1.0, new Duration(TimeSpan.FromMilliseconds(650.0)), FillBehavior.HoldEnd)
				{
					BeginTime = TimeSpan.FromMilliseconds(200.0)
				};
				contactsText.BeginAnimation(OpacityProperty, animation2);
				ThicknessAnimation animation3 = new ThicknessAnimation(new Thickness(19.0, 0.0, -9.0, 0.0), contactsMargin, new Duration(TimeSpan.FromMilliseconds(200.0)), FillBehavior.HoldEnd);
				contactsText.BeginAnimation(FrameworkElement.MarginProperty, animation3);
			}
		}

		private void UsersListBox_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			ListBox lb = sender as ListBox;
			updateHeader(lb);
		}

		/// <summary>
		/// The 230 ms wait lets layout settle, so the scrollbar state is read after the size or
		/// item change has been applied.
		/// </summary>
		private async void updateHeader(ListBox lb)
		{
			if (aggr)
			{
				return;
			}
			aggr = true;
			await Task.Delay(230);
			try
			{
				// Relies on the list's template being a Border whose first child is the
				// ScrollViewer; any other shape throws, the exception is swallowed, and the margin
				// stays as it was. A 15-pixel right margin keeps the header columns aligned with
				// the rows beside a visible scrollbar.
				if (((ScrollViewer)VisualTreeHelper.GetChild((Border)VisualTreeHelper.GetChild(lb, 0), 0)).ComputedVerticalScrollBarVisibility == Visibility.Visible)
				{
					headerGrid.Margin = new Thickness(0.0, 1.0, 15.0, 0.0);
				}
				else
				{
					headerGrid.Margin = new Thickness(0.0, 1.0, 0.0, 0.0);
				}
			}
			catch
			{
			}
			finally
			{
				// Resetting the guard in finally allows later checks even after an exception.
				aggr = false;
			}
		}

		private void Main_OnKeyDown(object sender, KeyEventArgs e)
		{
			// Only the keys A to Z are used; for these, e.Key.ToString() is the bare letter, for
			// example Key.M gives "M".
			if (e.Key < Key.A || e.Key > Key.Z)
			{
				return;
			}
			UsersViewModel usersViewModel = DataContext as UsersViewModel;
			if (usersViewModel == null)
			{
				return;
			}
			// Matches against Email when EmailSort is email, otherwise against Name, ignoring
			// case. For example, pressing M under name sorting picks the first user whose Name
			// starts with "m" or "M".
			Func<UserViewModel, bool> check = ((usersViewModel.EmailSort == UserSortTpye.email) ? ((Func<UserViewModel, bool>)((UserViewModel x) => x.Email.StartsWith(e.Key.ToString(), StringComparison.CurrentCultureIgnoreCase))) : ((Func<UserViewModel, bool>)((UserViewModel x) => x.Name.StartsWith(e.Key.ToString(), StringComparison.CurrentCultureIgnoreCase))));
			try
			{
				// First throws when no user matches; the catch swallows it, so the selection stays
				// unchanged.
				UserViewModel userViewModel = usersViewModel.Users.First((UserViewModel t) => check(t));
				if (userViewModel != null)
				{
					// Layout is updated before ScrollIntoView so the list's containers reflect the
					// current items.
					UsersListBox.UpdateLayout();
					UsersListBox.ScrollIntoView(userViewModel);
					usersViewModel.SelectedUser = userViewModel;
				}
			}
			catch
			{
			}
		}
	}
}
