/*
 * Generates, compiles and loads at run time a provider factory type that wraps a given ADO.NET
 * factory type with the profiler wrappers. CreateWrappingFactoryType builds C# source for the
 * wrapper and hands it to CompileFactory. CompileFactory compiles that source in memory against
 * the referenced assemblies. If compilation fails or the generated type can't be found, the real
 * factory type is returned unchanged.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using Microsoft.CSharp;
using BRINENOR.Tools.OrmProfiler.Shared;
using System.Reflection;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	public class ProviderFactoryCompiler
	{
        /// <summary>
        /// Creates a wrapping ProfilerDbProviderFactory type for the ProviderFactory type specified.
        /// </summary>
        /// <param name="invariantName">Name of the provider factory.</param>
        /// <param name="realFactoryType">Type of the factory to be wrapped.</param>
		public Type CreateWrappingFactoryType(string invariantName, Type realFactoryType)
		{
			// Strips only dots and spaces to form the class name prefix, e.g.
			// "System.Data.SqlClient" becomes "SystemDataSqlClient", giving
			// SystemDataSqlClientProfilerDbProviderFactory.
			string name = invariantName.Replace(".", "").Replace(" ", "");
			var dbType = SharedUtils.DetermineDatabaseType(realFactoryType);
	        // Doubled braces escape string.Format. The generated class hides the base Instance and
	        // Reporter with its own statics. Its CreateConnection unwraps the base's
	        // ProfilerDbConnection and rewraps the inner connection in the generated connection
	        // subclass.
	        string code = string.Format(@"
				using System;
				using BRINENOR.Tools.OrmProfiler.Shared;
				using BRINENOR.Tools.OrmProfiler.Interceptor;
				using System.Data.Common;
				public class {0}ProfilerDbProviderFactory : ProfilerDbProviderFactory<{1}>
				{{
					public static readonly {0}ProfilerDbProviderFactory Instance;
					public static readonly ProfilerReporter Reporter;
					static {0}ProfilerDbProviderFactory()
					{{
						{0}ProfilerDbProviderFactory.Instance = new {0}ProfilerDbProviderFactory();
						{0}ProfilerDbProviderFactory.Reporter = new ProfilerReporter(DatabaseType.{2});
					}}
					public override DbConnection CreateConnection()
					{{
						return new {0}ProfilerDbConnection(((ProfilerDbConnection)base.CreateConnection()).WrappedConnection, this, {0}ProfilerDbProviderFactory.Reporter);
					}}
				}}
				public class {0}ProfilerDbConnection : ProfilerDbConnection
				{{
					public {0}ProfilerDbConnection(DbConnection connectionToWrap, DbProviderFactory factory, ProfilerReporter reporter) : base(connectionToWrap, factory, reporter) {{}}
				}}
				", name, realFactoryType.FullName, dbType.ToString());
            // Each generated type reference must resolve. The real factory's own assembly is
            // needed for {1} in the base class argument.
            var assembliesToReference = new List<string>
            {
                typeof (CallStack).Assembly.Location,
                typeof (DbConnection).Assembly.Location,
                typeof(Component).Assembly.Location,
                realFactoryType.Assembly.Location,
				typeof(ProviderFactoryCompiler).Assembly.Location,
                typeof(DbProviderFactory).Assembly.Location
            };

			var result = CompileFactory(code, assembliesToReference);

			// On any compile error no assembly is read, so the caller receives the unwrapped real
			// factory type.
			var generatedAssembly = result.Errors.HasErrors ? null : result.CompiledAssembly;

			if(generatedAssembly == null)
			{
				return realFactoryType;
			}

			// Passing false makes a missing type yield null instead of throwing, and that null
			// falls back to the real type.
			Type generatedType = generatedAssembly.GetType(string.Format("{0}ProfilerDbProviderFactory", name), false) ?? realFactoryType;

			// execute the static ctor of the class to force it to initialize all its static fields.
			if(generatedType != null)
			{
				Activator.CreateInstance(generatedType);
			}
			return generatedType;
		}

		private CompilerResults CompileFactory(string classContents, IEnumerable<string> assembliesToReference)
		{
			// Selects the v4.0 C# compiler for the CodeDom provider.
			var providerOptions = new Dictionary<string, string> { { "CompilerVersion", "v4.0" } };
			var provider = new CSharpCodeProvider(providerOptions);

			var parameters = new CompilerParameters
			{
				GenerateInMemory = true,
				IncludeDebugInformation = false,
				OutputAssembly = string.Empty
			};
			foreach(string assemblyToRef in assembliesToReference)
			{
				parameters.ReferencedAssemblies.Add(assemblyToRef);
			}
			// Builds a library, so the source needs no entry point.
			parameters.CompilerOptions = "/t:library";
			return provider.CompileAssemblyFromSource(parameters, classContents);
		}
	}
}
