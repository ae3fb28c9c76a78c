/*
 * Serves a plain-text list of customers read through an Entity Framework context, hosted in
 * ASP.NET without a web server. Main creates an ASP.NET application host rooted one folder above
 * the binaries and passes each command-line argument to Host.Get as a query string. Get sends that
 * query as a request for the "customers" page. CustomersHandler sets the current company from the
 * "company" parameter, writes the company-specific table name, and then lists each customer from a
 * new NavContext.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.IO;
using System.Web;
using System.Web.Hosting;
using SOLRIFEN.NavHelpers;

namespace Example
{
    [DynamicsNavTable( "Customer" )]
    public class Customer
    {
        [Key]
        public string No_ { get; set; }
        public string Name { get; set; }
    }

    public class NavContext : DynamicsNavDataContext
    {
        public NavContext()
            : base( NewModelBuilder() )
        {
        }

        public DbSet<Customer> Customers { get; set; }

        /// <summary>
        /// Registering Customer here puts it in the model that the base constructor receives, so
        /// the Customers set maps to a table.
        /// </summary>
        private static DbModelBuilder NewModelBuilder()
        {
            var modelBuilder = new DbModelBuilder();
            modelBuilder.Entity<Customer>();
            return modelBuilder;
        }
    }

    public class CustomersHandler : IHttpHandler
    {
        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request instead of pooling
        /// one.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public void ProcessRequest( HttpContext context )
        {
            // A request without a "company" parameter passes null here.
            DynamicsNavTableAttribute.SetCurrentCompany( context.Request.QueryString["company"] );
            context.Response.Write( DynamicsNavTableAttribute.GetCompanyTableName( "Customer" ) + "\n" );
            using( var db = new NavContext() )
            {
                foreach( var customer in db.Customers )
                    context.Response.Write( customer.No_ + " " + customer.Name + "\n" );
            }
        }
    }

    /// <summary>
    /// Deriving from MarshalByRefObject lets the caller reach the instance created in the hosting
    /// AppDomain through a proxy, so Get runs inside the ASP.NET application.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public void Get( string query, TextWriter output )
        {
            HttpRuntime.ProcessRequest( new SimpleWorkerRequest( "customers", query, output ) );
        }

        public static void Main( string[] args )
        {
            // The parent of the base directory becomes the application root.
            var folder = Path.GetFullPath( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, ".." ) );
            var host = (Host)ApplicationHost.CreateApplicationHost( typeof( Host ), "/", folder );
            foreach( var query in args )
                host.Get( query, Console.Out );
        }
    }
}
