using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The members of CloudBrowserModel that its parts call and no part holds.
    /// </summary>
    internal partial class CloudBrowserModel
    {
        public event Action<ISelectedContentOperator> SelectionChanged;

        public ISelectedContentOperator GetSelectedContent()
        {
            return CloudBrowserVM.MySelectedItem;
        }
    }
}
