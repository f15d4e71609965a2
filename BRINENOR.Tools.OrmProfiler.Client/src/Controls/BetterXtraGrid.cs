namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	using System.Windows.Forms;
	using DevExpress.XtraGrid;

	/// <summary>
	/// XtraGrid control with overridden IsInputKey to enable scrolling, resizing etc. in the grid from the keyboard.
	/// </summary>
	public class BetterXtraGrid : GridControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BetterXtraGrid" /> class.
		/// </summary>
		public BetterXtraGrid()
		{
		}

		
		/// <summary>
		/// Determines if a specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys" /> values.</param>
		/// <returns>
		///   <b>true</b> if the specified key is a regular input key; otherwise, <b>false</b>.
		/// </returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// First, call the base class implementation to allow the base grid to process the specified key.
			// This step is required for proper operation of several editors, the In-Place Editor in particular.
			if(base.IsInputKey(keyData))
			{
				// Keys the base grid accepts are input keys.
				return true;
			}
			// If the Ctrl key is pressed, prevent default processing for the key C.
			// Otherwise, return true for each not pressed key to override the base grid behavior.
			if((keyData & Keys.Control) == Keys.Control)
			{
				if((keyData & Keys.C) == Keys.C)
				{
					return true;
				}
				// Other Ctrl combinations still reach form-level shortcuts.
				return false;
			}
			// If the Alt key is pressed, return false to allow key processing
			// by the form's main menu. 
			if((keyData & Keys.Alt) == Keys.Alt)
			{
				return false;
			}
			// Every remaining key, for example an arrow key, goes straight to the
			// grid for scrolling and resizing.
			return true;
		}
	}
}
