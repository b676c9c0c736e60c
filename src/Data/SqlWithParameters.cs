/*
 * Pairs an SQL string with SqlClient parameters.
 */
using System.Data.SqlClient;

namespace IxraTix.Interface.Data
{
    /// <summary>
    /// 指定带参数的SQL命令
    /// </summary>
    public class SqlWithParameters
    {
        /// <summary>
        /// Stores both references as given; neither is checked, so nulls pass through and later
        /// changes to the array are seen here.
        /// </summary>
        public SqlWithParameters(string strSql, SqlParameter[] sqlParameters)
        {
            this.Sql = strSql;
            this.sqlParameters = sqlParameters;
        }

        /// <summary>
        /// 脚本，以字符串方式。
        /// </summary>
        public string Sql { get; set; }

        /// <summary>
        /// 参数集
        /// </summary>
        public SqlParameter[] sqlParameters { get; set; }
    }

}
