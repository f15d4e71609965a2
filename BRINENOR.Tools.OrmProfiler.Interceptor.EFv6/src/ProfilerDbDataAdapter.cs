namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	using System.ComponentModel.Design;
	using System.ComponentModel;
	using System.Data;
	using System.Data.Common;
	using BRINENOR.Tools.OrmProfiler.Shared;
	
	/// <summary>
	/// Adapter for the wrapping command. Doesn't wrap fill commands executed.
	/// </summary>
	[DesignerCategory("Code")]
	public class ProfilerDbDataAdapter : DbDataAdapter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbDataAdapter"/> class.
		/// </summary>
		/// <param name="wrappedAdapter">The wrapped adapter.</param>
		/// <param name="factory">The factory.</param>
		/// <param name="reporter">The reporter.</param>
		public ProfilerDbDataAdapter(DbDataAdapter wrappedAdapter, DbProviderFactory factory, ProfilerReporter reporter)
		{
			// The factory and reporter are stored but not used by any member of this adapter. Fill
			// and update work goes through the base DbDataAdapter and its commands.
			ArgumentVerifier.CantBeNull(wrappedAdapter, "wrappedAdapter");
			ArgumentVerifier.CantBeNull(factory, "factory");
			ArgumentVerifier.CantBeNull(reporter, "reporter");
			_wrappedAdapter = wrappedAdapter;
			_reporter = reporter;
			_factory = factory;
		}


		#region Public wrapping methods

		/// <summary>
		/// Returns the parameters that are set by the user when a query is executed.
		/// </summary>
		/// <returns>The parameters to store the fill statement's results in</returns>
		public override IDataParameter[] GetFillParameters()
		{
			// Fill parameters come from the wrapped adapter, so its configuration is what callers
			// see.
			return _wrappedAdapter.GetFillParameters();
		}

		/// <summary>
		/// Returns a <see cref="T:System.Boolean"/> indicating whether any rows have been added to a <see cref="T:System.Data.DataSet"/> during a <see cref="M:System.Data.Common.DbDataAdapter.Fill(System.Data.DataSet)"/> operation. This property is used by visual designers to determine whether the <see cref="P:System.Data.Common.DbDataAdapter.AcceptChangesDuringFill"/> setting has been changed from its default value.
		/// </summary>
		/// <returns>true if any rows have been added to the <see cref="T:System.Data.DataSet"/> during the <see cref="M:System.Data.Common.DbDataAdapter.Fill(System.Data.DataSet)"/> operation; otherwise false.</returns>
		public override bool ShouldSerializeAcceptChangesDuringFill()
		{
			return _wrappedAdapter.ShouldSerializeAcceptChangesDuringFill();
		}

		/// <summary>
		/// Returns a value indicating whether any type or behavior overrides have occurred during a <see cref="M:System.Data.Common.DbDataAdapter.Fill(System.Data.DataSet)"/> operation.
		/// </summary>
		/// <returns>true if rows have been added to the DataSet during the Fill operation; otherwise false.</returns>
		public override bool ShouldSerializeFillLoadOption()
		{
			return _wrappedAdapter.ShouldSerializeFillLoadOption();
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string representation of the current wrapper object.</returns>
		public override string ToString()
		{
			return _wrappedAdapter.ToString();
		}

		/// <summary>
		/// Disposes the specified disposing.
		/// </summary>
		/// <param name="disposing">if set to true [disposing].</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Disposal is guarded so the wrapped adapter is disposed at most once, and only on an
			// explicit Dispose, not from a finalizer.
			if(disposing && !_disposed)
			{
				_wrappedAdapter.Dispose();
				_disposed = true;
			}
		}
		#endregion


		#region Public properties
		/// <summary>
		/// Gets or sets a value indicating whether to gets a value indicating whether one or both of the <see cref="P:System.Data.Common.DbDataAdapter.InsertCommand"/> or <see cref="P:System.Data.Common.DbDataAdapter.UpdateCommand"/> will return provider-specific values or common CLS-compliant values.
		/// </summary>
		/// <value></value>
		/// <returns>true if one or both of the InsertCommand or UpdateCommand object will return provider-specific values; otherwise false. The default is false.</returns>
		public override bool ReturnProviderSpecificTypes
		{
			get { return _wrappedAdapter.ReturnProviderSpecificTypes; }
			set { _wrappedAdapter.ReturnProviderSpecificTypes = value; }
		}


		/// <summary>
		/// Gets or sets the number of rows that are processed in each round-trip to the server. Not supported for adapters, will set the batchsize on the wrapped adapter
		/// </summary>
		/// <value></value>
		/// <returns>The number of rows to process per batch.</returns>
		public override int UpdateBatchSize
		{
			get { return _wrappedAdapter.UpdateBatchSize; }
			// The batch size lives on the wrapped adapter only. The base adapter's own batching
			// state is not changed.
			set { _wrappedAdapter.UpdateBatchSize = value; }
		}


		/// <summary>
		/// Gets or sets the site chain: the component which contains the component which wraps the wrapped adapter.
		/// </summary>
		public override ISite Site
		{
			get
			{
				// The site is stored on the wrapped adapter, so designers see a single component.
				return _wrappedAdapter.Site;
			}
			set
			{
				_wrappedAdapter.Site = value;
			}
		}
		#endregion
		
		#region Class Member Declarations
        private DbDataAdapter _wrappedAdapter;
        private ProfilerReporter _reporter;
        private DbProviderFactory _factory;
		private bool _disposed;
        #endregion
	}
}
