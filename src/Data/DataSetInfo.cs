/*
 * Dataset name plus per-table descriptions, read from a query response's Info.
 */
using System.Collections.Generic;


namespace IxraTix.Interface.Data
{
    class DataSetInfo
    {
        public string Name { get; set; }

        public List<DataTableInfo> Tables { get; set; }

    }
}
