using System;
using System.Collections.Generic;
using System.Linq;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Class which aggregates the data which is relevant to create statistics info.
	/// </summary>
	public class RepositoryApplicationAggregator
	{
		#region Class Member Declarations
		/// <summary>
		/// The key is whole seconds since DateTime.MinValue, and each key holds the set of element
		/// ids created during that second.
		/// </summary>
		private readonly MultiValueDictionary<long, Guid> _numberOfUsagePeriodIdsPerTickSecond;
		private readonly MultiValueDictionary<long, Guid> _numberOfCommandIdsPerTickSecond;
		/// <summary>
		/// The locks guard the two filtered getters, Aggregate, UpdateInterval and DoAggregateTick.
		/// The count getters and the exposed dictionaries do not take them.
		/// </summary>
		private object _usagePeriodLock, _commandsLock;
		#endregion
	
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="applicationId">The application id.</param>
		public RepositoryApplicationAggregator(Guid applicationId)
		{
			this.ApplicationId = applicationId;
			_numberOfUsagePeriodIdsPerTickSecond = new MultiValueDictionary<long, Guid>();
			_numberOfCommandIdsPerTickSecond = new MultiValueDictionary<long, Guid>();
			_commandsLock = new object();
			_usagePeriodLock = new object();
		}


		/// <summary>
		/// Aggregates the specified data structure
		/// </summary>
		/// <param name="toAggregate">To aggregate.</param>
		public void Aggregate(ConnectionUsagePeriod toAggregate)
		{
			DoAggregate(_numberOfUsagePeriodIdsPerTickSecond, toAggregate);
		}


		/// <summary>
		/// Aggregates the specified object.
		/// </summary>
		/// <param name="toAggregate">To aggregate.</param>
		public void Aggregate(Command toAggregate)
		{
			DoAggregate(_numberOfCommandIdsPerTickSecond, toAggregate);
		}


		/// <summary>
		/// Gets the number of commands per second matching the filter predicate which was passed in
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <returns>List of pairs containing the 'time stamp' which was used to differentiate per group + the ids of the commands in this group</returns>
		public List<Pair<long, List<Guid>>> GetNumberOfCommandsPerSecondMatchingFilter(Func<KeyValuePair<long, HashSet<Guid>>,bool> filter)
		{
			ArgumentVerifier.CantBeNull(filter, "filter");

			List<Pair<long, List<Guid>>> toReturn = new List<Pair<long, List<Guid>>>();
			lock(_commandsLock)
			{
				foreach(var v in _numberOfCommandIdsPerTickSecond.Where(filter))
				{
					// The ids are copied into a new List inside the lock, so the caller's result
					// is not tied to the live set.
					toReturn.Add(new Pair<long, List<Guid>>(v.Key, v.Value.ToList()));
				}
			}

			return toReturn;
		}


		/// <summary>
		/// Gets the number of usage periods per second matching the filter predicate which was passed in
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <returns>List of pairs containing the 'time stamp' which was used to differentiate per group + the ids of the usage periods in this 
		/// group which aren't filtered away.</returns>
		public List<Pair<long, List<Guid>>> GetNumberOfUsagePeriodIdsPerSecondMatchingFilter(Func<KeyValuePair<long, HashSet<Guid>>,bool> filter)
		{
			ArgumentVerifier.CantBeNull(filter, "filter");
			List<Pair<long, List<Guid>>> toReturn = new List<Pair<long, List<Guid>>>();
			lock(_usagePeriodLock)
			{
				foreach(var v in _numberOfUsagePeriodIdsPerTickSecond.Where(filter))
				{
					toReturn.Add(new Pair<long, List<Guid>>(v.Key, v.Value.ToList()));
				}
			}
			return toReturn;
		}
		

		/// <summary>
		/// Upates the interval of the repository. All data before startTimeUtc is thrown away
		/// </summary>
		/// <param name="startTimeUtc">The start time UTC.</param>
		public void UpdateInterval(DateTime startTimeUtc)
		{
			// Keys lower than the start second are removed. The second that contains startTimeUtc
			// stays, so data up to one second before the start can remain.
			long leftEdgeKey = CalculateKey(startTimeUtc);
			// The keys are copied with ToList first because removing them while enumerating the
			// dictionary would throw.
			lock(_usagePeriodLock)
			{
				foreach(long k in _numberOfUsagePeriodIdsPerTickSecond.Keys.Where(k => k < leftEdgeKey).ToList())
				{
					_numberOfUsagePeriodIdsPerTickSecond.Remove(k);
				}
			}
			lock(_commandsLock)
			{
				foreach(long k in _numberOfCommandIdsPerTickSecond.Keys.Where(k => k < leftEdgeKey).ToList())
				{
					_numberOfCommandIdsPerTickSecond.Remove(k);
				}
			}
		}


		/// <summary>
		/// Gets the number of usage periods per tick second. The key of the pair indicates the timestamp (= tick second mark) and the value the count of
		/// usage periods found for that timestamp.
		/// </summary>
		public List<Pair<long, int>> GetNumberOfUsagePeriodsPerTickSecond()
		{
			return _numberOfUsagePeriodIdsPerTickSecond.Select(v => new Pair<long, int>(v.Key, v.Value.Count)).ToList();
		}


		/// <summary>		
		/// Gets the number of commands per tick second. The key of the pair indicates the timestamp (= tick second mark) and the value the count of
		/// commands found for that timestamp.
		/// </summary>
		public List<Pair<long, int>> GetNumberOfCommandsPerTickSecond()
		{
			return _numberOfCommandIdsPerTickSecond.Select(v => new Pair<long, int>(v.Key, v.Value.Count)).ToList();
		}

		
		/// <summary>
		/// Performs the aggregate tick: adds empty sets for the commands and periods for both count/second stores. Has to be called regularly
		/// </summary>
		internal void DoAggregateTick()
		{
			// The empty set for the current second makes idle seconds show up as zero counts
			// instead of leaving gaps in the sparse series. Entries that already exist are kept so
			// ids gathered earlier are not lost.
			long currentSecond = CalculateKey(DateTime.UtcNow);
			lock(_commandsLock)
			{
				if(!_numberOfCommandIdsPerTickSecond.ContainsKey(currentSecond))
				{
					_numberOfCommandIdsPerTickSecond[currentSecond] = new HashSet<Guid>();
				}
			}
			lock(_usagePeriodLock)
			{
				if(!_numberOfUsagePeriodIdsPerTickSecond.ContainsKey(currentSecond))
				{
					_numberOfUsagePeriodIdsPerTickSecond[currentSecond] = new HashSet<Guid>();
				}
			}
		}


		/// <summary>
		/// does the aggregation.
		/// </summary>
		/// <param name="store">The store to store the aggregation in.</param>
		/// <param name="toAggregate">To aggregate.</param>
		private void DoAggregate(MultiValueDictionary<long, Guid> store, ModelBase toAggregate)
		{
			// CreatedOnUtc is used as it is, so the key is only a UTC second when that value is
			// really UTC.
			long key = CalculateKey(toAggregate.CreatedOnUtc);
			lock(store == _numberOfCommandIdsPerTickSecond ? _commandsLock : _usagePeriodLock)
			{
				store.Add(key, toAggregate.GetElementId());
			}
		}


		private long CalculateKey(DateTime source)
		{
			// This uses integer division, so sub-second ticks are dropped. For example, 25,000,000
			// ticks with 10,000,000 ticks per second gives key 2.
			return source.Ticks / TimeSpan.TicksPerSecond;
		}
		
		
		/// <summary>
		/// Gets the application id.
		/// </summary>
		public Guid ApplicationId { get; private set; }

		/// <summary>
		/// Gets the number of usage periods per second. The list can be sparse (it's a dictionary where
		/// the timestamp (= number of ticks / ticks per second) is the index and the list with usage period ids the value).
		/// </summary>
		public MultiValueDictionary<long, Guid> NumberOfUsagePeriodsPerSecond { get { return _numberOfUsagePeriodIdsPerTickSecond; } }
		
		/// <summary>
		/// Gets the number of commands per second.
		/// The list can be sparse (it's a dictionary where the timestamp (= number of ticks / ticks per second) is the index and the list with command ids the value).
		/// </summary>
		public MultiValueDictionary<long, Guid> NumberOfCommandsPerSecond { get { return _numberOfCommandIdsPerTickSecond; } }

	}
}
