using System;
using System.Collections;
using System.Collections.Generic;
using BRINENOR.Tools.BCLExtensions.SystemRelated;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// The most recently used files, most recent first, at most <see cref="GuiConstants.NumberOfProjectsInMRUList"/> of them.
	/// </summary>
	internal class MRUList : IEnumerable<string>
	{
		#region Class Member Declarations
		private readonly List<string> _filenames;
		#endregion

		/// <summary>
		/// Raised when a file was added or moved to the top, when the caller asked for it.
		/// </summary>
		public event EventHandler ContentChanged;

		/// <summary>
		/// CTor
		/// </summary>
		public MRUList()
		{
			_filenames = new List<string>();
		}


		/// <summary>
		/// Adds the file at the top of the list. A file already in the list moves to the top; past the maximum the oldest file drops off.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="raiseContentChanged">If true, <see cref="ContentChanged"/> is raised; false when filling the list at start-up.</param>
		public void AddFileToMRU(string filename, bool raiseContentChanged)
		{
			if(string.IsNullOrEmpty(filename))
			{
				return;
			}
			_filenames.Remove(filename);
			_filenames.Insert(0, filename);
			if(_filenames.Count > GuiConstants.NumberOfProjectsInMRUList)
			{
				_filenames.RemoveRange(GuiConstants.NumberOfProjectsInMRUList, _filenames.Count - GuiConstants.NumberOfProjectsInMRUList);
			}
			if(raiseContentChanged)
			{
				this.ContentChanged.RaiseEvent(this);
			}
		}


		/// <summary>
		/// Returns an enumerator over the filenames, most recent first.
		/// </summary>
		public IEnumerator<string> GetEnumerator()
		{
			return _filenames.GetEnumerator();
		}


		/// <summary>
		/// Returns an enumerator over the filenames, most recent first.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
