/*
 * Describes one SQL command sent to the platform: its text, command type, parameters, timeout and
 * expected result type. The constructors chain, so every form passes the blank-text check.
 */
using System;
using System.Collections.Generic;


namespace IxraTix.Interface.Data
{
    /// <summary>
    /// 脚本调用或执行的描述。
    /// </summary>
    public class SqlScript
    {

        /// <summary>
        /// DataInterface.Get sets this to the requested type's full name just before sending, e.g.
        /// System.Int32.
        /// </summary>
        public string ResultType { get; set; }

        /// <summary>
        /// 指定一个执行脚本。
        /// </summary>
        /// <param name="sql"></param>
        /// <exception cref="System.ArgumentException">当<paramref name="sql"/>参数为空时产生。</exception>
        public SqlScript(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
            {
                throw new System.ArgumentException("参数sql不能为空");
            }
            this.Sql = sql;
            // Defaults are a plain text command and a 30-second timeout; the overloads below only
            // replace the type or attach parameters.
            this.CommandType = System.Data.CommandType.Text;
            this.CommandTimeout = 30;
        }

        public SqlScript(string sql, System.Data.CommandType commandType) : this(sql)
        {
            this.CommandType = commandType;
        }

        /// <summary>
        /// The first two constructors leave Parameters null. After a query, output values are
        /// copied back into this list by name.
        /// </summary>
        public SqlScript(string sql, List<ScriptParameter> parameters) : this(sql, System.Data.CommandType.Text)
        {
            this.Parameters = parameters;
        }
        public SqlScript(string sql,System.Data.CommandType commandType, List<ScriptParameter> parameters) : this(sql, commandType)
        {
            this.Parameters = parameters;
        }

        /// <summary>
        /// 获取或设置脚本。
        /// </summary>
        public string Sql { get; set; }

        /// <summary>
        /// 获取或设置脚本类型。
        /// </summary>
        public System.Data.CommandType CommandType { get; set; }

        /// <summary>
        /// 获取对应的参数集。
        /// </summary>
        public System.Collections.Generic.List<ScriptParameter> Parameters { get; set; }

        /// <summary>
        /// 获取或设置执行超时时间，单位秒。
        /// </summary>
        public int CommandTimeout { get; set; }

    }
}
