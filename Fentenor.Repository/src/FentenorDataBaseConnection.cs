/*
 * Returns an SQL Server connection string for databaseName, chosen by an exact keyword in
 * datasource. Any unmatched datasource falls back to the default string below.
 */
namespace FenteNor.Repository
{
    public class FentenorDataBaseConnection
    {

        /// <summary>
        /// Get the connectionstring
        /// </summary>
        /// <param name="datasource"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetDatabaseConnection(string datasource, string databaseName)
        {
            string dbSetting = string.Format("Data Source=(local);Initial Catalog={0};User ID=sa;Password=YOUR_DB_PASSWORD;Persist Security Info=True;MultipleActiveResultSets=True"
                                                 , databaseName);

            // The comparisons are exact and case-sensitive, so "Data Source=bay" gets the default
            // string.
            if(datasource.Equals("data source=bay"))
            {
                dbSetting = string.Format("Data Source=(local);Initial Catalog={0};User ID=sa;Password=YOUR_BAY_DB_PASSWORD;Persist Security Info=True;MultipleActiveResultSets=True"
                                                 , databaseName);
            }
            else if(datasource.Equals("data source=demo"))
            {
                dbSetting = string.Format("Data Source=(local);Initial Catalog={0};User ID=sa;Password=YOUR_DEMO_DB_PASSWORD;Persist Security Info=True;MultipleActiveResultSets=True"
                                                 , databaseName);
            }
            else if(datasource.Contains("*custom*"))
            {
                // Anything after removing the *custom* marker is used as a format string, with {0}
                // receiving the database name. For example, "*custom*Server=x;Initial Catalog={0}"
                // with "Fleet" gives "Server=x;Initial Catalog=Fleet". Any other unescaped brace
                // makes string.Format throw.
                dbSetting = string.Format(datasource.Replace("*custom*", string.Empty), databaseName);
            }
            else if(datasource.Equals("data source=local"))
            {
                // Uses Windows authentication instead of a SQL login.
                dbSetting = string.Format("Data Source=(local);Initial Catalog={0};Integrated Security=True;Trusted_Connection=true;"
                                                 , databaseName);
            }

            return dbSetting;
        }
    }
}
