using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Class containing essential call stack information. 
	/// </summary>
	[Serializable]
	public class StackFrameInfo
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="toWrap">The to wrap.</param>
		public StackFrameInfo(StackFrame toWrap)
		{
			ArgumentVerifier.CantBeNull(toWrap, "toWrap");
			// Defaults stay empty strings when the frame has no method.
			this.Type = string.Empty;
			this.File = string.Empty;
			this.PackageVersion = string.Empty;
			this.Method = toWrap.GetMethod();
			if(this.Method != null)
			{
				Type frameType = this.Method.ReflectedType;
				Assembly packageAssembly = Assembly.GetAssembly(frameType);
				// Only the file name is kept; with no debug symbols GetFileName returns null and
				// File becomes null.
				this.File = Path.GetFileName(toWrap.GetFileName());
				this.PackageVersion = packageAssembly.FullName;
				// Type uses DeclaringType, while PackageVersion uses ReflectedType's assembly, so
				// an inherited method can report a base type with a derived type's assembly.
				this.Type = this.Method.DeclaringType.ToString();
			}
		}
		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		public string Type { get; set; }

		/// <summary>
		/// Gets or sets the method.
		/// </summary>
		public MethodBase Method { get; set; }

		/// <summary>
		/// Gets or sets the file the frame method is declared in.
		/// </summary>
		public string File { get; set; }

		/// <summary>
		/// Gets or sets the package version.
		/// </summary>
		public string PackageVersion { get; set; }
		#endregion
	}
}
