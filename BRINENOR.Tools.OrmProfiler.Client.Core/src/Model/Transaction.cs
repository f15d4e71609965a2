namespace BRINENOR.Tools.OrmProfiler.Client.Core.Model
{
    using System;
    using BRINENOR.Tools.OrmProfiler.Shared;
    using BRINENOR.Tools.OrmProfiler.Shared.Messages;
    

    /// <summary>
    /// A transaction is a collection of queries. Transactions are traced during the execution of the query or batch of queries and
    /// returned to the client consuming the stream of transactions. Using a transaction object the client can iterate over the queries
    /// included and trace the call stack used for issuing that query.
    /// </summary>
    [Serializable]
    public class Transaction : ModelBase
    {
        /// <summary>
        /// All stay at their defaults (null times, zero elapsed time, null call stacks) until the
        /// matching started or ended message is processed.
        /// </summary>
        private DateTime? _startTimeUTC, _endTimeUTC;
        private double _elapsedTimeMS;
        private TransactionEndAction _endAction;
        private System.Data.IsolationLevel _isolationLevel;
        private CallStack _transactionBeginCallStack, _transactionEndCallStack;

        #region Constructors/Destructors
        /// <summary>
        /// CTor
        /// </summary>
        /// <param name="transactionId">The unique identifier of this transaction</param>
        /// <param name="instanceId">The instance id.</param>
        public Transaction(Guid transactionId, Guid instanceId) : base(instanceId, ModelElementType.Transaction)
        {
            this.TransactionId = transactionId;
            // Guid.Empty marks a transaction not yet assigned to a usage period.
            this.ContainingUsagePeriodId = Guid.Empty;
        }
        #endregion


        #region Class Property Declarations
        /// <summary>
        /// Gets or sets the usage period id for the time frame this instance lived in. This value is automatically updated by the 
        /// profiler and is used to set the containing usage period's id in the ContainingUsagePeriodId property of this instance.
        /// </summary>
        public Guid ContainingUsagePeriodId { get; set;}

        /// <summary>
        /// Gets the transaction begin call trace, if set. If not set, an empty trace is returned.
        /// </summary>
        public CallStack GetTransactionBeginCallTrace()
        {
            // Callers never get null back; before a started message arrives they get a fresh,
            // empty CallStack on every call.
            return _transactionBeginCallStack ?? new CallStack();
        }
        
        /// <summary>
        /// Gets the transaction end call trace, if set. If not set, an empty trace is returned.
        /// </summary>
        public CallStack GetTransactionEndCallTrace()
        {
            return _transactionEndCallStack ?? new CallStack();
        }
        #endregion


        /// <summary>
        /// Overridden. The guid returned will be the transactionId.
        /// </summary>
        /// <returns>The current guid representing this instance in the Model.</returns>
        internal override Guid GetElementId()
        {
            // The transaction id, not the instance id passed to the base constructor, identifies
            // this element in the model.
            return this.TransactionId;
        }


        /// <summary>
        /// Adds the specified message, if the message is supported by this class. Uses a double dispatching scheme
        /// to call the right method for the message. All messages which are NOT supported or handled by this class are ignored
        /// and not added. 
        /// </summary>
        internal void ProcessMessage(ProfilerMessage message)
        {
            // Message types other than started and ended fall through and are dropped without
            // being recorded as raw messages.
            switch(message.TypeOfMessage)
            {
                case MessageType.TransactionStarted:
                    // The "as" cast yields null when the type tag and the runtime class disagree,
                    // and the handler then ignores the message.
                    HandleTransactionStartedMessage(message as TransactionStartedMessage);
                    break;
                case MessageType.TransactionEnded:
                    HandleTransactionEndedMessage(message as TransactionEndedMessage);
                    break;
            }
        }


        /// <summary>
        /// Handles the TransactionStartedMessage passed in, which indicates the start of a transaction
        /// </summary>
        private void HandleTransactionStartedMessage(TransactionStartedMessage message)
        {
            if(message == null)
            {
                return;
            }
            this.StartTimeUTC = message.StartedOn;
            this.LevelOfIsolation = message.LevelOfIsolation;
            // The start sequence id goes into SequenceId, while the end message's id goes into the
            // separate EndSequenceId, so the two never overwrite each other.
            this.SequenceId = message.SequenceId;
            _transactionBeginCallStack = message.CallTrace;
            // The raw message is stored after the properties are set, so a handler of the changed
            // event sees both the new state and the message.
            AddRawMessage(message);
            // Each property setter has already reported its own change; this event for the whole
            // transaction is raised only when detailed change messages are on.
            if(PostDetailedChangeMessages)
            {
                EventDispatcherSingleton.GetInstance().RaiseTransactionChanged(this);
            }
        }


        /// <summary>
        /// Handles the TransactionEndedMessage passed in, which indicates the end of the transaction
        /// </summary>
        private void HandleTransactionEndedMessage(TransactionEndedMessage message)
        {
            if(message == null)
            {
                return;
            }
            this.EndAction = message.EndAction;
            this.EndTimeUTC = message.EndedOn;
            // The elapsed time is taken from the message as given and is not worked out from
            // EndTimeUTC minus StartTimeUTC.
            this.ElapsedTimeMS = message.TotalTimeTransactionStayedOpenInMS;
            // A second ended message overwrites every end value, including this sequence id, with
            // the later one.
            this.EndSequenceId = message.SequenceId;
            _transactionEndCallStack = message.CallTrace;
            AddRawMessage(message);
            if(PostDetailedChangeMessages)
            {
                EventDispatcherSingleton.GetInstance().RaiseTransactionChanged(this);
            }
        }


        #region Class Property Declarations
        /// <summary>
        /// the sequence id of the end message. Used to determine which queries are transaction ended queries.
        /// </summary>
        internal long EndSequenceId { get; private set;}

        /// <summary>
        /// The unique identifier of this transaction.
        /// </summary>
        public Guid TransactionId { get; private set; }

        /// <summary>
        /// Gets or sets the start time UTC. Time in UTC
        /// </summary>
        public DateTime? StartTimeUTC
        {
            get
            { 
                return _startTimeUTC;
            }
            set
            {
                // The flag is computed before the assignment so the notification knows whether the
                // value really changed; equal values still call OnPropertyChanged with false.
                var hasPropertyChanged = (_startTimeUTC != value);
                _startTimeUTC = value;
                OnPropertyChanged("StartTimeUTC", hasPropertyChanged);
            }
        }
        

        /// <summary>
        /// The end time UTC. UTC time, only set when the transaction has ended.
        /// </summary>
        public DateTime? EndTimeUTC
        {
            get
            { 
                return _endTimeUTC;
            }
            set
            {
                var hasPropertyChanged = (_endTimeUTC != value);
                _endTimeUTC = value;
                OnPropertyChanged("EndTimeUTC", hasPropertyChanged);
            }
        }


        /// <summary>
        /// The level of transaction isolation set for this transaction
        /// </summary>
        public System.Data.IsolationLevel LevelOfIsolation
        {
            get
            { 
                return _isolationLevel;
            }
            set
            {
                var hasPropertyChanged = (_isolationLevel != value);
                _isolationLevel = value;
                // The name given to the notification is "IsolationLevel", not the property name
                // LevelOfIsolation, so listeners must match on that string.
                OnPropertyChanged("IsolationLevel", hasPropertyChanged);
            }
        }


        /// <summary>
        /// The end action for the transaction
        /// </summary>
        public TransactionEndAction EndAction
        {
            get
            { 
                return _endAction;
            }
            set
            {
                var hasPropertyChanged = (_endAction != value);
                _endAction = value;
                OnPropertyChanged("EndAction", hasPropertyChanged);
            }
        }


        /// <summary>
        /// Gets or sets the elapsed time MS of this transaction. Only set when the transaction has ended.
        /// </summary>
        public double ElapsedTimeMS
        {
            get
            { 
                return _elapsedTimeMS;
            }
            set
            {
                // This is an exact double comparison, so even the smallest difference counts as a
                // change.
                var hasPropertyChanged = (_elapsedTimeMS != value);
                _elapsedTimeMS = value;
                OnPropertyChanged("ElapsedTimeMS", hasPropertyChanged);
            }
        }
        #endregion
    }
}
