/*
 * Entity Framework context for the main Fentenor database, exposing its entity sets and two
 * administrative operations that run raw SQL over the context's own connection. DeleteDatabase and
 * SetSimpleRecovery each open that connection, run one command, close it in a finally block and
 * report success as a bool. Command failures are written through BaseRepository.CaptureErrorLog
 * instead of being thrown. Dispose records disposal in IsDisposed before handing off to the base
 * context.
 */
using EntityFramework.MemoryJoin;
using Fentenor.Model;
using System.Data.Entity;
using System.Data.SqlClient;
using System;

namespace FenteNor.Repository
{
    public class FentenorDataContext : BaseFentenorDataContext
    {
        /// <summary>
        /// Source label passed to CaptureErrorLog so that errors logged from this context can be
        /// told apart.
        /// </summary>
        private const String CODE_FILE = "FentenorDataContext";
        public DbSet<Company> Companies { get; set; }
        public DbSet<CompanyUser> CompanyUsers { get; set; }
        public DbSet<Job> Jobs { get; set; }
        public DbSet<AircraftJob> AircraftJobs { get; set; }
        public DbSet<AircraftLog> AircraftLogs { get; set; }
        public DbSet<LogTransformStatus> LogTransformStatus { get; set; }
        public DbSet<UnitAircraftLog> UnitAircraftLogs { get; set; }
        public DbSet<UnitUnlockHistory> UnitUnlockHistories { get; set; }
        public DbSet<ProductVersion> ProductVersions { get; set; }
        public DbSet<DynamicListObject> DynamicListObjects { get; set; }        
        public DbSet<CanadianLegalLandDescription> CanadianLegalLandDescriptions { get; set; }
		
		public DbSet<QueryModelClass> QueryDatas { get; set; }

        /// <summary>
        /// Drops the named database and returns true, or logs the error and returns false.
        /// Switching to master first matters because SQL Server will not drop a database the
        /// current session is using.
        /// </summary>
        public bool DeleteDatabase(string databaseNames)
        {
            Boolean result = false;
            // This connection is the one the context itself uses, so it is closed but not
            // disposed here and the context can keep using it after this call.
            SqlConnection connection = (SqlConnection)this.Database.Connection;
            {
                // Open sits outside the try, so a failure to open the connection reaches the
                // caller as an exception rather than as a false result.
                connection.Open();
                try
                {
                    // Doubling each closing bracket keeps the name inside the bracket quoting
                    // below, e.g. a]b becomes [a]]b]; a null name becomes an empty one.
                    String quotedName = (databaseNames ?? String.Empty).Replace("]", "]]");
                    // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects other sessions and rolls
                    // back their open transactions, so they cannot block the DROP.
                    SqlCommand command = new SqlCommand(String.Format(@"USE master;
ALTER DATABASE [{0}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
DROP DATABASE [{0}];", quotedName), connection);
                    command.ExecuteNonQuery();
                    result = true;
                }
                catch (Exception ex)
                {
                    // A separate repository is created only to record the exception; the method
                    // itself swallows it and returns false.
                    BaseRepository<FentenorDataContext> baseRepository = new BaseRepository<FentenorDataContext>();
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
        /// Switches the database to the SIMPLE recovery model and returns true, or returns false
        /// after logging a command failure.
        /// </summary>
        public bool SetSimpleRecovery()
        {
            bool result = false;
            SqlConnection connection = (SqlConnection)this.Database.Connection;
            {
                connection.Open();
                try
                {
                    // The database name is fixed here, so this always targets FentenorData whatever
                    // the connection string names.
                    SqlCommand command = new SqlCommand(String.Format(@"ALTER DATABASE [{0}] SET RECOVERY SIMPLE;", "FentenorData"), connection);
                    command.ExecuteNonQuery();
                    result = true;
                }
                catch (Exception ex)
                {
                    BaseRepository<FentenorDataContext> baseRepository = new BaseRepository<FentenorDataContext>();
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
        /// Marks the context as disposed before base disposal, so the flag is set even if
        /// base.Dispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.IsDisposed = true;
            base.Dispose(disposing);
        }

        protected override void OnModelCreating(DbModelBuilder builder)
        {
            base.OnModelCreating(builder);
        }
    }
}
