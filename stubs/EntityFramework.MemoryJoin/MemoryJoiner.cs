// Stand-in for EntityFramework.MemoryJoin's MemoryJoiner (the outside library is not served here),
// with the one member 018's repositories call: FromLocalList(context, list), also as an extension on
// the DbContext. It turns a local list into an IQueryable the database can join against: the list's
// values are inserted (as parameters) into the table __stub.__stub_query_data under a new batch key,
// and the result is a query over that batch, projected back into the list's element type.
//
// Columns used: Location_Key holds the batch key and Date_Period the time the batch was written
// (batches older than a day are removed on the next call). Each property of the element type takes
// the next free column of its type: Guid -> Location_Longitude, Location_Latitude; long -> Staff_Id,
// Date_Id, Location_Id; double -> Rate, Number, Item_Value; string -> Staff_Employee,
// Staff_Department, Date_Year; DateTime -> Item_Date, Cost_Component_Date.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace EntityFramework.MemoryJoin
{
    public static class MemoryJoiner
    {
        private const string TABLE = "[__stub].[__stub_query_data]";

        private static readonly Dictionary<Type, string[]> ColumnsByType = new Dictionary<Type, string[]>
        {
            { typeof(Guid), new[] { nameof(QueryModelClass.Location_Longitude), nameof(QueryModelClass.Location_Latitude) } },
            { typeof(long), new[] { nameof(QueryModelClass.Staff_Id), nameof(QueryModelClass.Date_Id), nameof(QueryModelClass.Location_Id) } },
            { typeof(double), new[] { nameof(QueryModelClass.Rate), nameof(QueryModelClass.Number), nameof(QueryModelClass.Item_Value) } },
            { typeof(string), new[] { nameof(QueryModelClass.Staff_Employee), nameof(QueryModelClass.Staff_Department), nameof(QueryModelClass.Date_Year) } },
            { typeof(DateTime), new[] { nameof(QueryModelClass.Item_Date), nameof(QueryModelClass.Cost_Component_Date) } },
        };

        private static readonly Dictionary<Type, DbType> DbTypes = new Dictionary<Type, DbType>
        {
            { typeof(Guid), DbType.Guid },
            { typeof(long), DbType.Int64 },
            { typeof(double), DbType.Double },
            { typeof(string), DbType.String },
            { typeof(DateTime), DbType.DateTime },
        };

        public static IQueryable<T> FromLocalList<T>(this DbContext context, IList<T> data)
        {
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var columns = MapColumns(properties);
            var batchKey = Guid.NewGuid();
            var now = DateTime.UtcNow;

            // The command only makes provider-specific parameters.
            using (var command = context.Database.Connection.CreateCommand())
            {
                // Batches left by earlier calls are removed once they are a day old.
                context.Database.ExecuteSqlCommand(
                    $"DELETE FROM {TABLE} WHERE [{nameof(QueryModelClass.Date_Period)}] < @p0",
                    NewParameter(command, "@p0", typeof(DateTime), now.AddDays(-1)));

                // SQL Server takes at most 2100 parameters and 1000 rows in one INSERT.
                var rowsPerInsert = Math.Min(1000, 2000 / (columns.Length + 2));
                for (var start = 0; start < data.Count; start += rowsPerInsert)
                {
                    var sql = new StringBuilder($"INSERT INTO {TABLE} ([{nameof(QueryModelClass.Location_Key)}], [{nameof(QueryModelClass.Date_Period)}]");
                    foreach (var column in columns)
                    {
                        sql.Append($", [{column}]");
                    }
                    sql.Append(") VALUES ");

                    var parameters = new List<DbParameter>();
                    for (var row = start; row < Math.Min(start + rowsPerInsert, data.Count); row++)
                    {
                        sql.Append(row == start ? "(" : ", (");
                        parameters.Add(NewParameter(command, $"@p{parameters.Count}", typeof(Guid), batchKey));
                        sql.Append(parameters.Last().ParameterName);
                        parameters.Add(NewParameter(command, $"@p{parameters.Count}", typeof(DateTime), now));
                        sql.Append(", " + parameters.Last().ParameterName);
                        for (var i = 0; i < properties.Length; i++)
                        {
                            var type = Nullable.GetUnderlyingType(properties[i].PropertyType) ?? properties[i].PropertyType;
                            parameters.Add(NewParameter(command, $"@p{parameters.Count}", type, properties[i].GetValue(data[row])));
                            sql.Append(", " + parameters.Last().ParameterName);
                        }
                        sql.Append(")");
                    }

                    context.Database.ExecuteSqlCommand(sql.ToString(), parameters.ToArray());
                }
            }

            var batch = batchKey;
            return context.Set<QueryModelClass>()
                .Where(q => q.Location_Key == batch)
                .Select(Projection<T>(properties, columns));
        }

        private static string[] MapColumns(PropertyInfo[] properties)
        {
            var used = new Dictionary<Type, int>();
            var columns = new string[properties.Length];
            for (var i = 0; i < properties.Length; i++)
            {
                var type = Nullable.GetUnderlyingType(properties[i].PropertyType) ?? properties[i].PropertyType;
                used.TryGetValue(type, out var count);
                if (!ColumnsByType.TryGetValue(type, out var free) || count >= free.Length)
                {
                    throw new NotSupportedException($"No free column of type {type.Name} in {TABLE} for property {properties[i].Name}.");
                }
                columns[i] = free[count];
                used[type] = count + 1;
            }
            return columns;
        }

        private static DbParameter NewParameter(DbCommand command, string name, Type type, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = DbTypes[type];
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        /// <summary>
        /// q => new T(q.Column1.Value, ...) for an anonymous type, or new T { Property = q.Column1.Value, ... }.
        /// </summary>
        private static Expression<Func<QueryModelClass, T>> Projection<T>(PropertyInfo[] properties, string[] columns)
        {
            var q = Expression.Parameter(typeof(QueryModelClass), "q");
            var values = new Expression[properties.Length];
            for (var i = 0; i < properties.Length; i++)
            {
                Expression column = Expression.Property(q, columns[i]);
                if (column.Type != properties[i].PropertyType)
                {
                    // A Guid?, long?, double? or DateTime? column read into a property of the plain type.
                    column = Expression.Property(column, "Value");
                }
                values[i] = column;
            }

            Expression body;
            var defaultConstructor = typeof(T).GetConstructor(Type.EmptyTypes);
            if (defaultConstructor != null)
            {
                body = Expression.MemberInit(Expression.New(defaultConstructor),
                    properties.Select((p, i) => (MemberBinding)Expression.Bind(p, values[i])));
            }
            else
            {
                var constructor = typeof(T).GetConstructor(properties.Select(p => p.PropertyType).ToArray());
                body = Expression.New(constructor, values, properties);
            }
            return Expression.Lambda<Func<QueryModelClass, T>>(body, q);
        }
    }
}
