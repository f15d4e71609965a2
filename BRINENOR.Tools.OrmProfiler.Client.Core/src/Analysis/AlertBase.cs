using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Base class for alert types.
	/// </summary>
	[Serializable()]
	public class AlertBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AlertBase"/> class.
		/// </summary>
		public AlertBase() : this(AlertType.Unknown)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AlertBase"/> class.
		/// </summary>
		/// <param name="type">The type of the alert.</param>
		public AlertBase(AlertType type)
		{
			// The private setter fixes the type at construction; the parameterless constructor
			// always passes AlertType.Unknown.
			this.Type = type;
		}

		/// <summary>
		/// Creates the default description. Override this in derived classes to provide a proper description for the alert.
		/// Returns string.Empty by default.
		/// </summary>
		/// <returns></returns>
		protected virtual string CreateDescription()
		{
			// Alerts that don't override this get an empty description, never null.
			return string.Empty;
		}

		/// <summary>
		/// Gets the description of the alert, as created by <seealso cref="CreateDescription"/>.
		/// </summary>
		public string Description
		{
			// Rebuilt on every read rather than cached, so it reflects the alert's current state
			// and is never stored as a field when serialized.
			get { return this.CreateDescription(); }
		}

		/// <summary>
		/// Gets or sets the type of the alert.
		/// </summary>
		/// <value>The type</value>
		public AlertType Type {get; private set;}
		/// <summary>
		/// Gets or sets a value indicating whether to preserve this alert. If set, the rule engine will not remove this alert if another
		/// analyzer version reports again a similar alert.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [preserve alert]; otherwise, <c>false</c>.
		/// </value>
		public bool PreserveAlert { get; set; }
	}
}
