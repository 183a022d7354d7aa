/*
 * Entity Framework context for the LogDataQueue database, holding the error log and the cloud,
 * transform and combined-export queue tables. Besides its entity sets it offers two raw SQL paths
 * over its own connection: BulkUpdate runs caller-supplied SQL inside a transaction, and
 * SetSimpleRecovery changes the database's recovery model. Both open the connection, run one
 * command, close it in a finally block and log failures through CaptureErrorLog instead of
 * throwing. IsDisposed lets holders of the context check through IDisposedTracker whether it has
 * been disposed.
 */
using Fentenor.Model;
using Fentenor.Repository;
using System;
using System.Data.Entity;
using System.Data.SqlClient;

namespace FenteNor.Repository
{
    public class LogDataQueueContext : DbContext, IDisposedTracker
    {
        private const String CODE_FILE = "LogDataQueueContext";
        /// <summary>
        /// Uses the given connection string or name as it is, without the rewriting done by the
        /// parameterless constructor.
        /// </summary>
        public LogDataQueueContext(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// Takes the connection string resolved by the base constructor and replaces it with the
        /// result of GetDatabaseConnection before any query opens the connection.
        /// </summary>
        public LogDataQueueContext()
        {
            String connectionString = this.Database.Connection.ConnectionString;
            this.Database.Connection.ConnectionString = FentenorDataBaseConnection.GetDatabaseConnection(connectionString, String.Empty);
        }

        public DbSet<ErrorLog> ErrorLogs { get; set; }
        public DbSet<LogDataCloudQueue> LogDataCloudQueues { get; set; }
        public DbSet<LogDataCloudQueueBackup> LogDataCloudQueueBackups { get; set; }
        public DbSet<LogDataCloudQueueInfo> LogDataCloudQueueInfos { get; set; }
        public DbSet<LogDataCloudQueueAircraft> LogDataCloudQueueAircrafts { get; set; }
        public DbSet<LogDataTransformQueue> LogDataTransformQueues { get; set; }
        public DbSet<LogDataCombinedExport> LogDataCombinedExports { get; set; }

        /// <summary>
        /// Public entry point for BulkUpdateProcess; it returns true only when the whole statement
        /// has committed.
        /// </summary>
        public bool BulkUpdate(String sqlStatement)
        {
            return BulkUpdateProcess(sqlStatement);
        }

        public bool SetSimpleRecovery()
        {
            bool result = false;
            SqlConnection connection = (SqlConnection)this.Database.Connection;
            {
                connection.Open();
                try
                {
                    // The database name is fixed, so this always targets LogDataQueue whatever the
                    // connection string names.
                    SqlCommand command = new SqlCommand(String.Format(@"ALTER DATABASE [{0}] SET RECOVERY SIMPLE;", "LogDataQueue"), connection);
                    command.ExecuteNonQuery();
                    result = true;
                }
                catch (Exception ex)
                {
                    BaseRepository<LogDataQueueContext> baseRepository = new BaseRepository<LogDataQueueContext>();
                    baseRepository.CaptureErrorLog(CODE_FILE, SetupsGlobal.CURRENT_USER_NAME, Environment.MachineName, ex.ToString());
                }
                finally
                {
                    connection.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Set by Dispose and read through IDisposedTracker; the context itself never checks it.
        /// </summary>
        public bool IsDisposed { get; set; }
        protected override void Dispose(bool disposing)
        {
            this.IsDisposed = true;
            base.Dispose(disposing);
        }

        protected override void OnModelCreating(DbModelBuilder builder)
        {
            base.OnModelCreating(builder);
        }

        /// <summary>
        /// Executes the statement as one unit. Its effects are either all committed together or, on
        /// any exception, rolled back and logged, with false returned.
        /// </summary>
        private bool BulkUpdateProcess(String sqlStatement)
        {
            Boolean result = false;
            // The context's own connection is closed here but not disposed, so the context can still use it.
            SqlConnection connection = (SqlConnection)this.Database.Connection;
            {
                connection.Open();
                // Both the open and the transaction start come before the try, so a failure in
                // either is thrown to the caller instead of being logged.
                SqlTransaction transaction = connection.BeginTransaction();
                try
                {
                    SqlCommand command = new SqlCommand(sqlStatement, connection, transaction);
                    command.ExecuteNonQuery();                    
                    transaction.Commit();
                    result = true;
                }
                catch (Exception ex)
                {
                    // Rollback undoes any partial effects of a multi-statement batch before the
                    // error is recorded.
                    transaction.Rollback();
                    BaseRepository<LogDataQueueContext> baseRepository = new BaseRepository<LogDataQueueContext>();
                    baseRepository.CaptureErrorLog(CODE_FILE, SetupsGlobal.CURRENT_USER_NAME, Environment.MachineName, ex.ToString());
                }
                finally
                {
                    // Disposing the transaction before closing the connection releases it on both
                    // the commit path and the rollback path.
                    transaction.Dispose();
                    connection.Close();
                }
            }
            return result;
        }
    }
}
