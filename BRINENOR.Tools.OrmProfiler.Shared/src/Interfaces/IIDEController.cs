namespace BRINENOR.Tools.OrmProfiler.Shared.Interfaces
{
	/// <summary>
	/// Interface for the controller class with which the reflector addin can control the current IDE like visual studio or SharpDevelop 
	/// </summary>
	public interface IIDEController
	{
		/// <summary>
		/// Opens the file in IDE.
		/// </summary>
		/// <param name="fileToOpen">The file to open.</param>
		/// <param name="lineNumber">The line number.</param>
		/// <returns>true if file was opened, otherwise false</returns>
		bool OpenFileInIDE(string fileToOpen, int lineNumber);
	}
}
