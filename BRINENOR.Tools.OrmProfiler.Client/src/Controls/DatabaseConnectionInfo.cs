using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Control in which the user picks the ADO.NET provider and supplies the real connection string to use for connecting to the database a
	/// command was executed on. The recorded connection string has its password stripped, so the user's string is cached per recorded
	/// connection string in the core state and offered again the next time.
	/// </summary>
	public partial class DatabaseConnectionInfo : UserControl
	{
		#region Class Member Declarations
		private string _recordedConnectionString;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public DatabaseConnectionInfo()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Binds the connection data to show.
		/// </summary>
		/// <param name="connectionString">The connection string as recorded.</param>
		/// <param name="typeOfDatabase">The type of database, which determines the providers offered.</param>
		/// <param name="storeConnectionStringInCache">if set to <c>true</c> the connection string and provider shown are stored in the
		/// cache right away, otherwise only when StoreConnectionStringInCache is called.</param>
		public void BindData(string connectionString, DatabaseType typeOfDatabase, bool storeConnectionStringInCache)
		{
			var coreState = CoreStateSingleton.GetInstance();
			_recordedConnectionString = connectionString ?? string.Empty;
			_invariantNameComboBox.BeginUpdate();
			_invariantNameComboBox.Items.Clear();
			foreach(string invariantName in coreState.GetInvariantNamesForDatabaseType(typeOfDatabase))
			{
				_invariantNameComboBox.Items.Add(invariantName);
			}
			_invariantNameComboBox.EndUpdate();
			string cachedInvariantName = coreState.GetCachedInvariantName(_recordedConnectionString);
			if(!string.IsNullOrEmpty(cachedInvariantName))
			{
				// the combo box is editable, so a cached name can be one which isn't in the list.
				_invariantNameComboBox.Text = cachedInvariantName;
			}
			else
			{
				_invariantNameComboBox.Text = (_invariantNameComboBox.Items.Count > 0) ? (string)_invariantNameComboBox.Items[0] : string.Empty;
			}
			_connectionStringTextBox.Text = coreState.GetCachedRealConnectionString(_recordedConnectionString);
			if(storeConnectionStringInCache)
			{
				StoreConnectionStringInCache();
			}
		}


		/// <summary>
		/// Stores the connection string and provider to use in the cache of the core state, for the recorded connection string.
		/// </summary>
		public void StoreConnectionStringInCache()
		{
			if(_recordedConnectionString == null)
			{
				// not bound yet.
				return;
			}
			CoreStateSingleton.GetInstance().AddConnectionStringCacheData(_recordedConnectionString, this.ConnectionStringToUse, this.InvariantNameToUse);
		}


		#region Class Property Declarations
		/// <summary>
		/// Gets the invariant name of the ADO.NET provider factory to use.
		/// </summary>
		public string InvariantNameToUse
		{
			get { return _invariantNameComboBox.Text.Trim(); }
		}

		/// <summary>
		/// Gets the connection string to use.
		/// </summary>
		public string ConnectionStringToUse
		{
			get { return _connectionStringTextBox.Text.Trim(); }
		}
		#endregion
	}
}
