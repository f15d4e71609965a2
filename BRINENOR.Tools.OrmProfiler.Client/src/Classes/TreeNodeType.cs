namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// Defines the different types of node which can be found in the tree list and are supported by the client application
	/// </summary>
	public enum TreeNodeType
	{
		/// <summary>
		/// Callstack frame stat bucket node, holds the callstackframecommand node which represents a callstack frame and the commands assigned as successor to the
		/// stat bucket.
		/// </summary>
		CallStackFrameStatBucket,

		/// <summary>
		/// Command node, represents a single command. Can't have any child node.
		/// </summary>
		Command,

		/// <summary>
		/// Connection node, holds a command as identifier node and nodes which are related to this connection.
		/// </summary>
		Connection,

		/// <summary>
		/// ConnectionOpen node, this is the 'connection open' node which is shown for connection nodes.
		/// </summary>
		ConnectionOpen,

		/// <summary>
		/// Connection Close node, this is the 'connection closed' node which is shown for connection node
		/// </summary>
		ConnectionClose,

		/// <summary>
		/// TransactionBegin node, identifies the start of a transaction in a connection
		/// </summary>
		TransactionBegin,

		/// <summary>
		/// TransactionEnd node, indicates the end of a transaction in a connection.
		/// </summary>
		TransactionEnd	
	}
}
