using Fentenor.Model;
using Fentenor.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace FenteNor.Repository
{
    /// <summary>
    /// Tables that the main database and every log database share, and the bulk helpers that
    /// write and clear them with plain SQL instead of change tracking.
    /// </summary>
    public class BaseFentenorDataContext : DbContext, IDisposedTracker
    {
        private const String CODE_FILE = "BaseFentenorDataContext";

        public BaseFentenorDataContext(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// The connection string that the base constructor resolved (from the config entry named
        /// after the context) is the datasource key of the FentenorData database.
        /// </summary>
        public BaseFentenorDataContext()
        {
            String connectionString = this.Database.Connection.ConnectionString;
            // This runs while the connection is still closed, before any query. A connection
            // refuses a new connection string once it is open.
            this.Database.Connection.ConnectionString = FentenorDataBaseConnection.GetDatabaseConnection(connectionString, "FentenorData");
        }

        public bool IsDisposed { get; set; }

        public DbSet<ErrorLog> ErrorLogs { get; set; }
        public DbSet<AssignmentData> AssignmentDatas { get; set; }
        public DbSet<TaskData> TaskDatas { get; set; }
        public DbSet<ApplicationData> ApplicationDatas { get; set; }
        public DbSet<ApplicationDataProfile> ApplicationDataProfiles { get; set; }
        public DbSet<LogData> LogDatas { get; set; }
        public DbSet<LogSettingProfile> LogSettingProfiles { get; set; }
        public DbSet<GPSData> GPSDatas { get; set; }
        public DbSet<GPSStatusData> GPSStatusDatas { get; set; }
        public DbSet<AgLaserLogData> AgLaserLogDatas { get; set; }
        public DbSet<AIMMSLogData> AIMMSLogDatas { get; set; }
        public DbSet<BoomPressureData> BoomPressureDatas { get; set; }
        public DbSet<DryFlowData> DryFlowDatas { get; set; }
        public DbSet<FlowAppliedData> FlowAppliedDatas { get; set; }
        public DbSet<FlowTargetData> FlowTargetDatas { get; set; }
        public DbSet<MicronairLogData> MicronairLogDatas { get; set; }
        public DbSet<SwathData> SwathDatas { get; set; }
        public DbSet<AircraftAssignment> AircraftAssignments { get; set; }
        public DbSet<DatabaseObject> DatabaseObjects { get; set; }
        public DbSet<LogDataDatabase> LogDataDatabases { get; set; }
        public DbSet<Aircraft> Aircrafts { get; set; }
        public DbSet<Unit> Units { get; set; }
        public DbSet<UnitType> UnitTypes { get; set; }
        public DbSet<Pilot> Pilots { get; set; }
        public DbSet<CompanyUnlock> CompanyUnlocks { get; set; }
        public DbSet<UnlockType> UnlockTypes { get; set; }
        public DbSet<SetupProfile> SetupProfiles { get; set; }

        /// <summary>
        /// Deletes every row of the table whose column holds the value. Errors are thrown to the
        /// caller.
        /// </summary>
        public int BulkDelete(String tableName, String columnName, String value)
        {
            // Table and column names cannot be SQL parameters, so they are quoted. The value is a
            // parameter and is compared as a string. Returns the number of rows deleted.
            return this.Database.ExecuteSqlCommand(String.Format("DELETE FROM {0} WHERE {1} = @value", QuoteName(tableName), QuoteName(columnName)),
                                                   new SqlParameter("@value", value));
        }

        /// <summary>
        /// Empties the table. SQL Server refuses TRUNCATE TABLE on any table a foreign key refers
        /// to, so the rows are deleted; callers empty child tables before their parents.
        /// </summary>
        public bool TruncateTable(String tableName)
        {
            this.Database.ExecuteSqlCommand(String.Format("DELETE FROM {0}", QuoteName(tableName)));
            // Always true; a failure throws before this line.
            return true;
        }

        /// <summary>
        /// Writes the rows with SqlBulkCopy in one transaction. A column named in columnValues
        /// takes that value in every row instead of the property's. Returns false on failure; the
        /// error is logged.
        /// </summary>
        public bool BulkInsert<T>(T[] data, Dictionary<string, string> columnValues, bool keepIdentity) where T : class
        {
            // The OS user name is what the error log records for this call.
            return RunInTransaction(Environment.UserName, (connection, transaction) => BulkInsert(connection, transaction, data, columnValues, keepIdentity));
        }

        /// <summary>
        /// Writes every record list of the log (not the log row itself) in one transaction.
        /// isMicronair tells whether the log carried Micronair records.
        /// </summary>
        public bool BulkInsertLogDataProcess(LogData logData, Dictionary<string, string> columnValues, bool keepIdentity, out bool isMicronair)
        {
            // This is set before the insert runs, so it holds even when the insert fails.
            isMicronair = logData.MicronairDataList != null && logData.MicronairDataList.Count > 0;
            return RunInTransaction(Environment.UserName, (connection, transaction) => BulkInsertLogLists(connection, transaction, logData, columnValues, keepIdentity));
        }

        /// <summary>
        /// The cloud form of BulkInsertLogDataProcess for a batch whose GPS indexes run from
        /// lastIndex (lowest) to firstIndex (highest). A batch of which GPS rows of this log are
        /// already stored is refused with isDuplicateException set, and nothing is written.
        /// </summary>
        public bool BulkInsertLogDataProcessCloud(int lastIndex, int firstIndex, int oldLastIndex, string userName, LogData logData, Dictionary<string, string> columnValues, out bool isDuplicateException)
        {
            // An out parameter cannot be captured by a lambda, so the flag is carried out through
            // this local.
            bool duplicate = false;
            bool result = RunInTransaction(userName, (connection, transaction) =>
            {
                // The check and the insert share one transaction, so rows written by this batch
                // cannot slip in between them. BETWEEN includes both ends: lastIndex 100 and
                // firstIndex 199 cover 100 indexes. When lastIndex is above firstIndex, nothing
                // matches.
                SqlCommand command = new SqlCommand(String.Format("SELECT COUNT(*) FROM {0} WHERE LogDataId = @logDataId AND DataIndex BETWEEN @lastIndex AND @firstIndex",
                                                                  TableName<GPSData>()), connection, transaction);
                command.Parameters.AddWithValue("@logDataId", logData.Id);
                command.Parameters.AddWithValue("@lastIndex", lastIndex);
                command.Parameters.AddWithValue("@firstIndex", firstIndex);
                duplicate = Convert.ToInt32(command.ExecuteScalar()) > 0;
                // Returning false makes RunInTransaction roll back, so a duplicate batch leaves no
                // rows. Identity values are always generated by the server here.
                return !duplicate && BulkInsertLogLists(connection, transaction, logData, columnValues, false);
            });
            isDuplicateException = duplicate;
            return result;
        }

        private bool BulkInsertLogLists(SqlConnection connection, SqlTransaction transaction, LogData logData, Dictionary<string, string> columnValues, bool keepIdentity)
        {
            // Each list goes to its own table inside one transaction, so a throw from any of them
            // undoes all of them. The && chain stops at the first false.
            return BulkInsert(connection, transaction, logData.GPSDataList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.FlowTargetDataList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.FlowAppliedDataList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.SwathDataList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.LogSettingProfileList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.MicronairDataList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.DryFlowDataDataList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.GPSStatusDataList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.AgLaserLogDataList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.AIMMSLogDataList, columnValues, keepIdentity)
                && BulkInsert(connection, transaction, logData.BoomPressureDataDataList, columnValues, keepIdentity);
        }

        /// <summary>
        /// Commits when the work returns true, else rolls back. Like the other raw SQL of the
        /// contexts, it runs on the context's own connection and closes it.
        /// </summary>
        private bool RunInTransaction(String userName, Func<SqlConnection, SqlTransaction, bool> work)
        {
            Boolean result = false;
            SqlConnection connection = (SqlConnection)this.Database.Connection;
            {
                // Open is outside the try, so a failure to open goes to the caller and is not
                // logged.
                connection.Open();
                SqlTransaction transaction = connection.BeginTransaction();
                try
                {
                    result = work(connection, transaction);
                    if (result)
                    {
                        transaction.Commit();
                    }
                    else
                    {
                        transaction.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    transaction.Rollback();
                    BaseRepository<FentenorDataContext> baseRepository = new BaseRepository<FentenorDataContext>();
                    baseRepository.CaptureErrorLog(CODE_FILE, userName, Environment.MachineName, ex.ToString());
                }
                finally
                {
                    transaction.Dispose();
                    connection.Close();
                }
            }
            return result;
        }

        private bool BulkInsert<T>(SqlConnection connection, SqlTransaction transaction, IEnumerable<T> data, Dictionary<string, string> columnValues, bool keepIdentity) where T : class
        {
            // A list that was never assigned holds nothing to write.
            if (data == null || !data.Any())
            {
                return true;
            }

            Mappings mappings = GetMappings<T>();
            // Only the first fragment's table is written, so T is expected to map to a single
            // table. TableName uses the same fragment.
            EntitySet storeSet = GetMappingFragments<T>().First().StoreEntitySet;
            DataTable table = new DataTable();
            List<KeyValuePair<string, PropertyInfo>> columns = new List<KeyValuePair<string, PropertyInfo>>();
            foreach (CLR2ColumnMapping mapping in mappings.ColumnMappings.Values)
            {
                PropertyInfo property = typeof(T).GetProperty(mapping.CLRProperty.Name);
                columns.Add(new KeyValuePair<string, PropertyInfo>(mapping.ColumnProperty.Name, property));
                table.Columns.Add(mapping.ColumnProperty.Name, ColumnType(mapping.ColumnProperty));
            }
            // Foreign-key columns that no property maps (independent associations) are filled
            // from columnValues only.
            foreach (ForeignKeyMapping foreignKey in mappings.ToForeignKeyMappings)
            {
                if (!table.Columns.Contains(foreignKey.FromProperty) && columnValues != null && columnValues.ContainsKey(foreignKey.FromProperty))
                {
                    columns.Add(new KeyValuePair<string, PropertyInfo>(foreignKey.FromProperty, null));
                    table.Columns.Add(foreignKey.FromProperty, ColumnType(storeSet.ElementType.Properties[foreignKey.FromProperty]));
                }
            }

            foreach (T item in data)
            {
                DataRow row = table.NewRow();
                foreach (KeyValuePair<string, PropertyInfo> column in columns)
                {
                    object value;
                    // A value given in columnValues overrides the property in every row, even for
                    // a mapped column.
                    if (columnValues != null && columnValues.ContainsKey(column.Key))
                    {
                        Type type = table.Columns[column.Key].DataType;
                        // Guid is handled apart because Convert.ChangeType cannot turn a string
                        // into a Guid. Other values are converted to the column type, so "42"
                        // becomes 42 for an int column.
                        value = columnValues[column.Key] == null ? null : type == typeof(Guid) ? new Guid(columnValues[column.Key]) : Convert.ChangeType(columnValues[column.Key], type);
                    }
                    else
                    {
                        value = column.Value.GetValue(item);
                        if (value != null && value.GetType().IsEnum)
                        {
                            // The DataTable column holds the enum's underlying integer type, so
                            // the enum is unwrapped first. An int-backed member with value 2 is
                            // stored as 2.
                            value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
                        }
                    }
                    // Null is stored as DBNull, the form DataTable and SqlBulkCopy use for SQL
                    // NULL.
                    row[column.Key] = value ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }

            // Without KeepIdentity the server assigns identity values and ignores the ones in the
            // rows. With the default options, SqlBulkCopy does not check CHECK or FOREIGN KEY
            // constraints and does not fire triggers.
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, keepIdentity ? SqlBulkCopyOptions.KeepIdentity : SqlBulkCopyOptions.Default, transaction))
            {
                bulkCopy.DestinationTableName = TableName<T>();
                foreach (DataColumn column in table.Columns)
                {
                    // Columns are mapped by name because SqlBulkCopy otherwise maps by position,
                    // and the DataTable's column order follows the mappings, not the table.
                    bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }
                bulkCopy.WriteToServer(table);
            }
            return true;
        }

        private static Type ColumnType(EdmProperty column)
        {
            // Store columns are always primitive types, so the cast holds. The result is the CLR
            // type the DataTable column needs.
            return ((PrimitiveType)column.TypeUsage.EdmType).ClrEquivalentType;
        }

        private static string QuoteName(string name)
        {
            // Brackets let names that hold spaces or keywords be used. A closing bracket is
            // doubled, so "a]b" becomes "[a]]b]".
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        private string TableName<T>()
        {
            EntitySet table = GetMappingFragments<T>().First().StoreEntitySet;
            // The "Table" annotation holds the table name when it differs from the set name.
            // Schema "dbo" and table "Log" give "[dbo].[Log]".
            string tableName = (table.MetadataProperties["Table"].Value as string) ?? table.Name;
            return QuoteName(table.Schema) + "." + QuoteName(tableName);
        }

        private IEnumerable<MappingFragment> GetMappingFragments<T>()
        {
            MetadataWorkspace metadata = ((IObjectContextAdapter)this).ObjectContext.MetadataWorkspace;
            ObjectItemCollection objectItems = (ObjectItemCollection)metadata.GetItemCollection(DataSpace.OSpace);
            // Single throws when T is not an entity of the model or when more than one type
            // matches.
            EntityType objectType = metadata.GetItems<EntityType>(DataSpace.OSpace).Single(e => objectItems.GetClrType(e) == typeof(T));

            return metadata.GetItems<EntityContainerMapping>(DataSpace.CSSpace).Single().EntitySetMappings
                           .SelectMany(s => s.EntityTypeMappings)
                           .Where(m => (m.EntityType != null && m.EntityType.Name == objectType.Name) || m.IsOfEntityTypes.Any(e => e.Name == objectType.Name))
                           .SelectMany(m => m.Fragments);
        }

        /// <summary>
        /// Column mappings of the entity's table, with the foreign keys of the store model that
        /// leave it (To) and that point at it (From).
        /// </summary>
        private Mappings GetMappings<T>()
        {
            List<MappingFragment> fragments = GetMappingFragments<T>().ToList();
            EntitySet table = fragments.First().StoreEntitySet;

            Dictionary<string, CLR2ColumnMapping> columnMappings = new Dictionary<string, CLR2ColumnMapping>();
            // The dictionary is keyed by column name, so a column repeated in a later fragment
            // replaces the earlier entry.
            foreach (ScalarPropertyMapping propertyMapping in fragments.SelectMany(f => f.PropertyMappings).OfType<ScalarPropertyMapping>())
            {
                columnMappings[propertyMapping.Column.Name] = new CLR2ColumnMapping { CLRProperty = propertyMapping.Property, ColumnProperty = propertyMapping.Column };
            }

            MetadataWorkspace metadata = ((IObjectContextAdapter)this).ObjectContext.MetadataWorkspace;
            List<ForeignKeyMapping> foreignKeys = new List<ForeignKeyMapping>();
            foreach (AssociationSet associationSet in metadata.GetItems<EntityContainer>(DataSpace.SSpace).Single().AssociationSets)
            {
                ReferentialConstraint constraint = associationSet.ElementType.Constraint;
                // ToProperties and FromProperties pair up by index, so a composite key adds one
                // entry per column. Associations without a constraint add nothing.
                for (int i = 0; constraint != null && i < constraint.ToProperties.Count; i++)
                {
                    foreignKeys.Add(new ForeignKeyMapping
                    {
                        BuiltInTypeKind = associationSet.ElementType.BuiltInTypeKind,
                        Name = associationSet.ElementType.Name,
                        NavigationPropertyName = constraint.ToRole.Name,
                        FromType = ((EntityType)((RefType)constraint.ToRole.TypeUsage.EdmType).ElementType).Name,
                        FromProperty = constraint.ToProperties[i].Name,
                        ToType = ((EntityType)((RefType)constraint.FromRole.TypeUsage.EdmType).ElementType).Name,
                        ToProperty = constraint.FromProperties[i].Name
                    });
                }
            }

            return new Mappings
            {
                ColumnMappings = columnMappings,
                ToForeignKeyMappings = foreignKeys.Where(f => f.FromType == table.ElementType.Name).ToArray(),
                FromForeignKeyMappings = foreignKeys.Where(f => f.ToType == table.ElementType.Name).ToArray()
            };
        }
    }
}
