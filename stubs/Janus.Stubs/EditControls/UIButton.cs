// Stand-in for Janus.Windows.EditControls.UIButton: only the members the client uses.
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;

namespace Janus.Windows.EditControls
{
	/// <summary>How a <see cref="UIButton"/> acts when clicked.</summary>
	public enum ButtonStyle { Normal, DropDown }


	/// <summary>
	/// A button; in the DropDown style a click shows its <see cref="DropDownContextMenu"/> below it.
	/// </summary>
	public class UIButton : Button
	{
		#region Overrides
		/// <summary>Shows the drop-down menu in the DropDown style, else raises Click.</summary>
		protected override void OnClick(EventArgs e)
		{
			if((this.ButtonStyle == ButtonStyle.DropDown) && (this.DropDownContextMenu != null))
			{
				this.DropDownContextMenu.Show(this, new Point(0, this.Height));
				return;
			}
			base.OnClick(e);
		}

		/// <summary>Draws the button and, in the DropDown style, an arrow at its right.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(this.ButtonStyle == ButtonStyle.DropDown)
			{
				int x = this.Width - 13;
				int y = (this.Height / 2) - 2;
				e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
			}
		}
		#endregion

		#region Properties
		/// <summary>Gets or sets how the button acts when clicked.</summary>
		public ButtonStyle ButtonStyle { get; set; }
		/// <summary>Gets or sets the menu the DropDown style shows.</summary>
		public UIContextMenu DropDownContextMenu { get; set; }
		#endregion
	}
}
