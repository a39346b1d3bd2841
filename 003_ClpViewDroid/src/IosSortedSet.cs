/*
 * Implements BDSortedSet by wrapping a .NET SortedSet, so items enumerate in ascending order under
 * the default comparer.
 */
using System.Collections;
using System.Collections.Generic;
using ClpCore.Platform;
namespace ClpView.Droid
{
	public class IosSortedSet<T> : BDSortedSet<T>
	{

		readonly SortedSet<T> _set = new SortedSet<T> ();

		public IosSortedSet ()
		{
		}


		public bool Add (T item)
		{
			// Returns false and leaves the set unchanged when an equal item is already present.
			return _set.Add (item);
		}

        public IEnumerator<T> GetEnumerator()
        {
            return _set.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
