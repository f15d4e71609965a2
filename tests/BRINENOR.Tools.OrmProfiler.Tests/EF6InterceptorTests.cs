extern alias EFv6;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;
using EFv6::BRINENOR.Tools.OrmProfiler.Interceptor;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The EF6 interceptor: what EF6 resolves once it is initialized.
	/// </summary>
	public class EF6InterceptorTests
	{
		[Fact]
		public void EF6ResolvesTheProfilersServicesAndGeneratesQuerySqlThroughThem()
		{
			// In a domain of its own: initializing rewrites the provider table and hooks EF6 once, for the whole domain,
			// which the ADO.NET interceptor's tests must not see.
			var domain = AppDomain.CreateDomain("EF6InterceptorTests", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
			try
			{
				domain.DoCallBack(ResolveAndGenerate);
				var sql = (string)domain.GetData("sql");
				Assert.Contains("FROM [dbo].[Items]", sql);
				var expected = new[] { typeof(ProfilerDbConnectionFactory), typeof(ProfilerDbProviderFactoryResolver), typeof(ProfilerDbConnection),
									   typeof(ProfilerDbProviderServices), typeof(ProfilerDbCommand) };
				Assert.Equal(expected, (Type[])domain.GetData("types"));
				// The query's tree, given to those services, comes back as a profiling command with the same SQL.
				Assert.Equal(sql, (string)domain.GetData("commandText"));
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}


		/// <summary>
		/// Initializes the interceptor before any EF use, makes a query's SQL and keeps what EF6 resolved in the domain's data.
		/// </summary>
		private static void ResolveAndGenerate()
		{
			InterceptorCore.Initialize("EF6InterceptorTests");
			Database.SetInitializer<ItemContext>(null);
			var treeCatcher = new TreeCatcher();
			DbInterception.Add(treeCatcher);
			using(var context = new ItemContext("Data Source=127.0.0.1;Initial Catalog=EF6InterceptorTests;Connect Timeout=1"))
			{
				var sql = context.Items.Where(i => i.Name == "x").ToString();
				var resolver = DbConfiguration.DependencyResolver;
				var connection = context.Database.Connection;
				var services = DbProviderServices.GetProviderServices(connection);
				var command = services.CreateCommandDefinition(treeCatcher.Tree).CreateCommand();
				AppDomain.CurrentDomain.SetData("sql", sql);
				AppDomain.CurrentDomain.SetData("types", new[] { resolver.GetService<IDbConnectionFactory>().GetType(),
					resolver.GetService<IDbProviderFactoryResolver>().GetType(), connection.GetType(), services.GetType(), command.GetType() });
				AppDomain.CurrentDomain.SetData("commandText", command.CommandText);
			}
		}


		/// <summary>
		/// Keeps the last query tree EF6 created.
		/// </summary>
		private class TreeCatcher : IDbCommandTreeInterceptor
		{
			/// <summary>
			/// Gets the last query tree.
			/// </summary>
			public DbQueryCommandTree Tree { get; private set; }

			/// <summary>
			/// Keeps the tree if it is a query.
			/// </summary>
			public void TreeCreated(DbCommandTreeInterceptionContext interceptionContext)
			{
				this.Tree = (interceptionContext.Result as DbQueryCommandTree) ?? this.Tree;
			}
		}


		/// <summary>
		/// The one entity.
		/// </summary>
		public class Item
		{
			/// <summary>
			/// Gets or sets the key.
			/// </summary>
			public int Id { get; set; }
			/// <summary>
			/// Gets or sets the name.
			/// </summary>
			public string Name { get; set; }
		}


		/// <summary>
		/// A context with one set.
		/// </summary>
		public class ItemContext : DbContext
		{
			/// <summary>
			/// Creates the context on the given connection string.
			/// </summary>
			public ItemContext(string connectionString) : base(connectionString)
			{
			}

			/// <summary>
			/// Gets or sets the items.
			/// </summary>
			public DbSet<Item> Items { get; set; }
		}
	}
}
