/*
 * Switches a search box between a collapsed look (light gray, no border) and an expanded look
 * (white, blue border). It raises Expanded or Collapsed on each switch and keeps IsExpanded in
 * step. Pressing the mouse on the control or its text block expands it and moves keyboard focus
 * into ContentTextBox. The text box losing focus collapses it and keeps the typed text, while the
 * button or Escape also clears SearchedText. Dependency properties hold the margins, font size,
 * placeholder text, searched text and length limit, each with a default.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// Interaction logic for ZenlavoSearchBox.xaml
    /// </summary>
    public partial class ZenlavoSearchBox : UserControl
    {
        public static readonly DependencyProperty InnerMarginProperty = DependencyProperty.Register(
        "InnerMargin", typeof(Thickness), typeof(ZenlavoSearchBox), new PropertyMetadata(new Thickness(-4, 0, 0, 2)));
        public static readonly DependencyProperty InnerMarginInnerTextProperty = DependencyProperty.Register(
        "InnerMarginInnerText", typeof(Thickness), typeof(ZenlavoSearchBox), new PropertyMetadata(new Thickness(0, 0, 0, 0)));
        public static readonly DependencyProperty SearchFontSizeProperty = DependencyProperty.Register(
        "SearchFontSize", typeof(double), typeof(ZenlavoSearchBox), new PropertyMetadata(11.0));
        public static readonly DependencyProperty EmptyStateTextProperty = DependencyProperty.Register(
        "EmptyStateText", typeof(string), typeof(ZenlavoSearchBox), new PropertyMetadata("Search"));
        public static readonly DependencyProperty SearchedTextProperty = DependencyProperty.Register(
        "SearchedText", typeof(string), typeof(ZenlavoSearchBox), new PropertyMetadata(""));
        public static readonly DependencyProperty MaxSearchLengthProperty = DependencyProperty.Register(
       "MaxSearchLength", typeof(int), typeof(ZenlavoSearchBox), new PropertyMetadata(30));

        public ZenlavoSearchBox()
        {            
            InitializeComponent();
            // Handlers are attached on Loaded and detached on Unloaded, so each attach is matched
            // by a detach.
            Loaded += ZenlavoSearchBox_Loaded;
            Unloaded += ZenlavoSearchBox_Unloaded;
        }

        private void ZenlavoSearchBox_Loaded(object sender, RoutedEventArgs e)
        {
            ContentTextBox.LostKeyboardFocus += ContentTextBox_LostKeyboardFocus;
            ContentTextBox.LostFocus += ContentTextBox_LostFocus;
            // Any mouse button pressed anywhere on the control expands it.
            MouseDown += ZenlavoSearchBox_PreviewMouseDown;
        }

        private void ZenlavoSearchBox_Unloaded(object sender, RoutedEventArgs e)
        {
            ContentTextBox.LostKeyboardFocus -= ContentTextBox_LostKeyboardFocus;
            ContentTextBox.LostFocus -= ContentTextBox_LostFocus;
            MouseDown -= ZenlavoSearchBox_PreviewMouseDown;
            Unloaded -= ZenlavoSearchBox_Unloaded;
            PreviewKeyDown -= _this_PreviewKeyDown;
        }

        private void ZenlavoSearchBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            expand();
        }

        /// <summary>
        /// Both focus events lead to the same collapse, so one focus change can raise Collapsed
        /// twice.
        /// </summary>
        private void ContentTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            loseFocus();
        }

        private void ContentTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            loseFocus();
        }

        private void loseFocus()
        {
            setLostFocusColor();
        }

        public bool IsExpanded
        {
            get;
            set;
        }

        private void setLostFocusColor()
        {
            // Collapsed is raised before IsExpanded is set to false, so handlers still see true.
            if (Collapsed != null)
                Collapsed(this, new EventArgs());
            IsExpanded = false;

            // Looks the brushes up in the application resources with "as", so a missing key gives
            // a null brush instead of an exception.
            MainGrid.Background = App.Current.Resources["ZenlavoEvenLighterGray"] as SolidColorBrush;
            MainGrid.BorderThickness = new Thickness(0.0);
            // A margin of 2 with no border takes the same space as the expanded border of 2 with
            // no margin, so the layout does not shift between states.
            MainGrid.Margin = new Thickness(2.0);
            MainGrid.BorderBrush = App.Current.Resources["ZenlavoEvenLighterGray"] as SolidColorBrush;
            setPathColor(App.Current.Resources["ZenlavoDarkerLightGray"] as SolidColorBrush);
        }

        private void setGainFocusColor()
        {
            // Expanded is raised before IsExpanded is set to true, so handlers still see false.
            if (Expanded != null)
                Expanded(this, new EventArgs());
            IsExpanded = true;

            MainGrid.Background = Brushes.White;
            MainGrid.BorderThickness = new Thickness(2.0);
            MainGrid.Margin = new Thickness(0.0);
            MainGrid.BorderBrush = App.Current.Resources["ZenlavoBlue"] as SolidColorBrush;
            // The icon paths keep the same stroke in both states; only the grid changes.
            setPathColor(App.Current.Resources["ZenlavoDarkerLightGray"] as SolidColorBrush);
        }

        public Thickness InnerMargin
        {
            get { return (Thickness)GetValue(InnerMarginProperty); }
            set { SetValue(InnerMarginProperty, value); }
        }

        public Thickness InnerMarginInnerText
        {
            get { return (Thickness)GetValue(InnerMarginInnerTextProperty); }
            set { SetValue(InnerMarginInnerTextProperty, value); }
        }

        public double SearchFontSize
        {
            get { return (double)GetValue(SearchFontSizeProperty); }
            set { SetValue(SearchFontSizeProperty, value); }
        }

        public string EmptyStateText
        {
            get { return (string)GetValue(EmptyStateTextProperty); }
            set { SetValue(EmptyStateTextProperty, value); }
        }

        public string SearchedText
        {
            get { return (string)GetValue(SearchedTextProperty); }
            set { SetValue(SearchedTextProperty, value); }
        }

        public int MaxSearchLength
        {
            get { return (int)GetValue(MaxSearchLengthProperty); }
            set { SetValue(MaxSearchLengthProperty, value); }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only moves focus into the text box and does not restyle; restyling is left to the
            // expand path.
            ContentTextBox.Focus();
            Keyboard.Focus(ContentTextBox);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Marking the click handled keeps it from bubbling up as a MouseDown that would expand
            // the box again.
            e.Handled = true;
            collapse();
            MainGrid.Focus();
        }

        private void collapse()
        {
            // Clears the text before restyling, so listeners to Collapsed already see an empty
            // search.
            SearchedText = "";
            setLostFocusColor();
        }

        public event EventHandler Expanded;
        public event EventHandler Collapsed;

        /// <summary>
        /// Lets other code in the assembly open the box the same way a mouse press does.
        /// </summary>
        internal void Expand()
        {
            expand();
        }

        private void expand()
        {
            // Focus is set before the restyle, so the text box is ready for typing when Expanded
            // is raised.
            ContentTextBox.Focus();
            Keyboard.Focus(ContentTextBox);
            setGainFocusColor();
        }

        private void setPathColor(Brush brush)
        {
            Path1.Stroke = brush;
            Path2.Stroke = brush;
        }

        private void _this_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                collapse();
                // Moving focus to the grid takes it away from the text box, which can also raise
                // the lost-focus collapse.
                MainGrid.Focus();
            }
        }

        private void TextBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the text block expands the box directly, the same as a press on the
            // control.
            expand();
        }
    }
}
