// Stand-in for Janus.Windows.UI.CommandBars (UICommandBar, UIRebar): only the members the client uses.
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	/// <summary>
	/// A menu bar whose items are built from its commands' Keys through the command manager.
	/// </summary>
	public class UICommandBar : MenuStrip, ISupportInitialize
	{
		#region ISupportInitialize
		/// <summary>Starts the designer's initialisation.</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends the designer's initialisation: builds the menu.</summary>
		public void EndInit()
		{
			this.BuildItems();
		}
		#endregion

		#region Internal methods
		/// <summary>Builds the menu items from <see cref="Commands"/>.</summary>
		internal void BuildItems()
		{
			if(this.CommandManager == null)
			{
				return;
			}
			this.Items.Clear();
			this.Items.AddRange(this.CommandManager.CreateItems(this.Commands));
		}
		#endregion

		#region Properties
		/// <summary>Gets the commands the bar places, by Key.</summary>
		public UICollection<UICommand> Commands { get; } = new UICollection<UICommand>();
		/// <summary>Gets or sets the manager that holds the commands.</summary>
		public UICommandManager CommandManager { get; set; }
		/// <summary>Gets or sets what the bar is.</summary>
		public CommandBarType CommandBarType { get; set; }
		/// <summary>Gets or sets the bar's key.</summary>
		public string Key { get; set; }
		/// <summary>Gets or sets the row of the rebar the bar sits in.</summary>
		public int RowIndex { get; set; }
		#endregion
	}


	/// <summary>
	/// The strip along one side of a container that holds command bars as child controls.
	/// </summary>
	public class UIRebar : Panel, ISupportInitialize
	{
		#region ISupportInitialize
		/// <summary>Starts the designer's initialisation.</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends the designer's initialisation.</summary>
		public void EndInit()
		{
		}
		#endregion

		#region Properties
		/// <summary>Gets the bars in this rebar.</summary>
		public UICollection<UICommandBar> CommandBars { get; } = new UICollection<UICommandBar>();
		/// <summary>Gets or sets the manager of the bars.</summary>
		public UICommandManager CommandManager { get; set; }
		#endregion
	}
}
