using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Controllers;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// Singleton access to the state of the GUI.
	/// </summary>
	internal static class GuiStateSingleton
	{
		private static readonly GuiState _instance = new GuiState();

		/// <summary>
		/// Gets the one GUI state instance.
		/// </summary>
		internal static GuiState GetInstance()
		{
			return _instance;
		}
	}


	/// <summary>
	/// The state of the GUI: the controller and the open tabs, each under the object it shows (a snapshot, or the fixed id of the home tab
	/// or the real-time viewer).
	/// </summary>
	internal class GuiState
	{
		#region Class Member Declarations
		private readonly Dictionary<object, Form> _tabPerInvolvedObject;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		internal GuiState()
		{
			_tabPerInvolvedObject = new Dictionary<object, Form>();
		}


		/// <summary>
		/// Gets the open tab for the involved object, or null when there's none.
		/// </summary>
		/// <param name="involvedObject">The object the tab shows.</param>
		internal Form GetTabForInvolvedObject(object involvedObject)
		{
			Form toReturn;
			_tabPerInvolvedObject.TryGetValue(involvedObject, out toReturn);
			return toReturn;
		}


		/// <summary>
		/// Registers the tab for the involved object.
		/// </summary>
		/// <param name="involvedObject">The object the tab shows.</param>
		/// <param name="tab">The tab.</param>
		internal void AddTabForInvolvedObject(object involvedObject, Form tab)
		{
			_tabPerInvolvedObject[involvedObject] = tab;
		}


		/// <summary>
		/// Removes the tab from the open tabs. Removing a tab which isn't registered does nothing.
		/// </summary>
		/// <param name="tab">The tab.</param>
		internal void RemoveTab(Form tab)
		{
			foreach(var key in _tabPerInvolvedObject.Where(kvp => kvp.Value == tab).Select(kvp => kvp.Key).ToList())
			{
				_tabPerInvolvedObject.Remove(key);
			}
		}


		/// <summary>
		/// Gets or sets the controller of the main window.
		/// </summary>
		internal GuiController GuiController { get; set; }
	}
}
