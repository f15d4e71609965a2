using System;
using System.Data.Common;
using System.Data;
using System.ComponentModel;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// DbDataAdapter object which is used by the profiling system and which is a wrapper around an ADO.NET database dataadapter
	/// </summary>
	[DesignerCategory("Code")]
	public class ProfilerDbDataAdapter : DbDataAdapter
	{
		#region Class Member Declarations
		/// <summary>
		/// Wrapped DataAdapter
		/// </summary>
		private DbDataAdapter _wrappedAdapter;
		/// <summary>
		/// Reporter class
		/// </summary>
		private ProfilerReporter _reporter;
		/// <summary>
		/// DbProviderFactory object which created this instance
		/// </summary>
		private DbProviderFactory _factory;
		/// <summary>
		/// flag if Dispose() has been called
		/// </summary>
		private bool _disposed;
		#endregion

		#region Class Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbDataAdapter"/> class.
		/// </summary>
		/// <param name="wrappedAdapter">The wrapped adapter.</param>
		/// <param name="factory">The factory which created this instance.</param>
		/// <param name="reporter">the reporter to use for reporting to the profiler application</param>
        public ProfilerDbDataAdapter(DbDataAdapter wrappedAdapter, DbProviderFactory factory, ProfilerReporter reporter)
        {
			// The factory is kept so the wrapper can report which factory created it. Only the
			// three arguments are checked here.
			ArgumentVerifier.CantBeNull(wrappedAdapter, "wrappedAdapter");
			ArgumentVerifier.CantBeNull(factory, "factory");
			ArgumentVerifier.CantBeNull(reporter, "reporter");

			_wrappedAdapter = wrappedAdapter;
			_reporter = reporter;
			_factory = factory;
        }
		#endregion

		#region Class Method Overrides
		
		/// <summary>
		/// Gets the parameters set by the user when executing an SQL SELECT statement.
		/// </summary>
		/// <returns>
		/// An array of <see cref="T:System.Data.IDataParameter"/> objects that contains the parameters set by the user.
		/// </returns>
		/// <exception cref="T:System.InvalidOperationException">The <see cref="T:System.Data.Common.DataAdapter"/> did not find any parameters in the SQL SELECT statement. </exception>
		public override IDataParameter[] GetFillParameters()
		{
			return _wrappedAdapter.GetFillParameters();
		}


		/// <summary>
		/// Indicates inside a control container whether to serialize the AcceptChangesDuringFill property.
		/// </summary>
		/// <returns>
		/// true if the AcceptChangesDuringFill property should be persisted; otherwise, false.
		/// </returns>
		public override bool ShouldSerializeAcceptChangesDuringFill()
		{
			return _wrappedAdapter.ShouldSerializeAcceptChangesDuringFill();
		}

		
		/// <summary>
		/// Indicates inside a control container whether to serialize the FillLoadOption property.
		/// </summary>
		/// <returns>
		/// true if the FillLoadOption property should be persisted; otherwise, false.
		/// </returns>
		public override bool ShouldSerializeFillLoadOption()
		{
			return _wrappedAdapter.ShouldSerializeFillLoadOption();
		}

		
		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return _wrappedAdapter.ToString();
		}
		
		
		/// <summary>
		/// <see cref="M:System.ComponentModel.Component.Dispose"/> should call Dispose(true). 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The wrapped adapter is disposed only on the first explicit Dispose.
			if(disposing && !_disposed)
			{
				_wrappedAdapter.Dispose();
				_disposed = true;
			}
		}
		#endregion
		#region Class Property Declarations

		/// <summary>
		/// Gets or sets a value indicating whether [return provider specific types].
		/// </summary>
		/// <value>
		///   <c>true</c> if [return provider specific types]; otherwise, <c>false</c>.
		/// </value>
		public override bool ReturnProviderSpecificTypes
		{
			get
			{
				return _wrappedAdapter.ReturnProviderSpecificTypes;
			}
			set
			{
				_wrappedAdapter.ReturnProviderSpecificTypes = value;
			}
		}



		/// <summary>
		/// Gets or sets a value indicating whether updates to the database should be performed in batches instead of one by one, and the size of the batch.
		/// </summary>
		/// <value>
		/// The size of the update batch. If the value is 1, updates are sent to the server one by one instead of in batches. 
		/// If the value is 0, the size of the batch is chosen by the server.
		/// </value>
		public override int UpdateBatchSize
		{
			get
			{
				return _wrappedAdapter.UpdateBatchSize;
			}
			set
			{
				_wrappedAdapter.UpdateBatchSize = value;
			}
		}



		/// <summary>
		/// Gets or sets the site used
		/// </summary>
		public override System.ComponentModel.ISite Site
		{ 
			get { return _wrappedAdapter.Site; }
			set { _wrappedAdapter.Site = value; }
		}
		#endregion
	}
}
