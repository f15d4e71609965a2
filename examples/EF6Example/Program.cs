using System;
using System.Data.Entity;
using System.Linq;
using BRINENOR.Tools.OrmProfiler.Interceptor;

namespace BRINENOR.Tools.OrmProfiler.Examples.EF6
{
	/// <summary>
	/// An Entity Framework 6 application profiled through the EF6 interceptor: it inserts a customer and queries it back.
	/// Its argument is a SQL Server connection string.
	/// </summary>
	public static class Program
	{
		#region Class Methods
		/// <summary>
		/// Initializes the interceptor before any EF use, then inserts and queries through a DbContext.
		/// </summary>
		public static int Main(string[] args)
		{
			if(args.Length != 1)
			{
				Console.WriteLine("Usage: mono EF6Example.exe \"<SQL Server connection string>\"");
				return 2;
			}
			InterceptorCore.Initialize("EF6Example");
			// The database is made below, after the query's SQL is shown: making the SQL needs no connection.
			Database.SetInitializer<ExampleContext>(null);
			try
			{
				using(var context = new ExampleContext(args[0]))
				{
					var name = "Ada";
					var query = context.Customers.Where(c => c.Name == name);
					Console.WriteLine(query.ToString());
					context.Database.CreateIfNotExists();
					context.Customers.Add(new Customer { Name = name });
					context.SaveChanges();
					Console.WriteLine("Customers named {0}: {1}", name, query.Count());
				}
				return 0;
			}
			catch(Exception ex)
			{
				Console.WriteLine("The example stopped: {0}", ex.GetBaseException().Message);
				return 1;
			}
			finally
			{
				InterceptorCore.Flush();
			}
		}
		#endregion
	}


	/// <summary>
	/// The one entity of the example.
	/// </summary>
	public class Customer
	{
		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the key.
		/// </summary>
		public int Id { get; set; }
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name { get; set; }
		#endregion
	}


	/// <summary>
	/// The example's context: one set of customers.
	/// </summary>
	public class ExampleContext : DbContext
	{
		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the customers.
		/// </summary>
		public DbSet<Customer> Customers { get; set; }
		#endregion

		#region Constructors
		/// <summary>
		/// Creates the context on the given connection string.
		/// </summary>
		public ExampleContext(string connectionString) : base(connectionString)
		{
		}
		#endregion
	}
}
