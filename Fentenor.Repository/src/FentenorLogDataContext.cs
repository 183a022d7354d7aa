/*
 * Context for a log database that is built from an explicit connection string and exposes only the
 * QueryModelClass set.
 */
using EntityFramework.MemoryJoin;
using System.Data.Entity;

namespace FenteNor.Repository
{
    public class FentenorLogDataContext : BaseFentenorDataContext
    {
        public FentenorLogDataContext(string connectionString)
            : base(connectionString)
        {
        }
        public DbSet<QueryModelClass> QueryDatas { get; set; }
    }
}
