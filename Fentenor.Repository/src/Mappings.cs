/*
 * Plain holders for Entity Framework metadata mapping results: a string-keyed set of property
 * pairs and foreign key descriptions in two directions. They carry no logic, so the code that
 * builds and reads them decides what each property holds.
 */
using System.Collections.Generic;
using System.Data.Entity.Core.Metadata.Edm;

namespace FenteNor.Repository
{
    internal class Mappings
    {
        /// <summary>
        /// Each entry pairs two EdmProperty values taken from the EF metadata.
        /// </summary>
        public Dictionary<string, CLR2ColumnMapping> ColumnMappings { get; set; }
        public ForeignKeyMapping[] ToForeignKeyMappings { get; set; }
        public ForeignKeyMapping[] FromForeignKeyMappings { get; set; }
    }

    internal class CLR2ColumnMapping
    {
        public EdmProperty CLRProperty { get; set; }
        public EdmProperty ColumnProperty { get; set; }
    }
    
    internal class ForeignKeyMapping
    {
        public BuiltInTypeKind BuiltInTypeKind { get; set; }
        public string NavigationPropertyName { get; set; }
        public string Name { get; set; }
        public string FromType { get; set; }
        public string FromProperty { get; set; }
        public string ToType { get; set; }
        public string ToProperty { get; set; }
    }
}
