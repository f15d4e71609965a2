// Stand-in for the maker's Algorithmia library: only the members the project calls.
using System;

namespace BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments
{
	/// <summary>
	/// Event arguments which carry a single value.
	/// </summary>
	public class ContainerEventArgs<T> : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ContainerEventArgs{T}"/> class.
		/// </summary>
		public ContainerEventArgs(T value)
		{
			this.Value = value;
		}

		/// <summary>
		/// Gets the value carried by these arguments.
		/// </summary>
		public T Value { get; private set; }
	}
}
