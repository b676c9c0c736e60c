/*
 * Column name, CLR type name and nullability for rebuilding an empty table column.
 */
using System;


namespace IxraTix.Interface.Data
{
    class ColumnInfo
    {
        public string Name { get; set; }
        public string TypeName { get; set; }
        public bool Nullable { get; set; }

    }
}
