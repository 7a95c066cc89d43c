using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The file search of the tresor list: the files of the synced tresors whose name holds the search text (or, inverted,
    /// does not), shown in the list a page at a time (the next page when the list is scrolled to its end).
    /// </summary>
    public class FileSearcher : DestroyableTaskGuard
    {
        private const int PageSize = 50;

        /// <summary>The search that runs now (a new search destroys it).</summary>
        public static FileSearcher oldFileSearcher;

        private readonly TresorsModel tresorsModel;
        private readonly UserSpecificObjects currentUser;
        private IEnumerator<FileSearchResultViewModel> results;

        public FileSearcher(TresorsModel tresorsModel, UserSpecificObjects currentUser)
            : base(false)
        {
            this.tresorsModel = tresorsModel;
            this.currentUser = currentUser;
        }

        /// <summary>Starts the search: removes the results of the former search and shows the first page.</summary>
        public void LazySearchFragment(string fragment, bool invertSelection)
        {
            var tresors = tresorsModel.TresorsVM.TresorList.OfType<TresorViewModel>()
                .Where(x => x.IsSyncOn && !string.IsNullOrEmpty(x.Path) && Directory.Exists(x.Path)).ToList();
            results = find(tresors, fragment, invertSelection).GetEnumerator();
            tresorsModel.RunOnGui(() =>
            {
                foreach (var old in tresorsModel.TresorsVM.TresorList.OfType<FileSearchResultViewModel>().ToList())
                    tresorsModel.TresorsVM.TresorList.Remove(old);
            }, DispatcherPriority.Normal);
            LoadMore();
        }

        /// <summary>Shows the next page of results.</summary>
        public void LoadMore()
        {
            var enumerator = results;
            if (enumerator == null)
                return;
            DoTaskAsync(() =>
            {
                var page = new List<FileSearchResultViewModel>();
                lock (enumerator)
                {
                    while (page.Count < PageSize && GlobalCanRunProvider.CanRun() && enumerator.MoveNext())
                        page.Add(enumerator.Current);
                }
                if (page.Count == 0)
                    return;
                tresorsModel.RunOnGui(() =>
                {
                    if (oldFileSearcher != this)
                        return;
                    foreach (var item in page)
                        tresorsModel.TresorsVM.TresorList.Add(item);
                }, DispatcherPriority.ApplicationIdle);
            });
        }

        private IEnumerable<FileSearchResultViewModel> find(List<TresorViewModel> tresors, string fragment, bool invertSelection)
        {
            foreach (var tresor in tresors)
            {
                foreach (var file in enumerateFiles(tresor.Path))
                {
                    var name = Path.GetFileName(file);
                    if (string.Equals(name, "desktop.ini", StringComparison.OrdinalIgnoreCase))
                        continue;
                    bool matches = name.IndexOf(fragment, StringComparison.CurrentCultureIgnoreCase) >= 0;
                    if (matches != invertSelection)
                        yield return new FileSearchResultViewModel(name, tresorsModel.TresorsVM, tresor.Id, tresor.Name, file) { Dispatcher = tresorsModel.TresorsVM.Dispatcher };
                }
            }
        }

        private static IEnumerable<string> enumerateFiles(string root)
        {
            var pending = new Stack<string>();
            pending.Push(root);
            while (pending.Count > 0)
            {
                var current = pending.Pop();
                string[] currentFiles;
                string[] subDirectories;
                try
                {
                    currentFiles = Directory.GetFiles(current);
                    subDirectories = Directory.GetDirectories(current);
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (var file in currentFiles)
                    yield return file;
                foreach (var subDirectory in subDirectories)
                    pending.Push(subDirectory);
            }
        }

        public override void Dispose()
        {
            results = null;
        }
    }
}
