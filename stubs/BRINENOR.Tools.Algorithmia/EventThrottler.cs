// Stand-in for the maker's Algorithmia library: only the members the project calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace BRINENOR.Tools.Algorithmia.GeneralDataStructures
{
	/// <summary>
	/// Collects events per element and raises them in batches every interval: once per element, with the latest
	/// arguments enqueued for it and the element as sender, on the thread of the synchronization object when given.
	/// </summary>
	public class EventThrottler<TElement, TEventArgs>
		where TElement : class
		where TEventArgs : EventArgs
	{
		#region Members
		private readonly ISynchronizeInvoke _syncObject;
		private readonly List<TElement> _elementsInOrder;
		private readonly Dictionary<TElement, TEventArgs> _argsPerElement;
		private readonly Timer _timer;
		private readonly object _lock = new object();
		private readonly int _intervalInMS;
		private bool _timerRunning;
		#endregion

		/// <summary>
		/// Raised for every throttled element, with the element as sender.
		/// </summary>
		public event EventHandler<TEventArgs> EventThrottled;

		/// <summary>
		/// Initializes a new instance of the <see cref="EventThrottler{TElement, TEventArgs}"/> class.
		/// </summary>
		/// <param name="syncObject">The object to raise the events through; null raises them on a timer thread.</param>
		/// <param name="intervalInMS">The interval between two batches.</param>
		public EventThrottler(ISynchronizeInvoke syncObject, int intervalInMS)
		{
			_syncObject = syncObject;
			_intervalInMS = intervalInMS;
			_elementsInOrder = new List<TElement>();
			_argsPerElement = new Dictionary<TElement, TEventArgs>();
			_timer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
		}

		/// <summary>
		/// Enqueues the event for the element; a pending event of the same element is replaced.
		/// </summary>
		public void EnqueueEvent(TElement element, TEventArgs args)
		{
			lock(_lock)
			{
				if(!_argsPerElement.ContainsKey(element))
				{
					_elementsInOrder.Add(element);
				}
				_argsPerElement[element] = args;
				if(!_timerRunning)
				{
					_timerRunning = true;
					_timer.Change(_intervalInMS, Timeout.Infinite);
				}
			}
		}

		/// <summary>
		/// Drops all pending events.
		/// </summary>
		public void Clear()
		{
			lock(_lock)
			{
				_elementsInOrder.Clear();
				_argsPerElement.Clear();
			}
		}

		/// <summary>
		/// Takes the pending batch and raises it.
		/// </summary>
		private void OnTimer(object state)
		{
			List<KeyValuePair<TElement, TEventArgs>> batch = new List<KeyValuePair<TElement, TEventArgs>>();
			lock(_lock)
			{
				foreach(TElement element in _elementsInOrder)
				{
					batch.Add(new KeyValuePair<TElement, TEventArgs>(element, _argsPerElement[element]));
				}
				_elementsInOrder.Clear();
				_argsPerElement.Clear();
				_timerRunning = false;
			}
			if(batch.Count == 0)
			{
				return;
			}
			Action raise = () =>
			{
				foreach(KeyValuePair<TElement, TEventArgs> pair in batch)
				{
					this.EventThrottled?.Invoke(pair.Key, pair.Value);
				}
			};
			if((_syncObject != null) && _syncObject.InvokeRequired)
			{
				_syncObject.BeginInvoke(raise, null);
			}
			else
			{
				raise();
			}
		}
	}
}
