/*
 * Static entry points that create or upgrade the databases through Entity Framework migrations,
 * plus one that deletes databases. Each method catches any exception and writes its text to a
 * fixed error file, overwriting the previous contents, so callers never see a failure. The main
 * and log queue initializers check whether the database exists before migrating, because Update
 * creates it, and use that answer to decide on seeding and the recovery setting.
 */
using System;
using System.Data.Entity.Migrations;
using System.IO;

namespace FenteNor.Repository.Migrations
{
    public class DatabaseInitializer
    {
        public static void InitializeFentenorDataDatabase()
        {
            try
            {
                bool createSeedData = true;
                FentenorDataContext dbContext = new FentenorDataContext();

                Configuration configuration = new Configuration (true);
                // Must be checked before Update, since afterwards the database always exists; for
                // an existing database the non-seeding configuration is used so Seed does not
                // insert duplicate keys.
                if (dbContext.Database.Exists())
                {
                    createSeedData = false;
                    configuration = new Configuration(false);
                }
                var migrator = new DbMigrator(configuration);
                migrator.Update();

                // Inserts the preset hierarchy if it is absent; on a new database Seed has already
                // saved it through the migrator's own context, so this query finds it and adds
                // nothing.
                configuration.CreatePresetAssigmentData(dbContext, true);

                if (createSeedData)
                {
                    dbContext.SetSimpleRecovery();
                }

                dbContext.Dispose();
            }
            catch(Exception ex)
            {
                File.WriteAllText(Path.Combine(@"C:\Logs\Falcon\", $"Database_Initialization_Error.txt"), ex.ToString());
            }
        }

        public static void InitializeFentenorLogDataDatabase(string datasource, string databaseName)
        {
            try
            {
                string connectionString = FentenorDataBaseConnection.GetDatabaseConnection(datasource, databaseName);

                // The parameterless configuration never seeds; TargetDatabase points the migrator
                // at the given server and database instead of the context's default connection.
                var config = new Configuration();
                config.TargetDatabase = new System.Data.Entity.Infrastructure.DbConnectionInfo(connectionString, "System.Data.SqlClient");
                var migrator = new DbMigrator(config);
                migrator.Update();
            }
            catch (Exception ex)
            {
                File.WriteAllText(Path.Combine(@"C:\Logs\Falcon\", $"Database_Initialization_Error.txt"), ex.ToString());
            }
        }

        public static void InitializeLogDataQueueDatabase()
        {
            try
            {
                bool createSeedData = true;
                LogDataQueueContext dbContext = new LogDataQueueContext();

                LogDataQueueConfiguration configuration = new LogDataQueueConfiguration();
                if (dbContext.Database.Exists())
                {
                    createSeedData = false;
                }
                var migrator = new DbMigrator(configuration);
                migrator.Update();

                if (createSeedData)
                {
                    dbContext.SetSimpleRecovery();
                }

                dbContext.Dispose();
            }
            catch (Exception ex)
            {
                File.WriteAllText(Path.Combine(@"C:\Logs\Cloud\", $"Database_Initialization_Error.txt"), ex.ToString());
            }
        }

        public static void DeleteDatabase(string databaseNames)
        {
            try
            {
                FentenorDataContext dbContext = new FentenorDataContext();
                dbContext.DeleteDatabase(databaseNames);

                dbContext.Dispose();
            }
            catch (Exception ex)
            {
                File.WriteAllText(Path.Combine(@"C:\Logs\Falcon\", $"Database_Initialization_Error.txt"), ex.ToString());
            }
        }
    }
}
