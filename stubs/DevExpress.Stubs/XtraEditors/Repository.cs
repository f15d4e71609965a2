// Stand-in for DevExpress XtraEditors.Repository: only the members the client uses.
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The in-cell editor settings of a column.</summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		/// <summary>Whether the editor sizes its height itself.</summary>
		public bool AutoHeight { get; set; } = true;
		/// <summary>Look-and-feel settings.</summary>
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		/// <summary>The designer name.</summary>
		public string Name { get; set; }

		/// <summary>Starts initialization (nothing to defer).</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends initialization.</summary>
		public void EndInit()
		{
		}
	}

	/// <summary>A text editor; NullText is shown for null cells.</summary>
	public class RepositoryItemTextEdit : RepositoryItem
	{
		/// <summary>The text shown for a null value.</summary>
		public string NullText { get; set; } = string.Empty;
	}

	/// <summary>A picture editor: the cell shows the Image it holds.</summary>
	public class RepositoryItemPictureEdit : RepositoryItem
	{
	}

	/// <summary>A check editor for a bool or bool? cell: shown as the image or text for checked, unchecked or null (grayed).</summary>
	public class RepositoryItemCheckEdit : RepositoryItem
	{
		/// <summary>Whether null is a third (grayed) state.</summary>
		public bool AllowGrayed { get; set; }
		/// <summary>How the check is drawn; UserDefined uses Images.</summary>
		public CheckStyles CheckStyle { get; set; }
		/// <summary>Value text when checked.</summary>
		public object DisplayValueChecked { get; set; }
		/// <summary>Value text when grayed.</summary>
		public object DisplayValueGrayed { get; set; }
		/// <summary>Value text when unchecked.</summary>
		public object DisplayValueUnchecked { get; set; }
		/// <summary>Image index when checked.</summary>
		public int ImageIndexChecked { get; set; } = -1;
		/// <summary>Image index when grayed.</summary>
		public int ImageIndexGrayed { get; set; } = -1;
		/// <summary>Image index when unchecked.</summary>
		public int ImageIndexUnchecked { get; set; } = -1;
		/// <summary>The image list (an ImageList).</summary>
		public object Images { get; set; }

		/// <summary>Returns the image or text for a cell value: the image when Images holds one at the state's index, else the display text.</summary>
		internal object GetDisplay(object value)
		{
			bool? state = value is bool ? (bool?)(bool)value : null;
			int index = state == true ? this.ImageIndexChecked : (state == false ? this.ImageIndexUnchecked : this.ImageIndexGrayed);
			var images = this.Images as System.Windows.Forms.ImageList;
			if(images != null && index >= 0 && index < images.Images.Count)
			{
				return images.Images[index];
			}
			object text = state == true ? this.DisplayValueChecked : (state == false ? this.DisplayValueUnchecked : this.DisplayValueGrayed);
			return text == null ? (object)(state.HasValue ? state.Value.ToString() : string.Empty) : text.ToString();
		}
	}

	/// <summary>The editors a grid or tree list holds.</summary>
	public class RepositoryItemCollection : List<RepositoryItem>
	{
	}
}
