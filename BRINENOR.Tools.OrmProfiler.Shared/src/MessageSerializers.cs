using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Serializer class, contains methods to serialize/deserialize messages and messages and inner messages.
	/// </summary>
	public static class MessageSerializers
	{
		/// <summary>
		/// Serializes a message to a byte array
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns></returns>
		public static byte[] SerializeMessage(IMessage message)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			var outputStream = new MemoryStream();
			formatter.Serialize(outputStream, message);
			return outputStream.ToArray();
		}

		
		
		/// <summary>
		/// Deserializes a message from a byte array
		/// </summary>
		/// <param name="bMessage">The b message.</param>
		/// <returns></returns>
		public static IMessage DeserializeMessage(byte[] bMessage)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Binder = new KnownTypesBinder();
			var inputStream = new MemoryStream(bMessage);
			return (IMessage)formatter.Deserialize(inputStream);
		}


		/// <summary>
		/// Serializes an object to a byte array
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns></returns>
		public static byte[] SerializeObject(object item)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			var outputStream = new MemoryStream();
			formatter.Serialize(outputStream, item);
			return outputStream.ToArray();
		}

		
		/// <summary>
		/// Deserializes an object from a byte array
		/// </summary>
		/// <param name="bObject">The bytearray which contains the object.</param>
		/// <returns></returns>
		public static object DeserializeObject(byte[] bObject)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			var inputStream = new MemoryStream(bObject);
			return formatter.Deserialize(inputStream);
		}
	}
}
