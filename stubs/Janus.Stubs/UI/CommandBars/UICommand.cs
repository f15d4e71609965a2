// Stand-in for Janus.Windows.UI.CommandBars.UICommand: only the members the client uses.
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	/// <summary>
	/// A command. The manager's command with a Key carries the Text and sub-commands; a bar or menu places it by
	/// adding a command with the same Key.
	/// </summary>
	public class UICommand
	{
		/// <summary>Creates a command with the given key.</summary>
		public UICommand(string key)
		{
			this.Key = key;
		}

		#region Properties
		/// <summary>Gets or sets the key that identifies the command.</summary>
		public string Key { get; set; }
		/// <summary>Gets or sets the menu text.</summary>
		public string Text { get; set; }
		/// <summary>Gets or sets the designer name.</summary>
		public string Name { get; set; }
		/// <summary>Gets or sets the shortcut key.</summary>
		public Shortcut Shortcut { get; set; }
		/// <summary>Gets the sub-commands, placed by Key.</summary>
		public UICollection<UICommand> Commands { get; } = new UICollection<UICommand>();
		/// <summary>Gets or sets how the command merges into an MDI parent's menu.</summary>
		public CommandMergeType MergeType { get; set; }
		/// <summary>Gets or sets the position when merged.</summary>
		public int MergeOrder { get; set; }
		#endregion
	}
}
