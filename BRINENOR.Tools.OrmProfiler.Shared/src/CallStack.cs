using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;


namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Simple representation of a call-stack. Contains a complete callstack list, call-stack squishing to remove unwanted calls is available.
	/// </summary>
	[Serializable]
	public class CallStack : List<CallStackFrame>, ISerializable
	{
		#region Class Member Declarations
		private static ReaderWriterLockSlim _cacheLock = new ReaderWriterLockSlim();
		private static Dictionary<int, CallStackFrame> _stackFrameCache = new Dictionary<int, CallStackFrame>();
		private static readonly HashSet<string> _namespacesToFilterOut = new HashSet<string> 
			{ 
				// nunit
				"NUnit.Core",
				// testdriven.net
				"TestDriven.TestRunner",
				// xunit
				"Xunit.Sdk",
				// threading ltd isn't. ;).
				"System.Threading",
				// msbuild unittests
				"Microsoft.VisualStudio.TestTools.TestTypes.Unit.UnitTestExecuter",
				// Mbunit
				"MbUnit.Framework",
				// gallio
				"Gallio.Common.Diagnostics.ExceptionUtils",
				"Gallio.Framework.Pattern.PatternTestInstanceState",
				"Gallio.Framework.Pattern.PatternTestExecutor",
				"Gallio.Framework",
				// MVC
				"System.Web.Mvc",
				// Testdriven.Net adhoc
				"TestDriven.AdHoc.TestRunner",
				// Webservices
				"System.Web.Services.Protocols",
				// WCF
				"System.ServiceModel.Dispatcher",
				"System.Web.Hosting",
				// LINQPad
				"LINQPad", "LINQPad.ObjectGraph", "LINQPad.ExecutionModel"
			};
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="CallStack"/> class.
		/// </summary>
		public CallStack()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CallStack"/> class by providing a StackTrace instance, and populates the callstack with it.
		/// </summary>
		/// <param name="rawStackTrace">The raw stack trace instance with which the callstack will be populated.</param>
		public CallStack(StackTrace rawStackTrace)
		{
			Populate(rawStackTrace);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CallStack"/> class by providing the initial contents of the callstack.
		/// </summary>
		/// <param name="initialContents">The initial contents.</param>
		public CallStack(IEnumerable<CallStackFrame> initialContents)
			: base(initialContents)
		{
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="CallStack"/> class, for (de)serialization.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
		protected CallStack(SerializationInfo info, StreamingContext context)
		{
			var data = (List<CallStackFrame>)info.GetValue("Data", typeof(List<CallStackFrame>));
			AddRange(data);
		}
		#endregion


		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// replace all OrmProfiler's StackFrames with cached one to review the mem consumption. The ormprofiler stackframes are all references to the cache.
			var framesToSerialize = new List<CallStackFrame>();
			foreach (var stackFrame in this)
			{
				var key = stackFrame.GetHashCode();
				_cacheLock.EnterUpgradeableReadLock();
				try
				{
					var inCache = _stackFrameCache.GetValue(stackFrame.GetHashCode());
					if (inCache == null || !inCache.Equals(stackFrame))
					{
						_cacheLock.EnterWriteLock();
						try
						{
							_stackFrameCache[key] = stackFrame;
							inCache = stackFrame;
						}
						finally
						{
							_cacheLock.ExitWriteLock();
						}
					}
					framesToSerialize.Add(inCache);
				}
				finally
				{
					_cacheLock.ExitUpgradeableReadLock();
				}
			}
			info.AddValue("Data", framesToSerialize);
		}


		/// <summary>
		/// Removes the calls up to the call to ADO.NET or unwanted calls and squishes them into 1 entry (the latest in the list/first in the stack calls). First call to ADO.NET in the stack will be the last item in the list.
		/// </summary>
		/// <returns>this callstack instance, containing only calls to ADO.NET</returns>
		/// <remarks>Heavily modified to also get rid of non-user calls, which aren't the entry point into ado.net</remarks>
		public CallStack TrimUnwantedCalls()
		{
			int firstIndexOfUnwantedCall = -1;
			for(int i = 0; i < this.Count; i++)
			{
				if(_namespacesToFilterOut.Contains(this[i].DeclaringTypeNamespace))
				{
					firstIndexOfUnwantedCall = i;
					break;
				}
			}

			if(firstIndexOfUnwantedCall == -1)
			{
				// nothing to filter out
				return this;
			}

			int lastIndex = firstIndexOfUnwantedCall - 1;
			for(int i = lastIndex; i >= 0; i--)
			{
				var stackFrame = this[i];
				switch(stackFrame.DeclaringTypeNamespace)
				{
					case "System.Reflection":
						// squish this one in it as well.
						continue;
				}
				switch(stackFrame.DeclaringTypeName)
				{
					case "System.RuntimeMethodHandle":
						continue;
				}
				lastIndex = i;
				break;
			}

			if(lastIndex <= 0)
			{
				// not found, return just the first call
				return new CallStack() { this.First() };
			}
			// return found.
			return new CallStack(this.Take(lastIndex + 1));
		}


		/// <summary>
		/// Searches the call stack using the function supplied. If the function returns true for a CallStackFrame, the search stops and the method returns true.
		/// </summary>
		/// <param name="function">The function.</param>
		/// <returns>True if the function returned true for any CallStackFrame instance, false otherwise</returns>
		public bool SearchCallStack(Func<CallStackFrame, bool> function)
		{
			return this.Any(frame => function(frame));
		}


		#region Private class methods
		/// <summary>
		/// Populates the specified raw stack trace.
		/// </summary>
		/// <param name="rawStackTrace">The raw stack trace.</param>
		private void Populate(StackTrace rawStackTrace)
		{
			if(rawStackTrace == null)
			{
				// we are running without configured runtime
				return;
			}

			var frames = rawStackTrace.GetFrames();
			if (frames == null)
			{
				// can be empty
				return;
			}
			foreach (var frame in frames)
			{
				if (frame == null)
				{
					continue;
				}
				var method = frame.GetMethod();
				if ((method != null) && (method.DeclaringType != null)
				    && (method.DeclaringType.Namespace != null) &&
				    !method.DeclaringType.Namespace.StartsWith("BRINENOR.Tools.OrmProfiler"))
				{
					// example code might be placed inside mscorlib
					this.Add(new CallStackFrame(frame));
				}
			}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		/// <remarks>The hash is composed of all stackframe hashes, therefore two callstacks with the same frames in a different order will have the same hash</remarks>
		public override int GetHashCode()
		{
			int h = 0;
			foreach(var frame in this)
			{
				h ^= frame.GetHashCode();
			}
			return h;
		}
		#endregion

		/// <summary>
		/// Gets the present this instance as text using the stack text representation. 
		/// </summary>
		/// <returns></returns>
		public string GetAsText()
		{
			var sb = new StringBuilder();
			foreach(var frame in this)
			{
				sb.AppendFormat("   at {0}.{1}", frame.DeclaringTypeName, frame.MethodFullName);
				if(!string.IsNullOrEmpty(frame.FileName))
				{
					sb.AppendFormat(" in {0}:line {1}", frame.FileName, frame.LineNumber);
				}
				sb.Append(Environment.NewLine);
			}
			return sb.ToString();
		}
	}
}
