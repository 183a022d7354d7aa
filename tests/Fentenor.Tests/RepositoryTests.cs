/*
 * Checks, with no database server, how connection strings are built for each environment key. It
 * also checks that the Entity Framework migrations script out to the expected SQL. A
 * DbConfiguration with a fixed manifest-token resolver is installed first, so EF never queries a
 * server for its version.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using FenteNor.Repository;
using FenteNor.Repository.Migrations;
using Xunit;

namespace Fentenor.Tests
{
    public class RepositoryTests
    {
        /// <summary>
        /// EF asks the server for its version; with none here the version is given (SQL Server 2012 and later).
        /// </summary>
        class NoServerConfiguration : DbConfiguration
        {
            class FixedToken : IManifestTokenResolver
            {
                /// <summary>
                /// Returned for every connection, so SQL is generated for that server version
                /// without opening a connection.
                /// </summary>
                public string ResolveManifestToken(DbConnection connection) { return "2012"; }
            }

            public NoServerConfiguration()
            {
                SetProviderServices(SqlProviderServices.ProviderInvariantName, SqlProviderServices.Instance);
                SetManifestTokenResolver(new FixedToken());
            }
        }

        static RepositoryTests()
        {
            // EF accepts SetConfiguration only before its configuration is first used. The static
            // constructor runs before any test in the class, which meets that order.
            DbConfiguration.SetConfiguration(new NoServerConfiguration());
        }

        [Fact]
        public void EachEnvironmentKeyFormsItsConnectionString()
        {
            var bay = new SqlConnectionStringBuilder(FentenorDataBaseConnection.GetDatabaseConnection("data source=bay", "Job1"));
            var demo = new SqlConnectionStringBuilder(FentenorDataBaseConnection.GetDatabaseConnection("data source=demo", "Job1"));
            var local = new SqlConnectionStringBuilder(FentenorDataBaseConnection.GetDatabaseConnection("data source=local", "Job1"));
            // Same host as bay, but the key has capital letters. The password assertions show it
            // is treated as a different key, so key matching is case-sensitive.
            var other = new SqlConnectionStringBuilder(FentenorDataBaseConnection.GetDatabaseConnection("Data Source=bay", "Job1"));
            // The *custom* prefix is removed and the job name is put into {0}; the rest comes back
            // unchanged.
            var custom = FentenorDataBaseConnection.GetDatabaseConnection("*custom*Data Source=srv;Initial Catalog={0};", "Job1");

            Assert.Equal("(local)", bay.DataSource);
            Assert.Equal("Job1", bay.InitialCatalog);
            Assert.Equal("sa", bay.UserID);
            Assert.NotEqual(bay.Password, demo.Password);
            Assert.NotEqual(bay.Password, other.Password);
            Assert.NotEqual(demo.Password, other.Password);
            Assert.True(local.IntegratedSecurity);
            Assert.Equal("Job1", local.InitialCatalog);
            Assert.Equal("Data Source=srv;Initial Catalog=Job1;", custom);
        }

        [Fact]
        public void TheMigrationsRunWithTheirModelSnapshots()
        {
            // Scripts every migration from an empty database up to the latest (null target) as SQL
            // text instead of applying it.
            var script = new MigratorScriptingDecorator(new DbMigrator(new Configuration())).ScriptUpdate(DbMigrator.InitialDatabase, null);

            Assert.Contains("CREATE TABLE [dbo].[CompanyUnlocks]", script);
            Assert.Contains("ALTER TABLE [dbo].[CompanyUnlocks] ADD [PIN] [nvarchar](4)", script);
            Assert.Contains("CREATE TABLE [dbo].[GPSDatas]", script);
            // The script also records each migration's id, and this checks one of them.
            Assert.Contains("N'202103090203576_v3.0 Create Falcon Structures'", script);
        }
    }
}
