// Stand-in for the query model class of the outside library EntityFramework.MemoryJoin (not served
// here). It is mapped to the table __stub.__stub_query_data that 018's v3.0 migration
// (v30CreateFalconStructures) creates, column for column; 018's contexts declare it as
// DbSet<QueryModelClass> QueryDatas. MemoryJoiner writes the local lists into this table.
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EntityFramework.MemoryJoin
{
    [Table("__stub_query_data", Schema = "__stub")]
    public class QueryModelClass
    {
        [Key]
        [Column("id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public long? Staff_Id { get; set; }
        public long? Date_Id { get; set; }
        public long? Location_Id { get; set; }

        public double? Rate { get; set; }
        public double? Number { get; set; }
        public double? Item_Value { get; set; }

        public string Staff_Employee { get; set; }
        public string Staff_Department { get; set; }
        public string Date_Year { get; set; }

        public DateTime? Date_Period { get; set; }
        public DateTime? Item_Date { get; set; }
        public DateTime? Cost_Component_Date { get; set; }

        public Guid? Location_Longitude { get; set; }
        public Guid? Location_Latitude { get; set; }
        public Guid? Location_Key { get; set; }
    }
}
