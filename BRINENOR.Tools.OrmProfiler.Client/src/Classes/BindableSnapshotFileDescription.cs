using System;
using System.IO;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// Class which has properties which are bindable to grids and describes a snapshot file
	/// </summary>
	public class BindableSnapshotFileDescription
	{
		public BindableSnapshotFileDescription(string filename)
		{
			this.Filename = filename;
			// Date and length stay null when the file is missing; a failure opening it leaves only
			// the length null.
			if(File.Exists(filename))
			{
				this.LastModifiedDate = File.GetLastWriteTime(filename);
				try
				{
					// The file is opened only to read its length; any open failure is swallowed so
					// building the description never throws.
					using(var f = File.Open(filename, FileMode.Open))
					{
						this.FileLength = f.Length;
						f.Close();
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Gets or sets the filename.
		/// </summary>
		public string Filename { get; set; }

		/// <summary>
		/// Gets or sets the last modified date.
		/// </summary>
		public DateTime? LastModifiedDate { get; set; }

		/// <summary>
		/// Gets or sets the length of the file
		/// </summary>
		public long? FileLength { get; set; }



	}
}
