// Stand-in for Janus.Windows.UI.CommandBars (UICommandManager and its events): only the members the client uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	#region Enums, delegates and event args
	/// <summary>What a command bar is.</summary>
	public enum CommandBarType { ToolBar, Menu }

	/// <summary>How a command merges into an MDI parent's menu.</summary>
	public enum CommandMergeType { Default, MergeItems }

	/// <summary>Handles an event about a command.</summary>
	public delegate void CommandEventHandler(object sender, CommandEventArgs e);

	/// <summary>Names the command an event is about.</summary>
	public class CommandEventArgs : EventArgs
	{
		/// <summary>Creates the arguments for the given command.</summary>
		public CommandEventArgs(UICommand command)
		{
			this.Command = command;
		}

		/// <summary>Gets the command.</summary>
		public UICommand Command { get; private set; }
	}
	#endregion


	/// <summary>
	/// Holds the commands (Key, Text, sub-commands) that the bars and context menus place by Key, builds their menu
	/// items and raises <see cref="CommandClick"/> when one is clicked.
	/// </summary>
	public class UICommandManager : Component, ISupportInitialize
	{
		/// <summary>Raised when a command of a bar or context menu is clicked.</summary>
		public event CommandEventHandler CommandClick;

		/// <summary>Creates the manager and adds it to the container.</summary>
		public UICommandManager(IContainer container)
		{
			container.Add(this);
		}

		#region ISupportInitialize
		/// <summary>Starts the designer's initialisation.</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends the designer's initialisation: (re)builds the bars' menus.</summary>
		public void EndInit()
		{
			foreach(UICommandBar bar in this.CommandBars)
			{
				bar.BuildItems();
			}
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Creates menu items for the placed commands. Each Key is resolved through <see cref="Commands"/>, whose command
		/// gives the Text, Shortcut and sub-commands; a command without sub-commands raises <see cref="CommandClick"/>.
		/// </summary>
		internal ToolStripItem[] CreateItems(IEnumerable<UICommand> placed)
		{
			var items = new List<ToolStripItem>();
			foreach(UICommand placedCommand in placed)
			{
				UICommand command = this.Commands.FirstOrDefault(c => c.Key == placedCommand.Key) ?? placedCommand;
				var item = new CommandMenuItem(command.Text ?? command.Key);
				if(command.Commands.Count > 0)
				{
					item.DropDownItems.AddRange(this.CreateItems(command.Commands));
				}
				else
				{
					item.ShortcutKeys = (Keys)command.Shortcut;
					item.Click += (sender, e) => this.CommandClick?.Invoke(this, new CommandEventArgs(command));
				}
				items.Add(item);
			}
			return items.ToArray();
		}
		#endregion

		#region Nested types
		/// <summary>A menu item which takes its shortcut only when its form is the active one (or the active MDI child): Mono offers a shortcut
		/// to the menu items of all open forms.</summary>
		private class CommandMenuItem : ToolStripMenuItem
		{
			/// <summary>Creates the item with the text.</summary>
			internal CommandMenuItem(string text) : base(text)
			{
			}

			/// <summary>Processes the shortcut when the item's form is active.</summary>
			protected override bool ProcessCmdKey(ref Message m, Keys keyData)
			{
				ToolStripItem topItem = this;
				while(topItem.OwnerItem != null)
				{
					topItem = topItem.OwnerItem;
				}
				Form form = (topItem.Owner == null) ? null : topItem.Owner.FindForm();
				bool isActive = (form != null) && ((form == Form.ActiveForm) || ((form.MdiParent != null) && (form.MdiParent.ActiveMdiChild == form)));
				return isActive && base.ProcessCmdKey(ref m, keyData);
			}
		}
		#endregion

		#region Properties
		/// <summary>Gets the commands that bars and menus place by Key.</summary>
		public UICollection<UICommand> Commands { get; } = new UICollection<UICommand>();
		/// <summary>Gets the command bars.</summary>
		public UICollection<UICommandBar> CommandBars { get; } = new UICollection<UICommandBar>();
		/// <summary>Gets the context menus.</summary>
		public UICollection<UIContextMenu> ContextMenus { get; } = new UICollection<UIContextMenu>();
		/// <summary>Gets the command categories (designer-only).</summary>
		public UICollection<UICommandCategory> Categories { get; } = new UICollection<UICommandCategory>();
		/// <summary>Gets or sets the form or user control the commands belong to.</summary>
		public ContainerControl ContainerControl { get; set; }
		/// <summary>Gets or sets the rebar at the top of the container.</summary>
		public UIRebar TopRebar { get; set; }
		/// <summary>Gets or sets the rebar at the bottom of the container.</summary>
		public UIRebar BottomRebar { get; set; }
		/// <summary>Gets or sets the rebar at the left of the container.</summary>
		public UIRebar LeftRebar { get; set; }
		/// <summary>Gets or sets the rebar at the right of the container.</summary>
		public UIRebar RightRebar { get; set; }
		/// <summary>Gets or sets whether menus show all their commands at once.</summary>
		public bool AlwaysShowFullMenus { get; set; }
		/// <summary>Gets or sets the id of the saved layout.</summary>
		public Guid Id { get; set; }
		/// <summary>Gets or sets the key the layout is saved under.</summary>
		public string SettingsKey { get; set; }
		/// <summary>Gets or sets whether tool tips show shortcuts.</summary>
		public bool ShowShortcutInToolTips { get; set; }
		/// <summary>Gets or sets whether menus show tool tips.</summary>
		public bool ShowToolTipOnMenus { get; set; }
		/// <summary>Gets or sets whether text is drawn with GDI+.</summary>
		public bool UseCompatibleTextRendering { get; set; }
		/// <summary>Gets or sets whether the system theme is used.</summary>
		public bool UseThemes { get; set; }
		/// <summary>Gets or sets the look of the bars.</summary>
		public VisualStyle VisualStyle { get; set; }
		#endregion
	}


	/// <summary>A named group of commands; designer-only.</summary>
	public class UICommandCategory
	{
		/// <summary>Gets or sets the category's name.</summary>
		public string CategoryName { get; set; }
	}
}
