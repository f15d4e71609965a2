// Stand-in for the maker's Algorithmia library: only the members the project calls.
using System;
using System.Collections.Generic;

namespace BRINENOR.Tools.Algorithmia
{
	/// <summary>
	/// The sort algorithms which can be asked for.
	/// </summary>
	public enum SortAlgorithm
	{
		/// <summary>Shell sort: in place.</summary>
		ShellSort
	}

	/// <summary>
	/// The direction of a sort.
	/// </summary>
	public enum SortDirection
	{
		/// <summary>Smallest first.</summary>
		Ascending,
		/// <summary>Largest first.</summary>
		Descending
	}
}

namespace BRINENOR.Tools.Algorithmia.Sorting
{
	/// <summary>
	/// Sort extension methods for lists.
	/// </summary>
	public static class SortingExtensions
	{
		/// <summary>
		/// Sorts the list in place with the algorithm and direction given, using the comparison.
		/// </summary>
		public static void Sort<T>(this IList<T> toSort, SortAlgorithm algorithm, SortDirection direction, Comparison<T> comparison)
		{
			int sign = direction == SortDirection.Ascending ? 1 : -1;
			// shell sort with the gap sequence n/2, n/4, ..., 1
			for(int gap = toSort.Count / 2; gap > 0; gap /= 2)
			{
				for(int i = gap; i < toSort.Count; i++)
				{
					T current = toSort[i];
					int j = i;
					for(; j >= gap && sign * comparison(toSort[j - gap], current) > 0; j -= gap)
					{
						toSort[j] = toSort[j - gap];
					}
					toSort[j] = current;
				}
			}
		}
	}
}
