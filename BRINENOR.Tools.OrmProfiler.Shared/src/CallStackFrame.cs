using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;


namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Class which represents one call stack frame in the call-stack in the stack provided. Simple bit bag
	/// </summary>
	[Serializable]
	public class CallStackFrame
	{
		#region Class Member Declarations
		/// <summary>
		/// The cached text is not serialized, so after deserialization the field is null. ToString
		/// rebuilds it because IsNullOrEmpty covers null as well as empty.
		/// </summary>
		[NonSerialized]
		private string _textualRepresentation = string.Empty;
		#endregion


		/// <summary>
		/// Initializes a new instance of the <see cref="CallStackFrame"/> class
		/// </summary>
		/// <param name="frame">The frame.</param>
		public CallStackFrame(StackFrame frame)
		{
			var thisMethod = frame.GetMethod();
			// Names are interned so that many frames of the same methods share one string instance
			// instead of holding copies.
			this.DeclaringTypeName = Intern(thisMethod.DeclaringType.FullName);
			// Namespace is null for types in the global namespace, so an empty string is stored in
			// its place.
			this.DeclaringTypeNamespace = Intern(thisMethod.DeclaringType.Namespace ?? string.Empty);
			this.MethodName = Intern(thisMethod.Name);

			var parameters = thisMethod.GetParameters();
			this.NumberOfParameters = parameters.Length;
			var signature = new List<string>();
			foreach(var parameter in parameters)
			{
				signature.Add(parameter.ParameterType.Name);
			}
			// Only short type names are joined, e.g. (int, string) gives "Int32, String". A method
			// without parameters gives an empty string.
			this.Signature = Intern(signature.Count > 0 ? String.Join(", ", signature.ToArray()) : string.Empty);
			
			// GetFileName returns null when no debug symbols are available, and Intern passes that
			// null through. Line and column are then 0.
			this.FileName = Intern(frame.GetFileName());
			this.LineNumber = frame.GetFileLineNumber();
			this.ColumnNumber = frame.GetFileColumnNumber();
			this.ILOffset = frame.GetILOffset();
		}


		#region Overrides
		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			var toCompareTo = obj as CallStackFrame;
			if(toCompareTo == null)
			{
				return false;
			}
			// Every member that locates the call is compared. DeclaringTypeNamespace and
			// NumberOfParameters are left out because they follow from the type name and the
			// signature.
			return ((this.ColumnNumber == toCompareTo.ColumnNumber) &&
					(this.DeclaringTypeName == toCompareTo.DeclaringTypeName) &&
					(this.FileName == toCompareTo.FileName) &&
					(this.ILOffset == toCompareTo.ILOffset) &&
					(this.LineNumber == toCompareTo.LineNumber) &&
					(this.MethodName == toCompareTo.MethodName) &&
					(this.Signature == toCompareTo.Signature));
		}


		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash XORs the same members Equals compares, so equal frames hash alike. FileName
			// is guarded because it can be null without symbols.
			return this.MethodName.GetHashCode() ^ this.DeclaringTypeName.GetHashCode() ^ 
					this.Signature.GetHashCode() ^ (this.FileName ?? string.Empty).GetHashCode() ^
					this.LineNumber ^ this.ColumnNumber ^ this.ILOffset;
		}


		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			// Built once on first use and then reused, e.g. "MyApp.Data.OrderRepository.Save".
			if(string.IsNullOrEmpty(_textualRepresentation))
			{
				_textualRepresentation = string.Format("{0}.{1}", this.DeclaringTypeName, this.MethodName);
			}
			return _textualRepresentation;
		}


		/// <summary>
		/// Checks if the file name passed in is contained in the filename of this instance. The check is case sensitive.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <returns>true if the file name passed in is contained in the file name of this instance, false otherwise</returns>
		public bool CheckFileName(string fileName)
		{
			if(string.IsNullOrEmpty(this.FileName))
			{
				return false;
			}
			// This is a case-sensitive substring match, e.g. "Order" matches
			// "C:\src\OrderService.cs". A frame without a file name never matches.
			return this.FileName.Contains(fileName);
		}


		/// <summary>
		/// Checks the solution fragment passed in against the method name, filename and full type name. If it is contained in that fragment
		/// it is accepted as a hit. True will be returned if it's a hit in any of these properties
		/// </summary>
		/// <param name="fragment">The fragment.</param>
		/// <returns></returns>
		public bool CheckFragment(string fragment)
		{
			// The method name must match exactly, while the file name and the type name only need
			// to contain the fragment.
			if(this.MethodName == fragment ||
				CheckFileName(fragment) ||
				this.DeclaringTypeName.Contains(fragment))
			{
				return true;
			}
			return false;
		}
		#endregion


		#region Private class methods
		/// <summary>
		/// Interns the string passed
		/// </summary>
		/// <param name="toIntern">To intern.</param>
		/// <returns></returns>
		private string Intern(string toIntern)
		{
			if(string.IsNullOrEmpty(toIntern))
			{
				// Null and empty are returned as they are, because string.Intern throws on null.
				return toIntern;
			}
			return string.Intern(toIntern);
		}
		#endregion


		#region Class Properties
		/// <summary>
		/// Gets or sets the full name of the declaring type.
		/// </summary>
		/// <value>The full name of the declaring type.</value>
		public string DeclaringTypeName { get; set; }

		/// <summary>
		/// Gets or sets the namespace of the delcaring type
		/// </summary>
		/// <value></value>
		public string DeclaringTypeNamespace { get; set; }

		/// <summary>
		/// Gets the name of the method
		/// </summary>
		/// <value>The name of the method</value>
		public string MethodName { get; set; }

		/// <summary>
		/// Gets the signature: the combined type names of the parameters
		/// </summary>
		/// <value>The combined type names of the parameters.</value>
		public string Signature { get; set; }

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		public string FileName { get; set; }

		/// <summary>
		/// Gets or sets the number of parameters.
		/// </summary>
		/// <value>The number of parameters.</value>
		public int NumberOfParameters { get; set; }
		
		/// <summary>
		/// Gets or sets the line number at which the call is done
		/// </summary>
		public int LineNumber { get; set; }

		/// <summary>
		/// Gets or sets the column number at which the call is done
		/// </summary>
		public int ColumnNumber { get; set; }

		/// <summary>
		/// Gets or sets the il offset at which the call is done
		/// </summary>
		public int ILOffset { get; set; }

		/// <summary>
		/// Gets The method full name (i.e. with signature).
		/// </summary>
		public string MethodFullName
		{
			get
			{
				// Null parts render as empty, e.g. "Save(Int32, String)" or "Save()".
				return string.Format("{0}({1})", this.MethodName ?? string.Empty, this.Signature ?? string.Empty);
			}
		}
		#endregion
	}
}
