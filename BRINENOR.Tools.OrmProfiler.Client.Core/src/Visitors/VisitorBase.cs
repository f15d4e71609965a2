using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Visitors
{
	/// <summary>
	/// Base class for visiting
	/// </summary>
	public abstract class VisitorBase
	{
		/// <summary>
		/// Will Visit the passed in element if the Visit() should be called on 'element' according to Visitor logic.
		/// </summary>
		/// <param name="element">Element.</param>
		public void Handle(ModelBase element)
		{
			if(element == null)
			{
				return;
			}

			// Element types not listed here are ignored, and the 'as' casts rely on ElementType
			// matching the runtime type.
			switch(element.ElementType)
			{
				case ModelElementType.ApplicationInstance:
					// visit ApplicationInstance
					HandleApplicationInstance(element as ApplicationInstance);
					break;
				case ModelElementType.Command:
					// visit Command
					HandleCommand(element as Command);
					break;
				case ModelElementType.Connection:
					// visit Connection
					HandleConnection(element as Connection);
					break;
				case ModelElementType.ConnectionUsagePeriod:
					// visit ConnectionUsagePeriod
					HandleConnectionUsagePeriod(element as ConnectionUsagePeriod);
					break;
				case ModelElementType.Transaction:
					// visit Transaction
					HandleTransaction(element as Transaction);
					break;
			}
		}


		/// <summary>
		/// Handles the transaction passed in.
		/// </summary>
		/// <param name="transaction">The transaction.</param>
		protected virtual void HandleTransaction(Transaction transaction)
		{
			Visit(transaction);
		}


		/// <summary>
		/// Handles the connection usage period passed in.
		/// </summary>
		/// <param name="usagePeriod">The usage period.</param>
		protected virtual void HandleConnectionUsagePeriod(ConnectionUsagePeriod usagePeriod)
		{
			Visit(usagePeriod);
		}


		/// <summary>
		/// Handles the connection passed in.
		/// </summary>
		/// <param name="connection">The connection.</param>
		protected virtual void HandleConnection(Connection connection)
		{
			Visit(connection);
		}


		/// <summary>
		/// Handles the command passed in.
		/// </summary>
		/// <param name="command">The command.</param>
		protected virtual void HandleCommand(Command command)
		{
			Visit(command);
		}


		/// <summary>
		/// Handles the application instance passed in.
		/// </summary>
		/// <param name="application">The application.</param>
		protected virtual void HandleApplicationInstance(ApplicationInstance application)
		{
			Visit(application);
		}


		/// <summary>
		/// Will Visit the passed in element, if not null
		/// </summary>
		/// <param name="element">Element to Visit()</param>
		private void Visit(ModelBase element)
		{
			if(element == null)
			{
				return;
			}

			// The element calls back into this visitor for its children, which is how the walk
			// descends the hierarchy.
			element.Visit(this);
		}
	}
}
