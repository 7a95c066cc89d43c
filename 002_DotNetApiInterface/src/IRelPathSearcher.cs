using System;

namespace DotNetApiInterface
{
    /// <summary>
    /// The pattern and result limit are fixed when ITresorHandlerTransactions.CreateRelPathSearcher
    /// creates this object; Search takes only a progress provider.
    /// </summary>
    public interface IRelPathSearcher : ICoreObject, IDisposable
    {
        /// Start searching for l_ResultLimit number of results which match the wild card
        /// search pattern (i_Pattern). Similar to a Google search, the asterisk(*) matches
        /// any sequence of characters. It scans the given Tresor :TresorId - and all its subfolders.
        void Search(IProgressProvider pp);

        /// @return A editable set of search result, which can be used both in local, and cloud
        ///         drive view (i.e. in con browser) for searching within Tresors.
        IConstSetWithEvent<SearchResult> GetResults();
    };
}
