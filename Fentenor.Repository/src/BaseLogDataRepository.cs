/*
 * Serves the log database through an EF context and also runs SQL Server maintenance commands over
 * SqlConnections of its own. The constructor resolves the connection string from the environment
 * and database name, and the context is created from it on first access. RepairDatabase and
 * GetDatabaseStatus connect to master by replacing the stored database name inside the connection
 * string. SetSimpleRecovery, SetDatabaseDefaultSize and GetDatabaseSize use the connection string
 * unchanged. RepairDatabase runs one numbered step per call, so a full repair takes one call for
 * each step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Fentenor.Model;

namespace FenteNor.Repository
{
    /// <summary>
    /// Repository over the log database. It also runs maintenance commands on any database through
    /// connections of its own, apart from the one the EF context uses.
    /// </summary>
    public class BaseLogDataRepository : IDisposable
    {
        /// <summary>
        /// Created on the first read of DataContext and released by Dispose.
        /// </summary>
        private FentenorLogDataContext _dataContext;
        /// <summary>
        /// App name stored in the error rows written by this class.
        /// </summary>
        private const string CODE_FILE = "BaseLogDataRepository";

        /// <summary>
        /// Set once in the constructor. Every context and SqlConnection here is built from it.
        /// </summary>
        public string ConnectionString { get; private set; }
        public string DBEnvironment { get; private set; }
        /// <summary>
        /// Used to find the database name inside ConnectionString when switching to master.
        /// </summary>
        public string DatabaseName { get; private set; }

        // We re-used the existing connection
        public virtual FentenorLogDataContext DataContext
        {
            // One context per repository instance, reused by Save, Load and Delete.
            get
            {
                // Create new instance of DataContext if it doesn't already exist
                if (_dataContext == null)
                {
                    _dataContext = new FentenorLogDataContext(ConnectionString);
                }
                return _dataContext;
            }
        }

        public BaseLogDataRepository(string environment, string databaseName)
        {
            // Only resolves the string. No connection is opened until a method needs one.
            ConnectionString = FentenorDataBaseConnection.GetDatabaseConnection(environment, databaseName);
            this.DBEnvironment = environment;
            this.DatabaseName = databaseName;
        }

        /// <summary>
        /// Wraps an identifier in brackets and doubles any closing bracket, so "a]b" becomes
        /// "[a]]b]". Null is treated as empty. This is needed because the ALTER DATABASE and DBCC
        /// texts below take the name as text, not as a parameter.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        #region Database Actions
        /// <summary>
        /// Steps 1 to 6 are: set EMERGENCY, CHECKDB, SINGLE_USER with ROLLBACK IMMEDIATE, CHECKDB
        /// with REPAIR_ALLOW_DATA_LOSS, MULTI_USER, and ONLINE. Any other step builds no query and
        /// returns false.
        /// </summary>
        public bool RepairDatabase(string databaseName, int step)
        {
            bool returnData = false;

            using (SqlConnection conn = new SqlConnection())
            {
                // Runs from master, so the commands come from outside the database they change,
                // which may be in emergency or single-user state.
                conn.ConnectionString = this.ConnectionString.Replace(this.DatabaseName, "master");

                // Open sits outside the try, so a connection failure reaches the caller instead of
                // being logged.
                conn.Open();

                try
                {
                    string query = string.Empty;

                    #region Step 1
                    if (step.Equals(1))
                    {
                        query = string.Format("ALTER DATABASE {0} SET  EMERGENCY", QuoteName(databaseName));
                    }
                    #endregion Step 1

                    #region Step 2
                    else if (step.Equals(2))
                    {
                        query = string.Format("DBCC CHECKDB ({0})", QuoteName(databaseName));
                    }
                    #endregion Step 2

                    #region Step 3
                    else if (step.Equals(3))
                    {
                        query = string.Format("ALTER DATABASE {0} SET SINGLE_USER WITH ROLLBACK IMMEDIATE", QuoteName(databaseName));
                    }
                    #endregion Step 3

                    #region Step 4
                    else if (step.Equals(4))
                    {
                        query = string.Format("DBCC CHECKDB ({0}, REPAIR_ALLOW_DATA_LOSS)", QuoteName(databaseName));
                    }
                    #endregion Step 4

                    #region Step 5
                    else if (step.Equals(5))
                    {
                        query = string.Format("ALTER DATABASE {0} SET MULTI_USER", QuoteName(databaseName));
                    }
                    #endregion Step 5

                    #region Step 6
                    else if (step.Equals(6))
                    {
                        query = string.Format("ALTER DATABASE {0} SET ONLINE", QuoteName(databaseName));
                    }
                    #endregion Step 6

                    if (!string.IsNullOrEmpty(query))
                    {
                        SqlCommand command = new SqlCommand(query, conn);

                        try
                        {
                            // Command errors are discarded here, so any recognised step returns
                            // true whether or not the command succeeded. The real outcome shows
                            // only in the database state, for example through GetDatabaseStatus.
                            command.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {

                        }

                        returnData = true;
                    }
                }
                catch (Exception ex)
                {
                    this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                }
                finally
                {
                    conn.Close();
                }
            }

            return returnData;
        }

        /// <summary>
        /// Returns the STATUS property, such as ONLINE or EMERGENCY. An unknown database, which
        /// makes the query return NULL, or a failure gives an empty string.
        /// </summary>
        public string GetDatabaseStatus(string databaseName)
        {
            string returnData = string.Empty;

            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = this.ConnectionString.Replace(this.DatabaseName, "master");

                conn.Open();

                try
                {
                    SqlCommand command = new SqlCommand("SELECT DATABASEPROPERTYEX (@databaseName, N'STATUS') AS N'Status'", conn);
                    // A function argument can be a parameter, unlike the identifiers in the ALTER
                    // commands. Null is sent as DBNull.
                    command.Parameters.AddWithValue("@databaseName", (object)databaseName ?? DBNull.Value);

                    // The as cast turns DBNull into null, and the ?? operator then makes it empty.
                    returnData = command.ExecuteScalar() as string ?? string.Empty;
                }
                catch (Exception ex)
                {
                    this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                }
                finally
                {
                    conn.Close();
                }
            }

            return returnData;
        }
        #endregion Database Actions

        #region DAL methods
        /// <summary>
        /// Save data that does not have an identity column.
        /// </summary>
        /// <typeparam name="T">Class in the model.</typeparam>
        /// <param name="modifiedData">Instace of class.</param>
        public virtual void Save<T>(T modifiedData) where T : class
        {
            //Set the property to edit rather than new
            DataContext.Set<T>().AddOrUpdate(modifiedData);
            // Commits every pending change in the shared context, not only this entity.
            DataContext.SaveChanges();
        }

        public virtual List<T> Load<T>(Expression<Func<T, bool>> predicate) where T : class
        {
            var returnData = new List<T>();

            if (predicate == null)
            {
                // A null predicate loads the whole table.
                returnData = DataContext.Set<T>().ToList();
            }
            else
            {
                returnData = DataContext.Set<T>().Where(predicate).ToList();
            }

            return returnData;
        }

        public virtual void Delete<T>(Expression<Func<T, bool>> predicate) where T : class
        {
            // With no match an empty list is removed, but SaveChanges still commits any other
            // pending changes in the context.
            List<T> entities = DataContext.Set<T>().Where(predicate).ToList();

            if (entities != null)
            {
                DataContext.Set<T>().RemoveRange(entities);
                DataContext.SaveChanges();
            }
        }
        #endregion DAL methods

        /// <summary>
        /// Runs on the repository's own database, not on master. Returns true only if the command
        /// did not throw.
        /// </summary>
        public bool SetSimpleRecovery(string databaseName)
        {
            bool returnData = false;

            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();

                try
                {
                    string query = string.Format("ALTER DATABASE {0} SET RECOVERY SIMPLE;", QuoteName(databaseName));
                    SqlCommand command = new SqlCommand(query, conn);
                    command.ExecuteNonQuery();
                    returnData = true;
                }
                catch (Exception ex)
                {
                    this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                }
                finally
                {
                    conn.Close();
                }
            }

            return returnData;
        }

        public bool SetDatabaseDefaultSize(string databaseName)
        {
            bool returnData = false;

            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();

                try
                {
                    // The quoted database name also serves as the logical file name, so this
                    // succeeds only when the data file has that logical name. SQL Server also
                    // rejects a SIZE smaller than the file's current size, and the method then
                    // returns false.
                    string query = string.Format("ALTER DATABASE {0} MODIFY FILE (NAME = {0}, SIZE = 8500 MB, FILEGROWTH = 100MB);", QuoteName(databaseName));
                    SqlCommand command = new SqlCommand(query, conn);
                    command.ExecuteNonQuery();
                    returnData = true;
                }
                catch (Exception ex)
                {
                    this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                }
                finally
                {
                    conn.Close();
                }
            }

            return returnData;
        }

        public void Dispose()
        {
            // Goes through the property, so when no context exists yet, one is created only to be
            // disposed.
            if (DataContext != null)
            {
                DataContext.Dispose();
            }
        }

        /// <summary>
        /// Reads the size in MB of the database the connection points to. sys.database_files counts
        /// size in 8 KB pages, so dividing by 128 gives MB: 1,088,000 pages becomes 8500 MB. Type 0
        /// selects data files, and only the first row is read. A failure returns 0.
        /// </summary>
        public double GetDatabaseSize()
        {
            double returnData = 0;
            try
            {
                using (SqlConnection conn = new SqlConnection(this.ConnectionString))
                {
                    conn.Open();

                    try
                    {
                        var command = new SqlCommand("SELECT size/128.0 AS SizeMB FROM sys.database_files WHERE type IN (0)", conn);

                        var reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            returnData = Convert.ToDouble(reader.GetValue(0));
                            break;
                        }
                        reader.Close();
                    }
                    catch (Exception ex)
                    {
                        this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return returnData;
        }

        #region Error Log
        /// <summary>
        /// Writes through a context of its own, so changes pending in DataContext are not retried.
        /// </summary>
        public void CaptureErrorLog(string appName, string userName, string machineName, string errorMessage)
        {
            // CreatedDate is UTC plus CurrentStatus.UTCOffset.
            ErrorLog error = new ErrorLog
            {
                ErrorLogId = Guid.NewGuid(),
                AppName = appName,
                UserName = userName,
                MachineName = machineName,
                ErrorMessage = errorMessage,
                CreatedDate = DateTime.UtcNow + CurrentStatus.UTCOffset
            };

            using (FentenorLogDataContext logContext = new FentenorLogDataContext(ConnectionString))
            {
                logContext.Set<ErrorLog>().Add(error);
                // Nothing here catches errors, so a failure to write the log escapes from the
                // catch block that called this method.
                logContext.SaveChanges();
            }
        }
        #endregion Error Log
    }
}
