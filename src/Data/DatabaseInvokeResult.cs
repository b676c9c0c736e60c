using System.Collections.Generic;

namespace IxraTix.Interface.Data
{
    /// <summary>
    /// Info carries the table or set schema used to rebuild DataTable and DataSet results.
    /// </summary>
    class DatabaseInvokeResult
    {
        /// <summary>
        /// 输出结果参数
        /// </summary>
        public List<ScriptParameter> OutParameters { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// 数据描述
        /// </summary>
        public object Info { get; set; }

    }
}
