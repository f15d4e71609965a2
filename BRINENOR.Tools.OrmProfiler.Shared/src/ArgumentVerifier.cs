using System;

namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Class which performs basic checks on arguments at method entry. If a check fails, it throws a suitable exception.
	/// </summary>
	public static class ArgumentVerifier
	{
		/// <summary>
		/// Verifies if the argument passed isn't null.
		/// </summary>
		/// <param name="argument">The argument.</param>
		/// <param name="name">Name value to use in the exception text.</param>
		/// <exception cref="ArgumentNullException">Thrown when argument is null</exception>
		public static void CantBeNull(object argument, string name)
		{
			// A null argument fails here with an ArgumentNullException that carries the name given
			// by the caller.
			if (argument == null)
			{
				throw new ArgumentNullException(name);
			}
		}


		/// <summary>
		/// Verifies if check done inside checkFunc() returns true
		/// </summary>
		/// <param name="checkFunc">The check func.</param>
		/// <param name="argument">The argument.</param>
		/// <param name="formattedError">The formatted error.</param>
		/// <exception cref="ArgumentException">When argument check failed</exception>
		public static void ShouldBeTrue<T>(Func<T, bool> checkFunc, T argument, string formattedError)
		{
			// checkFunc is checked first, so a null delegate gives an ArgumentNullException naming
			// "checkFunc" rather than a NullReferenceException on the call below.
			CantBeNull(checkFunc, "checkFunc");
			if (!checkFunc(argument))
			{
				// formattedError is used as the whole message; no parameter name is attached.
				throw new ArgumentException(formattedError);
			}
		}
	}
}
