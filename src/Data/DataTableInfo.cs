/*
 * Table name, emptiness flag and column descriptions used to rebuild empty tables.
 */
using System.Collections.Generic;


namespace IxraTix.Interface.Data
{
    class DataTableInfo
    {
        public bool IsEmpty { get; set; }
        public string Name { get; set; }
        public List<ColumnInfo> Columns { get; set; }
    }
}
