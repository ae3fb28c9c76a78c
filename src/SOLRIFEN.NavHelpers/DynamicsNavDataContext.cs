/*
 * Base Entity Framework context that connects with the connection string from application
 * settings. Its constructor builds and compiles the caller's model against that connection, then
 * turns off database initialization so the existing schema is used unchanged.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace SOLRIFEN.NavHelpers
{
    public abstract class DynamicsNavDataContext : DbContext
    {
        protected DynamicsNavDataContext(System.Data.Entity.DbModelBuilder modelBuilder)
            : base(
                SOLRIFEN.NavHelpers.Properties.Settings.Default.DynamicsNavConnection,
                modelBuilder.Build(new System.Data.SqlClient.SqlConnection(SOLRIFEN.NavHelpers.Properties.Settings.Default.DynamicsNavConnection)).Compile()
            )
        {
            // A null initializer for the DynamicsNavDataContext type means no create or migrate
            // step runs against the database.
            Database.SetInitializer<DynamicsNavDataContext>( null );
        }

        protected override void OnModelCreating( DbModelBuilder modelBuilder )
        {
            if( null != modelBuilder )
            {
                base.OnModelCreating( modelBuilder );

                // Without this convention the model would expect an extra metadata table in the
                // database.
                modelBuilder.Conventions.Remove<IncludeMetadataConvention>();
            }
        }
    }
}
