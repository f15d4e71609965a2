// Stand-in for Janus.Windows.UI.CommandBars.UIContextMenu: only the members the client uses.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	/// <summary>
	/// A pop-up menu whose items are built from its commands' Keys through the command manager.
	/// </summary>
	public class UIContextMenu : Component, ISupportInitialize
	{
		#region Class member declarations
		private ContextMenuStrip _strip;
		#endregion

		#region ISupportInitialize
		/// <summary>Starts the designer's initialisation.</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends the designer's initialisation: builds the menu.</summary>
		public void EndInit()
		{
			if(this.CommandManager == null)
			{
				return;
			}
			_strip?.Dispose();
			_strip = new ContextMenuStrip();
			_strip.Items.AddRange(this.CommandManager.CreateItems(this.Commands));
		}
		#endregion

		#region Internal methods
		/// <summary>Shows the menu at the given point of the control.</summary>
		internal void Show(Control control, Point position)
		{
			if(_strip == null)
			{
				this.EndInit();
			}
			_strip?.Show(control, position);
		}
		#endregion

		#region Overrides
		/// <summary>Disposes the menu strip.</summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				_strip?.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties
		/// <summary>Gets the commands the menu places, by Key.</summary>
		public UICollection<UICommand> Commands { get; } = new UICollection<UICommand>();
		/// <summary>Gets or sets the manager that holds the commands.</summary>
		public UICommandManager CommandManager { get; set; }
		/// <summary>Gets or sets the menu's key.</summary>
		public string Key { get; set; }
		/// <summary>Gets or sets whether the system theme is used.</summary>
		public InheritableBoolean UseThemes { get; set; }
		/// <summary>Gets or sets the look of the menu.</summary>
		public VisualStyle VisualStyle { get; set; }
		#endregion
	}
}
