/*
 * Shows step-by-step coach-mark tooltips that point a user at parts of the main window for tasks
 * such as creating or sharing a tresor, uploading or sharing a file, or opening the account or
 * admin pages. Each public Show method clears earlier tooltips and then checks view-model state.
 * If a precondition is not met, it hands off to a fallback that points at the control that fixes
 * it: the all-tresors navigation button, the new-tresor button, the tresor list or the cloud
 * browser. Otherwise it paints the target control's look into a rectangle, builds a tooltip from a
 * resource string and positions it with fixed pixel offsets from the control's location. It then
 * passes both to showContent.
 */
using System;


using System.Linq;

using System.Threading.Tasks;

using System.Windows;
using System.Windows.Controls;

using System.Windows.Media;
using System.Windows.Shapes;


using WinGuiV4.Properties;
using WinGuiV4.Windows;
using WinGuiV4.Windows.Components;

using WinGuiV4.Controls;

using WinGuiV4.GuiModel;
using WinGuiV4.ViewModel;

namespace WinGuiV4.ZenlavoModel {
	/// <summary>
	/// The layering is set with Panel.SetZIndex just below int.MaxValue so that higher values draw
	/// on top: a white backing grid at -15, the painted copy of the control at -14, a tooltip
	/// beside content at -11, and a tooltip beside the navigation bar at -10.
	/// </summary>
	public class GamificationHandler : CoachmarkHandler {

		/// <summary>
		/// The host goes to the base handler; the main model is kept to read selection state and
		/// the tresor list before each tooltip is chosen.
		/// </summary>
		public GamificationHandler(WindowHost hst, MainModel main)
			: base(hst) {
			this.mainModel = main;
		}

		/// <summary>
		/// Tells the shared fallbacks which task sent the user there, so showTresorsTab and
		/// showTresorList can pick the matching resource text.
		/// </summary>
		enum FallbackSource {
			CreateTresor,
			ShareFile,
			ShareTresor,
			UploadFile
		};

		/// <summary>
		/// Points at the new-tresor button, or at the tresors tab first when the all-tresors view
		/// is not active.
		/// </summary>
		public async Task ShowNewTresor() {
			closeAllSimpleContents();
			var button = getElement("newTresor") as HoverButton;
			Point pt = getLocation(button);
			MainWindowViewModel dc = button?.DataContext as MainWindowViewModel;
			// A missing button, or one whose DataContext is not the main window view model, shows
			// nothing.
			if (dc == null) {
				return;
			}
			// Creating a tresor needs the all-tresors view, so the user is first led to the tab
			// that opens it.
			if (!dc.AllTresorsSelected) {
				await showTresorsTab(FallbackSource.CreateTresor);
				return;
			}
			// The button's look is copied into a brush so the rectangle shows it above the coach
			// layer, and the white grid behind it keeps that copy from being see-through.
			Brush virtualButtonBrush = createVisualBrushFromItem(button);
			Rectangle recButton = new Rectangle() { Fill = virtualButtonBrush, Width = button.ActualWidth, Height = button.ActualHeight };
			Panel.SetZIndex(recButton, int.MaxValue - 14);
			Grid g = new Grid() {
				Width = button.ActualWidth, Height = button.ActualHeight,
				HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top,
				Margin = new Thickness(pt.X, pt.Y, 0, 0),
				Background = Brushes.White
			};
			Panel.SetZIndex(g, int.MaxValue - 15);
			g.Children.Add(recButton);
			var openSimple2 = generateSimpleContent(Resources.MasteringZenlavo_ToolTip_CreateTresor);
			openSimple2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			openSimple2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			openSimple2.MinWidth = 150;
			openSimple2.MaxWidth = 300;
			openSimple2.ArrowMargin = new Thickness(10, 0, 0, -1);
			Panel.SetZIndex(openSimple2, int.MaxValue - 11);
			// The tooltip starts 30 px below the button's top edge at the same X, so its top-left
			// arrow points up at the button.
			openSimple2.Margin = new Thickness(pt.X, pt.Y + 30, 0, 0);
			showContent(openSimple2, g, true);
		}

		/// <summary>
		/// Only items of type TresorViewModel count as tresors; any other item in TresorList is
		/// ignored, so an empty list or a list of other items gives false.
		/// </summary>
		private bool hasValidTresors() {
			return mainModel.MainWindowVM.TresorsVM.TresorList.Count((c) => c is TresorViewModel) > 0;
		}

		/// <summary>
		/// The checks run in this order: the all-tresors view must be active, at least one tresor
		/// must exist, and the cloud browser content must be present. Only then does the tooltip
		/// point at its upload button.
		/// </summary>
		public async Task ShowUploadFiles() {
			closeAllSimpleContents();
			if (!mainModel.MainWindowVM.AllTresorsSelected) {
				await showTresorsTab(FallbackSource.UploadFile);
				return;
			}
            // With no tresors there is nothing to upload into, so the user is sent to the
            // create-tresor prompt instead.
            if (!hasValidTresors()) {
                await showNewTresorFallback(FallbackSource.UploadFile);
                return;
            }
			var other = getElement("otherbrowse") as ContentControl;
			Grid thegrid = null;
			// Any exception in the lookup, including the one from otherbrowse being absent, is
			// treated like a missing grid and leads to the tresor-list prompt.
			try {
				thegrid = getElement(other.Content as CloudBrowser, "cloudBrowserRealContent") as Grid;
			} catch {
				thegrid = null;
			}
			if (thegrid == null) {
				showTresorList(FallbackSource.UploadFile);
				return;
			}
			var uploadbtn = getElement(other.Content as CloudBrowser, "uploadButton") as HoverButton;
			Point pt = getLocation(uploadbtn);
			Brush virtualButtonBrush = createVisualBrushFromItem(uploadbtn);
			Rectangle recButton = new Rectangle() { Fill = virtualButtonBrush, Width = uploadbtn.ActualWidth, Height = uploadbtn.ActualHeight };
			Panel.SetZIndex(recButton, int.MaxValue - 14);
			Grid g = new Grid() {
				Width = uploadbtn.ActualWidth, Height = uploadbtn.ActualHeight,
				HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top,
				Margin = new Thickness(pt.X, pt.Y, 0, 0),
				Background = Brushes.White
			};
			Panel.SetZIndex(g, int.MaxValue - 15);
			g.Children.Add(recButton);
			var openSimple2 = generateSimpleContent(Resources.MasteringZenlavo_ToolTip_UploadFile);
			openSimple2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			openSimple2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			openSimple2.MinWidth = 150;
			openSimple2.MaxWidth = 300;
			openSimple2.ArrowMargin = new Thickness(10, 0, 0, -1);
			Panel.SetZIndex(openSimple2, int.MaxValue - 11);
			openSimple2.Margin = new Thickness(pt.X, pt.Y + 30, 0, 0);
			showContent(openSimple2, g, true);
		}
		/// <summary>
		/// A file link is offered only for a selected file, so each unmet step goes to its own
		/// prompt. The steps are: the tresors tab, at least one tresor, a selected tresor, and then
		/// a file within that tresor.
		/// </summary>
		public async Task ShowFileLinkSend() {
			closeAllSimpleContents();
			if (!mainModel.MainWindowVM.AllTresorsSelected) {
				await showTresorsTab(FallbackSource.ShareFile);
				return;
			}
            if (!hasValidTresors()) {
                await showNewTresorFallback(FallbackSource.UploadFile);
                return;
            }

            // IsTresorSelected is read from the tresors model's view model, not from the main
            // window view model used above.
            if (!mainModel.TresorsModel.TresorsVM.IsTresorSelected()) {
                await showTresorList(FallbackSource.ShareFile);
                return;
            }

			var operationsGrid = getElement("selectedContentOperationsGrid") as Grid;
			// The first child of the operations grid shows what is selected. A tresor DataContext
			// means no file is chosen yet, so the user is pointed at the cloud browser to pick
			// one.
			if (((operationsGrid?.Children[0] as ContentControl)?.Content as FrameworkElement)?.DataContext is CommonTresorViewModel) {
				showCloudBrowser();
				return;
			}

			// Any other DataContext, including none, ends the method without showing anything.
			if (!(((operationsGrid?.Children[0] as ContentControl)?.Content as FrameworkElement)?.DataContext is FsEntryViewModel)) {

				return;
			}
			FsEntryViewModel fileVM = ((operationsGrid?.Children[0] as ContentControl)?.Content as FrameworkElement)?.DataContext as FsEntryViewModel;
			Point absPoint = getLocation(operationsGrid);
			Brush virtualButtonBrush = createVisualBrushFromItem(operationsGrid);
			// The rectangle stretches vertically from the grid's top and sits against the right
			// edge with the grid's width, so it copies the whole operations column.
			Rectangle recButton = new Rectangle() {
				Fill = virtualButtonBrush, Width = operationsGrid.ActualWidth,
				HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Stretch,
				Margin = new Thickness(0, absPoint.Y, 0, 0)
			};
			Panel.SetZIndex(recButton, int.MaxValue - 15);
			bool isClickable;
            // The method falls back only when IsElementClickable returns false and also reports
            // the element as not clickable; a false return with isClickable true goes on to show
            // the tooltip.
            if (!IsElementClickable(CoachHostWindow, operationsGrid, out isClickable)) {
				if (!isClickable) { //Maybe error occured, so fall back to the tresors tab
					await showTresorsTab(FallbackSource.ShareFile);
					return;
				}
			}
            var openSimple2 = generateSimpleContent(Resources.MasteringZenlavo_ToolTip_ShareFile);
            openSimple2.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            openSimple2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            openSimple2.MinWidth = 150;
            openSimple2.MaxWidth = 300;
            openSimple2.ArrowMargin = new Thickness(190, 0, 0, -1); ;
			Panel.SetZIndex(openSimple2, int.MaxValue - 11);
			// The tooltip's top is set lower for a file that is synced locally. For example, with
			// absPoint.Y = 100, a synced file puts it at 361 and an unsynced file or a null fileVM
			// at 219 + 100 = 319.
			int offsetY = (fileVM?.Host.IsSyncedLocally ?? false) ? 261 : 219;
			// A directory takes the 219 offset whether or not its host is synced.
			if (fileVM is FsDirectoryViewModel) {
				offsetY = 219;
			}
			openSimple2.Margin = new Thickness(0, absPoint.Y + offsetY, 10, 0);
			showContent(openSimple2, recButton, true);

		}

		/// <summary>
		/// Points at the share controls of a selected tresor. The highlight is built before the
		/// selection checks, and those checks decide whether it is used.
		/// </summary>
		public async Task ShowTresorShare() {
			closeAllSimpleContents();
			if (!mainModel.MainWindowVM.AllTresorsSelected) {
				await showTresorsTab(FallbackSource.ShareTresor);
				return;
			}
            if (!hasValidTresors()) {
                await showNewTresorFallback(FallbackSource.UploadFile);
                return;
            }

            // Width falls back to 0 if the grid is not found, so the rectangle can still be made.
            Grid operationsGrid = getElement("selectedContentOperationsGrid") as Grid;
			Point absPoint = getLocation(operationsGrid);
			Brush virtualButtonBrush = createVisualBrushFromItem(operationsGrid);
			Rectangle recButton = new Rectangle() {
				Fill = virtualButtonBrush, Width = operationsGrid?.ActualWidth ?? 0,
				HorizontalAlignment = System.Windows.HorizontalAlignment.Right, VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
				Margin = new Thickness(0, absPoint.Y, 0, 0)
			};
			Panel.SetZIndex(recButton, int.MaxValue - 15);

			// No selected tresor, or a selected file instead of a tresor, sends the user to the
			// tresor list to pick a tresor.
			if (!mainModel.TresorsModel.TresorsVM.IsTresorSelected() || (((operationsGrid?.Children[0] as ContentControl)?.Content as FrameworkElement)?.DataContext is FsEntryViewModel)) {
				await showTresorList(FallbackSource.ShareTresor);
				return;
			}

			// The tooltip is shown only when the selection view model is a CommonTresorViewModel;
			// anything else goes back to the tresors tab.
			if (!(((operationsGrid?.Children[0] as ContentControl)?.Content as FrameworkElement)?.DataContext is CommonTresorViewModel)) {
				await showTresorsTab(FallbackSource.ShareTresor);
				return;
			}
			
			var openSimple2 = generateSimpleContent(Resources.MasteringZenlavo_ToolTip_ShareTresor);
			openSimple2.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
			openSimple2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			openSimple2.MinWidth = 150;
			openSimple2.MaxWidth = 300;
			openSimple2.ArrowMargin = new Thickness(190, 0, 0, -1);
			Panel.SetZIndex(openSimple2, int.MaxValue - 11);
			// This is the same 261 px offset as a synced file in ShowFileLinkSend, measured from
			// the top of the operations grid.
			int offsetY = 261;
			openSimple2.Margin = new Thickness(0, absPoint.Y + offsetY, 10, 0);
			showContent(openSimple2, recButton, true);
		}

		/// <summary>
		/// Points at the account button in the navigation bar, with the tooltip placed above it and
		/// its arrow pointing down.
		/// </summary>
		public async Task ShowVisitMyAccount() {
			closeAllSimpleContents();
			NavigationBar navBar = getElement("navigationBar") as NavigationBar;
			if (navBar == null) {
				return;
			}
			System.Windows.Controls.Primitives.ButtonBase myAccountButton = getElement(navBar.Content as Grid, "MyAccountButton") as System.Windows.Controls.Primitives.ButtonBase;
			Point pt = getLocation(myAccountButton);
			Brush virtualButtonBrush = createVisualBrushFromItem(myAccountButton);
			// Navigation buttons are copied into a fixed 48×48 square at the window's left edge,
			// and only the button's Y position is used.
			Rectangle recButton = new Rectangle() {
				Fill = virtualButtonBrush, Width = 48, Height = 48,
				HorizontalAlignment = System.Windows.HorizontalAlignment.Left, VerticalAlignment = System.Windows.VerticalAlignment.Top,
				Margin = new Thickness(0, pt.Y, 0, 0)
			};
			Panel.SetZIndex(recButton, int.MaxValue - 15);
			// This is the distance from the button's top to the bottom of the host content. It is
			// used as a bottom margin, because the tooltip is aligned to the bottom.
			double maxVert = (CoachHostWindow.Content as FrameworkElement).ActualHeight - pt.Y;
			var openSimple2 = generateSimpleContent(Resources.MasteringZenlavo_ToolTip_VisitMyAccount);
			openSimple2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			openSimple2.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
			openSimple2.MinWidth = 150;
			openSimple2.MaxWidth = 250;
			openSimple2.ArrowDirection = PopupArrowDirection.Bottom;
			openSimple2.ArrowMargin = new Thickness(16, -9, 0, 0);
			Panel.SetZIndex(openSimple2, int.MaxValue - 10);
			// A bottom margin of maxVert - 10 puts the tooltip's lower edge 10 px below the
			// button's top. For example, with a content height of 700 and pt.Y = 600, the margin
			// is 90 and the edge sits at 610.
			openSimple2.Margin = new Thickness(pt.X + 2, 0, 0, maxVert - 10);
			showContent(openSimple2, recButton, true);
		}

		/// <summary>
		/// Uses the same layout as ShowVisitMyAccount but for the admin-center button; the
		/// userAssignMode argument is not read here.
		/// </summary>
		public async Task ShowAdminCenter(bool userAssignMode = false) {
			closeAllSimpleContents();
			NavigationBar navBar = getElement("navigationBar") as NavigationBar;
			if (navBar == null) {
				return;
			}
            Button btn = getElement(navBar.Content as Grid, "AdminCenterButton") as Button;
			Point pt = getLocation(btn);
			Brush virtualButtonBrush = createVisualBrushFromItem(btn);
			Rectangle recButton = new Rectangle() {
				Fill = virtualButtonBrush, Width = 48, Height = 48,
				HorizontalAlignment = System.Windows.HorizontalAlignment.Left, VerticalAlignment = System.Windows.VerticalAlignment.Top,
				Margin = new Thickness(0, pt.Y, 0, 0)
			};
			Panel.SetZIndex(recButton, int.MaxValue - 15);
			var simple = generateSimpleContent(Resources.MasteringZenlavo_ToolTip_VisitAdminCenter);
			simple.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			simple.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
			simple.MinWidth = 150;
			simple.MaxWidth = 250;
			simple.ArrowDirection = PopupArrowDirection.Bottom;
			double maxVert = (CoachHostWindow.Content as FrameworkElement).ActualHeight - pt.Y;
			simple.ArrowMargin = new Thickness(16, -9, 0, 0);
			Panel.SetZIndex(simple, int.MaxValue - 10);
			simple.Margin = new Thickness(pt.X + 2, 0, 0, maxVert - 10);

			showContent(simple, recButton, true);
		}

		/// <summary>
		/// Shared fallback that points at the all-tresors navigation button, with text that names
		/// the task the user started.
		/// </summary>
		private async Task showTresorsTab(FallbackSource fallbackSource) {
			closeAllSimpleContents();
			var navBar = getElement("navigationBar") as NavigationBar;
			if (navBar == null) {
				return;
			}
			System.Windows.Controls.Primitives.ToggleButton allTresorsButton = getElement(navBar.Content as Grid, "AllTresorsButton") as System.Windows.Controls.Primitives.ToggleButton;
			Point pt = getLocation(allTresorsButton);
			Brush virtualButtonBrush = createVisualBrushFromItem(allTresorsButton);
			Rectangle recButton = new Rectangle() {
				Fill = virtualButtonBrush, Width = 48, Height = 48,
				HorizontalAlignment = System.Windows.HorizontalAlignment.Left, VerticalAlignment = System.Windows.VerticalAlignment.Top,
				Margin = new Thickness(0, pt.Y, 0, 0)
			};
			Panel.SetZIndex(recButton, int.MaxValue - 15);
			// The create-tresor text is the default, so a source without its own branch still gets
			// a description.
			string description = Resources.MasteringZenlavo_CreateTresor_NavigateToTresorsTabDescription;
			if (fallbackSource == FallbackSource.CreateTresor) {
				description = Resources.MasteringZenlavo_CreateTresor_NavigateToTresorsTabDescription;
			}  else if (fallbackSource == FallbackSource.ShareTresor) {
				description = Resources.MasteringZenlavo_ShareTresor_NavigateToTresorsTabDescription;
			} else if (fallbackSource == FallbackSource.ShareFile) {
				description = Resources.MasteringZenlavo_ShareFile_NavigateToTresorsTabDescription;
			} else if (fallbackSource == FallbackSource.UploadFile) {
				description = Resources.MasteringZenlavo_UploadFile_NavigateToTresorsTabDescription;
			}
			var simple = generateSimpleContent(description);
			simple.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			simple.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			simple.MinWidth = 150;
			simple.MaxWidth = 200;
			simple.ArrowMargin = new Thickness(16, 0, 0, -1);
			Panel.SetZIndex(simple, int.MaxValue - 10);
			// The tooltip opens 38 px below the button's top, just under the 48 px square, and 2
			// px right of its X.
			simple.Margin = new Thickness(pt.X + 2, pt.Y + 38, 0, 0);
			showContent(simple, recButton, true);
		}
		
		/// <summary>
		/// Same layout as ShowNewTresor, but with the text telling the user to create a tresor
		/// first. Callers use it when hasValidTresors is false.
		/// </summary>
		private async Task showNewTresorFallback(FallbackSource fallbackSource) {
			closeAllSimpleContents();
			var button = getElement("newTresor") as HoverButton;
			Point pt = getLocation(button);
			MainWindowViewModel dc = button?.DataContext as MainWindowViewModel;
			if (dc == null) {
				return;
			}
			if (!dc.AllTresorsSelected) {
				await showTresorsTab(FallbackSource.CreateTresor);
				return;
			}
			Brush virtualButtonBrush = createVisualBrushFromItem(button);
			Rectangle recButton = new Rectangle() { Fill = virtualButtonBrush, Width = button.ActualWidth, Height = button.ActualHeight };
			Panel.SetZIndex(recButton, int.MaxValue - 14);
			Grid g = new Grid() {
				Width = button.ActualWidth, Height = button.ActualHeight,
				HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top,
				Margin = new Thickness(pt.X, pt.Y, 0, 0),
				Background = Brushes.White
			};
			Panel.SetZIndex(g, int.MaxValue - 15);
			g.Children.Add(recButton);
			var openSimple2 = generateSimpleContent(Resources.MasteringZenlavo_FirstCreateTresorFallback);
			openSimple2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			openSimple2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			openSimple2.MinWidth = 150;
			openSimple2.MaxWidth = 300;
			openSimple2.ArrowMargin = new Thickness(10, 0, 0, -1);
			Panel.SetZIndex(openSimple2, int.MaxValue - 11);
			openSimple2.Margin = new Thickness(pt.X, pt.Y + 30, 0, 0);
			showContent(openSimple2, g, true);
		}

		/// <summary>
		/// Points into the tresor list to prompt a tresor selection, without first clearing open
		/// tooltips.
		/// </summary>
		private async Task showTresorList(FallbackSource fallbackSource) {
			TresorList tl = getElement("tresorListComponent") as TresorList;
			if (tl == null) {
				return;
			}
			Point pt = getLocation(tl);
			// A location within 1e-9 of the origin on both axes is taken as no usable position, so
			// nothing is shown.
			if (Math.Abs(pt.X) < 1e-9 && Math.Abs(pt.Y) < 1e-9) {
				return;
			}
			Brush virtualButtonBrush = createVisualBrushFromItem(tl);
			Rectangle recButton = new Rectangle() {
				Fill = virtualButtonBrush, Width = tl.ActualWidth,
				HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Stretch,
				Margin = new Thickness(pt.X, pt.Y, 0, 0)
			};
			Panel.SetZIndex(recButton, int.MaxValue - 15);
			string description = Resources.MasteringZenlavo_ShareTresor_SelectTresor;
			if (fallbackSource == FallbackSource.ShareTresor) {
				description = Resources.MasteringZenlavo_ShareTresor_SelectTresor;
			} else if (fallbackSource == FallbackSource.ShareFile) {
				description = Resources.MasteringZenlavo_ShareFile_SelectTresor;
			} else if (fallbackSource == FallbackSource.UploadFile) {
				description = Resources.MasteringZenlavo_UploadFile_SelectTresor;
			}
			var openSimple2 = generateSimpleContent(description);
			openSimple2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			openSimple2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			openSimple2.MinWidth = 150;
			openSimple2.MaxWidth = 300;
			openSimple2.ArrowMargin = new Thickness(10, 0, 0, -1);
			Panel.SetZIndex(openSimple2, int.MaxValue - 11);
			// SelectFirstTresor is called before the tooltip's top is worked out from
			// tresorListOffset.
			SelectFirstTresor();
			// The tooltip sits 96 px below the list top plus 48 px per step of tresorListOffset,
			// capped at 150 px above the list's bottom. For example, pt.Y = 50 and a height of 400
			// give a cap of 300: an offset of 2 gives 242, and an offset of 5 gives 386, which is
			// capped to 300.
			double prop1 = pt.Y + 96 + tresorListOffset * 48,
				maxVert = tl.ActualHeight + pt.Y - 150;
			double minOf = Math.Min(prop1, maxVert);
			openSimple2.Margin = new Thickness(pt.X + 15, minOf, 10, 0);
			showContent(openSimple2, recButton, true);
		}

		/// <summary>
		/// Asks the user to pick a file in the cloud browser. It is used when a tresor, not a file,
		/// is selected.
		/// </summary>
		private async Task showCloudBrowser() {
			closeAllSimpleContents();
			var otherBrowse = getElement("otherbrowse") as ContentControl;
            MainWindowViewModel mainWindowVM = otherBrowse?.DataContext as MainWindowViewModel;
			if (mainWindowVM == null) {
				return;
			}
			if (!mainWindowVM.AllTresorsSelected) {
				await showTresorsTab(FallbackSource.ShareFile);
				return;
			}
			Grid cloudBrowserGrid = null;
			try {
				cloudBrowserGrid = getElement(otherBrowse.Content as CloudBrowser, "cloudBrowserRealContent") as Grid;
			} catch {
				cloudBrowserGrid = null;
			}
			// When the real browser content is missing or its lookup threw, the empty-browser grid
			// is highlighted instead.
			if (cloudBrowserGrid == null) {
				cloudBrowserGrid = getElement("emptyCloudBrowser") as Grid;
			}
			Point pt = getLocation(cloudBrowserGrid);
			Brush virtualButtonBrush = createVisualBrushFromItem(cloudBrowserGrid);
			// The rectangle stretches to fill the host, but its right margin keeps the right-hand
			// 220 px free of the copied image.
			int someOffset = 220;
			Rectangle recButton = new Rectangle() {
				Fill = virtualButtonBrush,
				HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
				Margin = new Thickness(pt.X, pt.Y, someOffset, 0),
            };
			Panel.SetZIndex(recButton, int.MaxValue - 15);
			var openSimple2 = generateSimpleContent(Resources.MasteringZenlavo_SelectFileDescription);
			openSimple2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			openSimple2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			openSimple2.MinWidth = 150;
			openSimple2.MaxWidth = 300;
			openSimple2.ArrowMargin = new Thickness(10, 0, 0, -1);
			Panel.SetZIndex(openSimple2, int.MaxValue - 11);
			// The tooltip is placed 30 px right of and 140 px below the browser's top-left corner.
			openSimple2.Margin = new Thickness(pt.X + 30, pt.Y + 140, 0, 0);
			showContent(openSimple2, recButton, true);
		}


		/// <summary>
		/// Clears every open tooltip and ignores any exception from doing so, so callers can use it
		/// during teardown without guarding it.
		/// </summary>
		public void CloseAll() {
			try {
				closeAllSimpleContents();
			} catch {}
		}

	}


}
