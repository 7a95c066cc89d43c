using System;
using System.Windows;
using System.Windows.Controls;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// The place the cloud browser shows: the tresor's name, then each folder of RelPath down to the open one.
    /// A click on one raises SubRelPathClicked with that folder's rel path ("" for the tresor).
    /// </summary>
    public class ZenlavoClickablePath : WrapPanel
    {
        public string RootName
        {
            get { return (string) GetValue(RootNameProperty); }
            set { SetValue(RootNameProperty, value); }
        }

        public static readonly DependencyProperty RootNameProperty = DependencyProperty.Register(
            "RootName", typeof (string), typeof (ZenlavoClickablePath),
            new PropertyMetadata(null, (d, e) => ((ZenlavoClickablePath) d).rebuild()));

        public string RelPath
        {
            get { return (string) GetValue(RelPathProperty); }
            set { SetValue(RelPathProperty, value); }
        }

        public static readonly DependencyProperty RelPathProperty = DependencyProperty.Register(
            "RelPath", typeof (string), typeof (ZenlavoClickablePath),
            new PropertyMetadata(null, (d, e) => ((ZenlavoClickablePath) d).rebuild()));

        public event Action<object, string> SubRelPathClicked;

        private void rebuild()
        {
            Children.Clear();
            addPart(RootName, "");
            string relPath = RelPath ?? "";
            int start = 0;
            while (start < relPath.Length)
            {
                int end = relPath.IndexOfAny(new[] { '\\', '/' }, start);
                if (end < 0)
                    end = relPath.Length;
                if (end > start)
                {
                    Children.Add(new TextBlock { Text = "›", Margin = new Thickness(4, 0, 4, 0), VerticalAlignment = VerticalAlignment.Center });
                    addPart(relPath.Substring(start, end - start), relPath.Substring(0, end));
                }
                start = end + 1;
            }
        }

        private void addPart(string name, string partRelPath)
        {
            var part = new Button { Content = name };
            part.Click += (s, e) => SubRelPathClicked?.Invoke(this, partRelPath);
            Children.Add(part);
        }
    }
}
