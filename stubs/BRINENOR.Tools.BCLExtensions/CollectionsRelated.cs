// Stand-in for the maker's BCLExtensions library: only the members the project calls.
using System.Collections.Generic;

namespace BRINENOR.Tools.BCLExtensions.CollectionsRelated
{
	/// <summary>
	/// Extension methods for collections.
	/// </summary>
	public static class CollectionExtensions
	{
		/// <summary>
		/// Gets the value of the key, or the default of the value type when the key is missing.
		/// </summary>
		public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key)
		{
			TValue toReturn;
			source.TryGetValue(key, out toReturn);
			return toReturn;
		}

		/// <summary>
		/// Adds all values to the collection.
		/// </summary>
		public static void AddRange<T>(this ICollection<T> destination, IEnumerable<T> values)
		{
			foreach(T value in values)
			{
				destination.Add(value);
			}
		}
	}
}
