// Stand-in for the maker's BCLExtensions library: only the members the project calls.
using System;
using System.ComponentModel;

namespace BRINENOR.Tools.BCLExtensions.SystemRelated
{
	/// <summary>
	/// Extension methods which raise events; a null handler is a no-op.
	/// </summary>
	public static class EventExtensions
	{
		/// <summary>
		/// Raises the event with empty arguments.
		/// </summary>
		public static void RaiseEvent(this EventHandler handler, object sender)
		{
			handler?.Invoke(sender, EventArgs.Empty);
		}

		/// <summary>
		/// Raises the event with the arguments given.
		/// </summary>
		public static void RaiseEvent<T>(this EventHandler<T> handler, object sender, T arguments)
			where T : EventArgs
		{
			handler?.Invoke(sender, arguments);
		}

		/// <summary>
		/// Raises the property changed event for the property named.
		/// </summary>
		public static void RaiseEvent(this PropertyChangedEventHandler handler, object sender, string propertyName)
		{
			handler?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
		}
	}
}
