// Stand-in for the maker's Algorithmia library: only the members the project calls.
using System;

namespace BRINENOR.Tools.Algorithmia.GeneralDataStructures
{
	/// <summary>
	/// A mutable pair of two values.
	/// </summary>
	[Serializable]
	public class Pair<T1, T2>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Pair{T1, T2}"/> class.
		/// </summary>
		public Pair(T1 value1, T2 value2)
		{
			this.Value1 = value1;
			this.Value2 = value2;
		}

		/// <summary>Gets or sets the first value.</summary>
		public T1 Value1 { get; set; }
		/// <summary>Gets or sets the second value.</summary>
		public T2 Value2 { get; set; }
	}
}
