using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Model
{
	/// <summary>
	/// Base class for all model objects. 
	/// </summary>
	[Serializable]
	public abstract class ModelBase : INotifyPropertyChanged
	{
		#region Class Member Declarations
		private List<ProfilerMessage> _rawMessages;
		private List<AlertBase> _alerts;
		/// <summary>
		/// Holds the type of every alert in _alerts, so HasAlertOfType can answer with a hash
		/// lookup instead of scanning the list; AddAlert and ClearAlerts keep the two in step.
		/// </summary>
		private HashSet<AlertType> _typesOfAlertsPresent;
		[NonSerialized]
		private DateTime _createdOnUtc;
		/// <summary>
		/// Not saved, so it is false again after loading.
		/// </summary>
		[NonSerialized]
		private bool _postDetailedChangeMessages;
		#endregion

		/// <summary>
		/// Event thrown when a property of a model object is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;



		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="applicationId">Id of the application which was profiled and reported the message of this activity.</param>
		/// <param name="elementType">Type of element this model object represents</param>
		protected ModelBase(Guid applicationId, ModelElementType elementType)
		{
			this.ApplicationInstanceId = applicationId;
			_rawMessages = new List<ProfilerMessage>();
			_alerts = new List<AlertBase>();
			_typesOfAlertsPresent = new HashSet<AlertType>();
			this.ElementType = elementType;
			_createdOnUtc = DateTime.UtcNow;
		}


		/// <summary>
		/// Returns true if an alert of the type specified is contained in this instance. It's a low cost check and can be used to see if the alert should be added at
		/// all. This is done by quickly telling whether an alert is already present in the collection of Alerts. 
		/// </summary>
		/// <param name="toCheck">The type of alert to check for</param>
		/// <returns>true if an alert of the type specified is present in this object</returns>																								 
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool")]
		public bool HasAlertOfType(AlertType toCheck)
		{
			return _typesOfAlertsPresent.Contains(toCheck);
		}


		/// <summary>
		/// Adds the alert specified to the internal list of alerts
		/// </summary>
		/// <param name="alert">Alert to add</param>
		public void AddAlert(AlertBase alert)
		{
			this.AddAlert(alert, false);
		}
		
		/// <summary>
		/// Adds the alert specified to the internal list of alerts
		/// </summary>
		/// <param name="toAdd">Alert to add</param>
		/// <param name="alwaysAdd">If set to true, the alert will be added regardless if there is already an alert of that type in the
		/// collection.</param>
		public void AddAlert(AlertBase toAdd, bool alwaysAdd)
		{
			// only one alert per type is allowed, so first see if there's already an alert present
			if(!alwaysAdd && _typesOfAlertsPresent.Contains(toAdd.Type))
			{
				return;
			}
			// With alwaysAdd a second alert of a type already present is added, and adding its
			// type again leaves the set unchanged.
			_typesOfAlertsPresent.Add(toAdd.Type);
			_alerts.Add(toAdd);
			// Raised only when an alert is actually added, never for a skipped duplicate.
			OnPropertyChanged("Alerts");
		}
		

		/// <summary>
		/// Clears the alerts, but keeps any alert which should and can be preserved.
		/// </summary>
		public void ClearAlerts()
		{
			// ToList copies the preserved alerts first, because the lazy Where would otherwise
			// read _alerts after Clear empties it.
			var remainingAlerts = _alerts.Where(a => a.PreserveAlert).ToList();
			_alerts.Clear();
			_alerts.AddRange(remainingAlerts);
			// Rebuilt from the kept alerts so HasAlertOfType matches the list again; kept alerts
			// of types A, A and B give the set {A, B}.
			_typesOfAlertsPresent.Clear();
			if(remainingAlerts.Any())
			{
				_typesOfAlertsPresent.AddRange(remainingAlerts.Select(x => x.Type).Distinct());
			}
		}

		
		/// <summary>
		/// Gets all raw messages of type: ExceptionCaughtMessage
		/// </summary>
		public List<ExceptionCaughtMessage> GetExceptionCaughtMessages()
		{
			// Ordered by SequenceId, not by the position in the raw message list.
			return _rawMessages.OfType<ExceptionCaughtMessage>().OrderBy(m => m.SequenceId).ToList();
		}


		/// <summary>
		/// Gets the element id this model object represents. This id has meaning to the profiler's Client portion, i.e. the element can be found
		/// based on this id in the message store. 
		/// </summary>
		internal virtual System.Guid GetElementId()
		{
			// Unless overridden, no element id is available.
			return Guid.Empty;
		}
		
		/// <summary>
		/// Gets the usable raw messages as low level elements.
		/// </summary>
		internal List<ILowLevelElement> GetUsableRawMessagesAsLowLevelElements()
		{
			return RawMessages.Where(m => m is ILowLevelElement).Cast<ILowLevelElement>().ToList();
		}

		/// <summary>
		/// Adds the raw message.
		/// </summary>
		/// <param name="rawMessage">The raw message.</param>
		protected void AddRawMessage(ProfilerMessage rawMessage)
		{
			_rawMessages.Add(rawMessage);
		}
		
		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="raiseEvent">if set to <c>true</c> [raise event].</param>
		protected void OnPropertyChanged(string name, bool raiseEvent)
		{
			// False suppresses the event, so callers can pass a condition without their own check.
			if(!raiseEvent)
			{
				return;
			}
			this.OnPropertyChanged(name);
		}


		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="name">Name.</param>
		protected void OnPropertyChanged(string name)
		{
			this.PropertyChanged.RaiseEvent(this, name);
		}


		/// <summary>
		/// Visitor method so visitors can visit this instance.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		protected internal virtual void Visit(VisitorBase visitor)
		{
			// empty by design
		}


		/// <summary>
		/// Called when [deserialized].
		/// </summary>
		/// <param name="context">The context.</param>
		[System.Runtime.Serialization.OnDeserialized]
		private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			// Collections missing from the saved data come back null; they are replaced with empty
			// ones so later code needn't check for null.
			if(_typesOfAlertsPresent==null)
			{
				_typesOfAlertsPresent = new HashSet<AlertType>();
			}
			
			if(_rawMessages==null)
			{
				_rawMessages = new List<ProfilerMessage>();
			}
			
			if(_alerts==null)
			{
				_alerts = new List<AlertBase>();
			}
		}


		#region Class Property Declarations
		/// <summary>
		/// Gets the UTC date/time of the earliest raw message, or the moment this instance was created if there are no raw messages.
		/// </summary>
		public virtual DateTime CreatedOnUtc
		{
			get
			{
				// Min throws on an empty sequence, hence the count check; otherwise the earliest
				// message time is returned, whatever the list order.
				return (this.RawMessages.Count <= 0) ? _createdOnUtc : this.RawMessages.Select(m => m.MessageDateTime).Min();
			}
		}
		
		/// <summary>
		/// Gets the id of the application instance this object contains data of.
		/// </summary>
		public Guid ApplicationInstanceId { get; private set; }

		/// <summary>
		/// Gets the raw messages, in the received order (or reconstructed order if desirialized from file).
		/// </summary>
		public List<ProfilerMessage> RawMessages
		{
			// This is the live list, so changes made through it change this instance.
			get { return _rawMessages; }
		}

		/// <summary>
		/// Determines whether this instance has exceptions in its raw messages.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this instance has exceptions; otherwise, <c>false</c>.
		/// </returns>
		public bool HasExceptions
		{ 
			get { return _rawMessages.Any(m => m.TypeOfMessage == MessageType.ExceptionCaught); }
		}
		
		/// <summary>
		/// Gets the alerts creted for this object. 
		/// </summary>
		public List<AlertBase> Alerts
		{
			// The live list; alerts added here directly bypass the type set, so add them through
			// AddAlert.
			get { return _alerts; }
		}
		
		/// <summary>
		/// Gets or sets the sequence id.
		/// </summary>
		public Int64 SequenceId { get; set; }
		
		/// <summary>
		/// Gets the type of element this instance models.
		/// </summary>
		/// <value>The type of the element.</value>
		public ModelElementType ElementType { get; private set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether detailed change messages should be posted (for alerts).
		/// </summary>
		/// <value><c>true</c> if [post detailed change messages]; otherwise, <c>false</c>.</value>
		internal bool PostDetailedChangeMessages
		{
			get { return _postDetailedChangeMessages; }
			set { _postDetailedChangeMessages = value; }
		}
		#endregion
	}
}
