using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.Serialization;
using BRINENOR.Tools.OrmProfiler.Interceptor.Channels;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The named pipe between the interceptor's channel and the listener's server: one sent message is one received message.
	/// </summary>
	public class ChannelTests
	{
		[Fact]
		public void ServerReassemblesFramesThatWritesMergeAndSplit()
		{
			var pipeName = NewPipeName();
			var received = Listen(pipeName);
			var small = new byte[] { 1, 2, 3 };
			var large = Enumerable.Range(0, 3 * NamedPipeStreamBase.BUFFER_LENGTH).Select(i => (byte)i).ToArray();
			var bytes = new[] { small, small, large }.SelectMany(m => BitConverter.GetBytes(m.Length).Concat(m)).ToArray();
			using(var client = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
			{
				client.Connect(5000);
				// both small frames and half of the large one's length in one write, then the rest in pieces
				client.Write(bytes, 0, 16);
				for(int offset = 16; offset < bytes.Length; offset += 777777)
				{
					client.Write(bytes, offset, Math.Min(777777, bytes.Length - offset));
				}
				Assert.Equal(small, Take(received));
				Assert.Equal(small, Take(received));
				Assert.Equal(large, Take(received));
			}
		}

		[Fact]
		public void ChannelSendsEachMessageAsOneAndDropsThemWhileDisabled()
		{
			var pipeName = NewPipeName();
			var received = Listen(pipeName);
			var channel = new NamedPipeChannel(pipeName);
			channel.Send(new ConnectionClosedMessage(1.0) { SequenceId = 1 });
			channel.Send(new ConnectionClosedMessage(1.0) { SequenceId = 2 });
			channel.DisableMessageSending();
			channel.Send(new ConnectionClosedMessage(1.0) { SequenceId = 3 });
			channel.EnableMessageSending();
			channel.Send(new ConnectionClosedMessage(1.0) { SequenceId = 4 });
			channel.Flush();
			channel.Flush();
			// 4 comes over a new connection, which the server may read before the end of the first one
			var sequenceIds = Enumerable.Range(0, 3).Select(i => ((ProfilerMessage)MessageSerializers.DeserializeMessage(Take(received))).SequenceId);
			Assert.Equal(new long[] { 1, 2, 4 }, sequenceIds.OrderBy(id => id).ToArray());
		}

		[Fact]
		public void BytesOfAnotherTypeAreRefusedBeforeItIsBuilt()
		{
			var bytes = MessageSerializers.SerializeObject(new DeserializationProbe());
			Assert.Throws<SerializationException>(() => MessageSerializers.DeserializeMessage(bytes));
			Assert.False(DeserializationProbe.Deserialized);
		}

		[Theory]
		[InlineData("OrmProfilerTests.NobodyListens")]
		[InlineData(@"\db1\SD.Tools.OrmProfiler")]
		public void ChannelWithoutListenerNeitherThrowsNorBlocks(string pipeName)
		{
			var channel = new NamedPipeChannel(pipeName);
			var watch = Stopwatch.StartNew();
			for(int i = 0; i < 100; i++)
			{
				channel.Send(new ConnectionClosedMessage(1.0));
			}
			channel.Flush();
			Assert.InRange(watch.ElapsedMilliseconds, 0, 2000);
		}

		/// <summary>
		/// A pipe name of this test alone.
		/// </summary>
		private static string NewPipeName()
		{
			return "OrmProfilerTests." + Guid.NewGuid().ToString("N");
		}

		/// <summary>
		/// Starts a pipe server; the returned collection receives every message it raises.
		/// </summary>
		private static BlockingCollection<byte[]> Listen(string pipeName)
		{
			var received = new BlockingCollection<byte[]>();
			var server = new NamedPipeStreamServer(pipeName);
			server.MessageReceived += (sender, args) => received.Add(args.Value);
			return received;
		}

		/// <summary>
		/// Takes the next received message, failing after ten seconds.
		/// </summary>
		private static byte[] Take(BlockingCollection<byte[]> received)
		{
			byte[] message;
			Assert.True(received.TryTake(out message, 10000), "no message received");
			return message;
		}
	}
}
