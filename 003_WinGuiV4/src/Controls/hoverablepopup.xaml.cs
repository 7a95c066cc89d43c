/*
 * A WPF user control that opens a popup while the pointer is over its templated content area and
 * closes it when the pointer leaves, on any key press or wheel movement in the main window, or
 * after a mouse button release. It looks up the template parts "PopupControl" (a Popup) and
 * "content" (a ContentControl) by name each time it needs them, and does nothing when a part is
 * missing or has another type. Loaded attaches the main-window handlers; Unloaded detaches them
 * together with its own handlers, clears bindings and unregisters names.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace WinGuiV4.Controls
{
	/// <summary>
	/// HoverablePopup
	/// </summary>
	public partial class HoverablePopup : UserControl
	{
		public HoverablePopup()
		{
			InitializeComponent();
			Loaded += HoverablePopup_Loaded;
			Unloaded += HoverablePopup_Unloaded;
		}

		void HoverablePopup_Unloaded(object sender, RoutedEventArgs e)
		{
			// Both can be null while the application shuts down; any failure while detaching is
			// swallowed so unloading always continues.
			if (Application.Current != null && Application.Current.MainWindow != null)
			{
				try
				{					
					Application.Current.MainWindow.PreviewMouseWheel -= wnd_PreviewMouseWheel;
					Application.Current.MainWindow.PreviewKeyDown -= wnd_PreviewKeyDown;
				}
				catch { }
                
			}
			// Because Loaded is detached here too, loading the same instance again will not
			// re-attach the main-window key and wheel handlers.
			Loaded -= HoverablePopup_Loaded;
			Unloaded -= HoverablePopup_Unloaded;
			PreviewMouseUp -= _this_MouseUp;
			if (this.PopupContent != null)
				System.Windows.Data.BindingOperations.ClearAllBindings(this.PopupContent);
			if (this.InnerContent != null)
				System.Windows.Data.BindingOperations.ClearAllBindings(this.InnerContent);


            var t = this.Template;

			// Template parts are resolved by name against this control's applied template; the
			// later Unregister calls remove the two content names from the part's name scope only
			// when the matching property is set.
			object po = t.FindName("PopupControl", this);



			if (po is System.Windows.Controls.Primitives.Popup)
			{
                BindingOperations.ClearAllBindings(po as System.Windows.Controls.Primitives.Popup);
				if (this.PopupContent != null)
					(po as System.Windows.Controls.Primitives.Popup).UnregisterName("PopupContent");
				if (this.InnerContent != null)
					(po as System.Windows.Controls.Primitives.Popup).UnregisterName("InnerContent");
				(po as System.Windows.Controls.Primitives.Popup).MouseEnter -= this.PopupControl_MouseEnter;
				(po as System.Windows.Controls.Primitives.Popup).MouseLeave -= this.PopupControl_MouseLeave;

			}

			object c = t.FindName("content", this);

			if (c is System.Windows.Controls.ContentControl)
			{
                BindingOperations.ClearAllBindings(c as System.Windows.Controls.ContentControl);
				if (this.InnerContent != null)
					(c as System.Windows.Controls.ContentControl).UnregisterName("InnerContent");
				if (this.PopupContent != null)
					(c as System.Windows.Controls.ContentControl).UnregisterName("PopupContent");
				(c as System.Windows.Controls.ContentControl).MouseEnter -= this.ContentControl_MouseEnter;
				(c as System.Windows.Controls.ContentControl).MouseLeave -= this.content_MouseLeave;

			}
		}

		void HoverablePopup_Loaded(object sender, RoutedEventArgs e)
		{
            try
            {
                // No null check here; if there is no main window, the exception is swallowed and
                // the popup simply stays open through key presses and scrolling.
                Application.Current.MainWindow.PreviewMouseWheel += wnd_PreviewMouseWheel;
                Application.Current.MainWindow.PreviewKeyDown += wnd_PreviewKeyDown;
            }
            catch { }
        }

		/// <summary>
		/// Any key pressed anywhere in the main window closes the popup.
		/// </summary>
		void wnd_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			HidePopup();
		}

		/// <summary>
		/// Any wheel movement in the main window closes the popup.
		/// </summary>
		void wnd_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			HidePopup();
		}

		/// <summary>
		/// Element typed as FrameworkElement, default null; Unloaded clears its bindings and name
		/// registration.
		/// </summary>
		public static readonly DependencyProperty InnerContentProperty =
			DependencyProperty.Register("InnerContent", typeof(FrameworkElement),
			typeof(HoverablePopup), new UIPropertyMetadata(null));

		public FrameworkElement InnerContent
		{
			get { return (FrameworkElement)GetValue(InnerContentProperty); }
			set { SetValue(InnerContentProperty, value); }
		}

		public static readonly DependencyProperty PopupContentProperty =
			DependencyProperty.Register("PopupContent", typeof(FrameworkElement),
			typeof(HoverablePopup), new UIPropertyMetadata(null));

		public FrameworkElement PopupContent
		{
			get { return (FrameworkElement)GetValue(PopupContentProperty); }
			set { SetValue(PopupContentProperty, value); }
		}

		/// <summary>
		/// Default popup size is 300 wide by 100 high, with 480 as the maximum width and no
		/// horizontal offset.
		/// </summary>
		public static readonly DependencyProperty PopupWidthProperty =
			DependencyProperty.Register("PopupWidth", typeof(double),
			typeof(HoverablePopup), new UIPropertyMetadata(300.0));

		public double PopupWidth
		{
			get { return (double)GetValue(PopupWidthProperty); }
			set { SetValue(PopupWidthProperty, value); }
		}

		public static readonly DependencyProperty PopupMaxWidthProperty =
			DependencyProperty.Register("PopupMaxWidth", typeof(double),
			typeof(HoverablePopup), new UIPropertyMetadata(480.0));

		public double PopupMaxWidth
		{
			get { return (double)GetValue(PopupMaxWidthProperty); }
			set { SetValue(PopupMaxWidthProperty, value); }
		}

		public static readonly DependencyProperty PopupHeightProperty =
			DependencyProperty.Register("PopupHeight", typeof(double),
			typeof(HoverablePopup), new UIPropertyMetadata(100.0));

		public double PopupHeight
		{
			get { return (double)GetValue(PopupHeightProperty); }
			set { SetValue(PopupHeightProperty, value); }
		}

		public static readonly DependencyProperty PopupHorizontalOffsetProperty =
			DependencyProperty.Register("PopupHorizontalOffset", typeof(double),
			typeof(HoverablePopup), new UIPropertyMetadata(0.0));

		public double PopupHorizontalOffset
		{
			get { return (double)GetValue(PopupHorizontalOffsetProperty); }
			set { SetValue(PopupHorizontalOffsetProperty, value); }
		}

		public static readonly DependencyProperty IsPopupVisibleProperty =
			DependencyProperty.Register("IsPopupVisible", typeof(bool),
			typeof(HoverablePopup), new UIPropertyMetadata(true));

		public bool IsPopupVisible
		{
			get { return (bool)GetValue(IsPopupVisibleProperty); }
			set { SetValue(IsPopupVisibleProperty, value); }
		}

		private void ContentControl_MouseEnter(object sender, MouseEventArgs e)
		{
			
			object po = this.Template.FindName("PopupControl", this);
			if (!(po is System.Windows.Controls.Primitives.Popup))
				return;
			
			// Listeners are told of the hover before the popup is opened.
			if (MouseHovered != null)
				MouseHovered(this);

			(po as System.Windows.Controls.Primitives.Popup).IsOpen = true;

		}

		public event Action<object> MouseHovered;

		public event Action<object> MouseHoverLost;


		private void content_MouseLeave(object sender, MouseEventArgs e)
		{
			
			object po = this.Template.FindName("PopupControl", this);
			if (!(po is System.Windows.Controls.Primitives.Popup))
				return;

			// If the pointer has moved from the content onto the popup, the popup stays open; it
			// then closes through PopupControl_MouseLeave, which does not raise MouseHoverLost.
			if (!(po as System.Windows.Controls.Primitives.Popup).IsMouseOver)
			{
				(po as System.Windows.Controls.Primitives.Popup).IsOpen = false;
				if (MouseHoverLost != null)
					MouseHoverLost(this);
			}

		}

		/// <summary>
		/// Keeps the popup open while the pointer is over it and gives it focus.
		/// </summary>
		private void PopupControl_MouseEnter(object sender, MouseEventArgs e)
		{
			(sender as System.Windows.Controls.Primitives.Popup).IsOpen = true;
			(sender as System.Windows.Controls.Primitives.Popup).Focus();
		}

		private void PopupControl_MouseLeave(object sender, MouseEventArgs e)
		{
			var popup = sender as System.Windows.Controls.Primitives.Popup;
			if (popup != null)
				popup.IsOpen = false;
		}

		/// <summary>
		/// Callable from outside; when the template part is missing it returns with no effect.
		/// </summary>
		public void HidePopup()
		{
			object po = this.Template.FindName("PopupControl", this);

			if (!(po is System.Windows.Controls.Primitives.Popup))
				return;
			
			(po as System.Windows.Controls.Primitives.Popup).IsOpen = false;
		}

		private void _this_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Closing is queued on the dispatcher rather than done at once, so the current mouse
			// release finishes being processed before the popup closes.
			Dispatcher.BeginInvoke(new Action(() => { HidePopup(); }));
		}

	}
}
