/*
 * Contract for a receiver, identified by ApplicationId, of real-time profiler events: new and
 * changed model elements, new alerts, batch update brackets, and removal of a connection along
 * with the ids of its commands, transactions and usage periods.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime
{
	public interface IRealTimeEventSubscriber
	{
		void AddModelElement<T> (ModelEventArgs<T> message) where T : ModelBase;

		void ReflectChangedModelElement<T> (ModelEventArgs<T> message) where T : ModelBase;

		void BeginBatchUpdate ();

		void EndBatchUpdate ();

		void RemoveConnection (Connection toRemove, IEnumerable<Guid> commandIds, IEnumerable<Guid> transactionIds, IEnumerable<Guid> usagePeriodIds);

		void ReflectNewAlert (ModelEventArgs<ModelBase> message);

		Guid ApplicationId { get; }
	}
}
