// Stand-in for the maker's Algorithmia library: only the members the project calls.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRINENOR.Tools.Algorithmia.GeneralDataStructures
{
	/// <summary>
	/// Dictionary which stores a set of values per key.
	/// </summary>
	[Serializable]
	public class MultiValueDictionary<TKey, TValue> : Dictionary<TKey, HashSet<TValue>>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MultiValueDictionary{TKey, TValue}"/> class.
		/// </summary>
		public MultiValueDictionary()
		{
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected MultiValueDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Adds the value to the set of the key, creating the set when the key is new.
		/// </summary>
		public void Add(TKey key, TValue value)
		{
			GetOrCreateSet(key).Add(value);
		}

		/// <summary>
		/// Adds the values to the set of the key.
		/// </summary>
		public void AddRange(TKey key, IEnumerable<TValue> values)
		{
			HashSet<TValue> set = GetOrCreateSet(key);
			foreach(TValue value in values)
			{
				set.Add(value);
			}
		}

		/// <summary>
		/// Determines whether the set of the key contains the value.
		/// </summary>
		public bool ContainsValue(TKey key, TValue value)
		{
			HashSet<TValue> set;
			return TryGetValue(key, out set) && set.Contains(value);
		}

		/// <summary>
		/// Removes the value from the set of the key. A key whose set becomes empty is removed.
		/// </summary>
		public void Remove(TKey key, TValue value)
		{
			HashSet<TValue> set;
			if(!TryGetValue(key, out set))
			{
				return;
			}
			set.Remove(value);
			if(set.Count == 0)
			{
				Remove(key);
			}
		}

		/// <summary>
		/// Gets the stored set of values of the key. For a missing key: a new empty set when
		/// <paramref name="returnEmptySet"/> is true, else null.
		/// </summary>
		public HashSet<TValue> GetValues(TKey key, bool returnEmptySet)
		{
			HashSet<TValue> set;
			if(!TryGetValue(key, out set) && returnEmptySet)
			{
				set = new HashSet<TValue>();
			}
			return set;
		}

		/// <summary>
		/// Gets the set of the key, storing a new one when the key is missing.
		/// </summary>
		private HashSet<TValue> GetOrCreateSet(TKey key)
		{
			HashSet<TValue> set;
			if(!TryGetValue(key, out set))
			{
				set = new HashSet<TValue>();
				this[key] = set;
			}
			return set;
		}
	}
}
