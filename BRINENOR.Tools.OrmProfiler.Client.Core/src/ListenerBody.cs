using System;
using System.Collections.Generic;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Core {
	/// <summary>
	/// Class used to start listening for profiler messages
	/// </summary>
	public class ListenerBody {
		#region Class Member Declarations
		/// <summary>
		/// Guards _activeRepositories. Every method that reads or changes the set takes this lock.
		/// </summary>
		private static object _instanceLock;
		private volatile HashSet<Repository> _activeRepositories;
		private NamedPipeStreamServer _pipeServer;
		private SynchronizationContext _syncContext;
		#endregion


		#region Constructor
		/// <summary>
		/// ctor
		/// </summary>
		internal ListenerBody() {
			_instanceLock = new object();
			_activeRepositories = new HashSet<Repository>();
			// Captured at construction. When non-null, incoming messages are posted to this
			// context, so repositories receive them on the thread that created the listener.
			_syncContext = SynchronizationContext.Current;
			// if the sync context is set to the ASP.NET based sync context implementation(s), we should disable the sync context, as there's no
			// synchronization possible here anyway, at least without some hacks.
			if((_syncContext != null) && _syncContext.GetType().FullName.StartsWith("System.Web")) {
				_syncContext = null;
			}
			_pipeServer = new NamedPipeStreamServer(ApplicationConstants.NamedPipeName);
			_pipeServer.MessageReceived += new EventHandler<Algorithmia.GeneralDataStructures.EventArguments.ContainerEventArgs<byte[]>>(pipeServer_MessageReceived);
		}
		#endregion

		#region Class Methods
		/// <summary>
		/// Starts listening on the pipe if nobody else is yet.
		/// </summary>
		/// <param name="repository">The repository.</param>
		public void StartListening(Repository repository) {
			lock(_instanceLock) {
				if(repository == null) {
					return;
				}
				// A HashSet ignores a repository that is already present, so repeated calls
				// register it only once.
				_activeRepositories.Add(repository);
			}
		}


		/// <summary>
		/// Stops listening to the pipe if nobody else is anymore
		/// </summary>
		/// <param name="repository">The repository.</param>
		public void StopListening(Repository repository) {
			lock(_instanceLock) {
				if((repository == null) || (!_activeRepositories.Contains(repository))) {
					return;
				}
				Thread.Sleep(100);

				_activeRepositories.Remove(repository);
			}
		}


		/// <summary>
		/// Handles the MessageReceived event of the _pipeServer control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="args">The <see cref="Algorithmia.GeneralDataStructures.EventArguments.ContainerEventArgs&lt;byte[]&gt;"/> instance containing the event data.</param>
		private void pipeServer_MessageReceived(object sender, Algorithmia.GeneralDataStructures.EventArguments.ContainerEventArgs<byte[]> args) {
			lock(_instanceLock) { 
				// deserialize the message. Since we don't care about the type first, we can deserialize it with the internal 
				// deserializer of the MessageSerializer class, which returns a KnownTypeContainer instance (which is shared!).
				ProfilerMessage msg = (ProfilerMessage)MessageSerializers.DeserializeMessage(args.Value);
				// the repository instance must process the message on the main thread. We marshal it here and add it, in the callback we add it to the repositories.
				if(_syncContext == null) {
					// Each repository gets its own clone, so no two repositories hold the same
					// deserialized message instance.
					foreach(var repository in _activeRepositories) {
						repository.AddMessage(msg.Clone());
					}
				}
				else {
					// Post returns at once. The set is read again under the lock when the callback
					// runs, so a repository removed in the meantime receives nothing.
					_syncContext.Post((x) => AddMessageToRepositories((ProfilerMessage)x), msg);
				}
			}
		}


		/// <summary>
		/// Runs on the captured context. Clones per repository for the same reason as the direct
		/// path.
		/// </summary>
		private void AddMessageToRepositories(ProfilerMessage message) {
			lock(_instanceLock) { 
				foreach(var repository in _activeRepositories) {
					repository.AddMessage(message.Clone());
				}
			}
		}
		#endregion
	}
}
