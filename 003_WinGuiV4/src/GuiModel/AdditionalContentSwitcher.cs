using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using DotNetApiInterface;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The content beside the tresor list of the main window (a tresor's cloud browser, the recents, the pending items...) and
    /// the panel of the selected item. Switching the content destroys the model of the content it replaces.
    /// </summary>
    public class AdditionalContentSwitcher
    {
        private readonly MainWindowViewModel mainWindowVM;
        private readonly List<ISelectedContentHost> selectables = new List<ISelectedContentHost>();
        private DestroyableTaskGuard currentModel;

        public AdditionalContentSwitcher(MainWindowViewModel mainWindowVM)
        {
            this.mainWindowVM = mainWindowVM;
        }

        /// <summary>The tresor whose content is shown (null when the content is no tresor's).</summary>
        public IRuntimeId CurrentTresorId { get; private set; }

        public void SwitchContent(DestroyableTaskGuard model, UserControl view, IRuntimeId tresorId)
        {
            var old = currentModel;
            currentModel = model;
            CurrentTresorId = tresorId;
            mainWindowVM.AdditionalContent = view;
            if (old != null && old != model)
                old.DestroyAsync();
        }

        /// <summary>Removes the content and the panel of its selected item, and destroys its model; blocking waits for that at most timeoutMs.</summary>
        public void UnloadContent(bool blocking, int timeoutMs)
        {
            var old = currentModel;
            currentModel = null;
            CurrentTresorId = null;
            mainWindowVM.AdditionalContent = null;
            mainWindowVM.SelectedContentOperations = null;
            if (old == null)
                return;
            Task destroy = old.DestroyAsync();
            if (blocking)
                destroy.Wait(timeoutMs);
        }

        /// <summary>Shows the panel of the selected item.</summary>
        public void ChangeSelected(UserControl selectedPanel)
        {
            mainWindowVM.SelectedContentOperations = selectedPanel;
        }

        public void RegisterSelectable(ISelectedContentHost host)
        {
            if (!selectables.Contains(host))
                selectables.Add(host);
        }

        /// <summary>The host goes away: its selection is no longer shown.</summary>
        public void UnregisterSelectable(ISelectedContentHost host)
        {
            if (!selectables.Remove(host))
                return;
            var panel = mainWindowVM.SelectedContentOperations as UserControl;
            if (panel != null && host.GetSelectedContent() != null && panel.DataContext == host.GetSelectedContent())
                mainWindowVM.SelectedContentOperations = null;
        }
    }
}
