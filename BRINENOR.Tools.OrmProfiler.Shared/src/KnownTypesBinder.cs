using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Binder for the binary formatter which lets through only the types messages and snapshots are made of: the types of the
	/// profiler's own assemblies, primitives, enums, and the framework types and collections these hold. Any other type in the
	/// stream is refused with a SerializationException before an instance of it is created.
	/// </summary>
	public class KnownTypesBinder : SerializationBinder
	{
		private static readonly HashSet<string> _knownAssemblyNames = new HashSet<string>
		{
			"BRINENOR.Tools.OrmProfiler.Shared", "BRINENOR.Tools.OrmProfiler.Client.Core", "BRINENOR.Tools.Algorithmia"
		};
		private static readonly HashSet<string> _knownFrameworkTypeNames = new HashSet<string>
		{
			"System.String", "System.Decimal", "System.DateTime", "System.DateTimeOffset", "System.TimeSpan", "System.Guid", "System.Version",
			"System.Data.DataTable",
			"System.Collections.Generic.List`1", "System.Collections.Generic.Dictionary`2", "System.Collections.Generic.HashSet`1",
			"System.Collections.Generic.KeyValuePair`2", "System.Collections.Generic.Queue`1", "System.Collections.Generic.SortedList`2",
			"System.Collections.Generic.GenericEqualityComparer`1", "System.Collections.Generic.EnumEqualityComparer`1",
			"System.Collections.Generic.ObjectEqualityComparer`1", "System.Collections.Generic.GenericComparer`1", "System.Collections.Generic.ObjectComparer`1"
		};


		/// <summary>
		/// Resolves the type named in the stream, if it's a known type.
		/// </summary>
		/// <param name="assemblyName">Name of the assembly of the type.</param>
		/// <param name="typeName">Name of the type.</param>
		/// <returns>the type to create</returns>
		/// <exception cref="SerializationException">When the type isn't found or isn't a known type</exception>
		public override Type BindToType(string assemblyName, string typeName)
		{
			var toReturn = Type.GetType(typeName + ", " + assemblyName);
			if((toReturn == null) || !IsKnownType(toReturn))
			{
				throw new SerializationException(string.Format("The type '{0}' isn't expected in a message or snapshot.", typeName));
			}
			return toReturn;
		}


		/// <summary>
		/// Determines whether the type specified, its element type and its type arguments are all known types.
		/// </summary>
		private static bool IsKnownType(Type type)
		{
			if(type.IsArray)
			{
				return IsKnownType(type.GetElementType());
			}
			if(type.IsGenericType && !type.GetGenericArguments().All(IsKnownType))
			{
				return false;
			}
			var name = type.IsGenericType ? type.GetGenericTypeDefinition().FullName : type.FullName;
			return type.IsPrimitive || type.IsEnum || _knownFrameworkTypeNames.Contains(name) || _knownAssemblyNames.Contains(type.Assembly.GetName().Name);
		}
	}
}
