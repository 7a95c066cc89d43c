/*
 * Sorts an ObservableCollection in place, ascending or descending, by a caller-supplied
 * Comparison. It builds a sorted copy with OrderBy, then moves each item to its target index, so
 * observers see Move notifications instead of a rebuilt collection. The two internal comparer
 * classes wrap the delegate as an IComparer for OrderBy.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System;
using System.Collections.Generic;

namespace WinGuiV4.Utilities
{
    public static class CollectionSorter
    {
        public static void Sort<T>(this ObservableCollection<T> collection, Comparison<T> comparison)
        {
            var sortableList = new Comparer<T>(comparison);
            List<T> sorted = collection.OrderBy(x => x, sortableList).ToList();
            // Pass i finds where sorted[i] now sits and moves it to index i, so the front of the
            // collection fills in sorted order one slot per pass.
            for (int i = 0; i < sorted.Count(); i++)
                collection.Move(collection.IndexOf(sorted[i]), i);
        }

        public static void DescendingSort<T>(this ObservableCollection<T> collection, Comparison<T> comparison)
        {
            var sortableList = new ReverseComparer<T>(comparison);
            List<T> sorted = collection.OrderBy(x => x, sortableList).ToList();
            for (int i = 0; i < sorted.Count(); i++)
                collection.Move(collection.IndexOf(sorted[i]), i);
        }
    }

    internal class Comparer<T> : IComparer<T>
    {
        private readonly Comparison<T> comparison;
        public Comparer(Comparison<T> comparison)
        {
            this.comparison = comparison;
        }

        public int Compare(T x, T y)
        {
            return this.comparison.Invoke(x, y);
        }
    }

    internal class ReverseComparer<T> : IComparer<T>
    {
        private readonly Comparison<T> comparison;
        public ReverseComparer(Comparison<T> comparison)
        {
            this.comparison = comparison;
        }

        public int Compare(T x, T y)
        {
            // Negating the result flips the order: if the comparison returns 1 for x after y, this
            // returns -1 and OrderBy puts x first.
            return -this.comparison.Invoke(x, y);
        }
    }

    class CollectionHelpers
    {
    }
}
