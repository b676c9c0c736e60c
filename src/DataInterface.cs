/*
 * Runs SQL through the platform's passthrough endpoints and turns the replies into .NET values.
 * Get sends one script with the machine's client ID and checks the reply's success flag. It then
 * copies output parameters back onto the script and converts the payload according to the
 * requested type. Post sends a batch and returns an affected-row count. Empty tables are rebuilt
 * from the column descriptions carried in the reply's Info.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IxraTix.Interface.Data;

namespace IxraTix.Interface
{
    /// <summary>
    /// 接口
    /// </summary>
    public class DataInterface
    {

        /// <summary>
        /// 获取客户端ID。以网卡Mac地址为ID。
        /// </summary>
        /// <returns>网卡Mac地址，找不到可用网卡时返回空字符串。</returns>
        public static string GetClientId()
        {
            // Picks an Ethernet adapter that supports IPv4 and has both sent and received bytes,
            // taking the first in descending name order when several qualify. Returns its MAC as
            // hex digits without separators.
            var network = (from i in NetworkInterface.GetAllNetworkInterfaces()
                               where i.NetworkInterfaceType == NetworkInterfaceType.Ethernet
                               where i.Supports(NetworkInterfaceComponent.IPv4)
                               where i.GetIPv4Statistics().BytesReceived > 0
                                     && i.GetIPv4Statistics().BytesSent > 0
                               orderby i.Name descending
                               select i).FirstOrDefault();
            if (network == null)
                return "";

            return network.GetPhysicalAddress().ToString();
        }


        /// <summary>
        /// 尝试从服务端获取一个指定类型的结果对象。
        /// </summary>
        /// <typeparam name="T">请求的类型</typeparam>
        /// <param name="script">SQL脚本</param>
        /// <returns>表示指定类型的对象实例。</returns>
        public T Get<T>(SqlScript script)
        {
            T result = default(T);
            if (script == null)
            {
                throw new System.ArgumentNullException("参数script不能为NULL");
            }

            // Only types whose full name starts with "System." pass, e.g. System.Int32,
            // System.Data.DataTable or a generic System.Collections list. A class from another
            // namespace throws before any request is sent.
            script.ResultType = typeof(T).FullName;
            if (!script.ResultType.StartsWith("System."))
            {
                throw new System.InvalidOperationException("只支持.NET原生类型的SQL调用。");
            }


            var request = new DataRequstGet() { client_id = GetClientId() };
            request.request = script;
            var dto = WebApiHelper.PostData<DataTransResponseDTO>("/Passthrough/GetSecureString", request);

            // A failed reply throws with the server's message. On success, the output parameters
            // are restored before the payload is converted.
            if (!dto.Success)
                throw new InvalidOperationException(string.Format("调用失败：{0}", dto.Message));

            var data = dto.GetResponseData<DatabaseInvokeResult>();
            this.RestoreOutputParameter(script, data.OutParameters);


            if (typeof(T) == typeof(DataTable))
            {
                var info = JsonConvert.DeserializeObject<DataTableInfo>(data.Info.ToString());
                // Info must describe the table. When it is flagged empty or no rows came back, the
                // schema alone is rebuilt, so the caller still gets typed columns.
                if (info.IsEmpty || data.Data == null)
                {
                    result = (T)(object)this.EmptyDataTable(info);
                }
                else
                {
                    result = (T)(object)JsonConvert.DeserializeObject<DataTable>(data.Data.ToString());
                }
            }
            else if (typeof(T) == typeof(DataSet))
            {
                var jData = data.Data as JObject;
                var setInfo = JsonConvert.DeserializeObject<DataSetInfo>(data.Info.ToString());
                var ds = new DataSet(setInfo.Name);
                var dataTables = (from t in setInfo.Tables
                                  select t.IsEmpty ? (DataTable)EmptyDataTable(t) : jData[t.Name].ToObject<DataTable>()).ToArray();
                ds.Tables.AddRange(dataTables);
                result = (T)(object)ds;
            }
            else
            {
                // Object requests get the raw payload, which may still be a Json.NET token.
                if (typeof(T) == typeof(object))
                    return (T)data.Data;

                // A payload that is not a token, such as a boxed number, is wrapped in a JValue so
                // ToObject can convert it, e.g. a long 5 to an int.
                JToken token = data.Data as JToken ?? new JValue(data.Data);
                result = token.ToObject<T>();
            }

            return result;
        }

        /// <summary>
        /// 发送更新或添加请求。
        /// </summary>
        /// <param name="scripts">要执行的脚本集合</param>
        /// <returns>服务端返回的受影响行数</returns>
        public int Post(System.Collections.Generic.List<SqlScript> scripts)
        {
            // Both a null list and an empty list are rejected before any request is made.
            if (scripts == null || scripts.Count == 0)
            {
                throw new System.ArgumentException("参数scripts不能为NULL");
            }

            var request = new DataRequstPut();
            request.request = scripts;
            request.client_id = GetClientId();
            var dto = WebApiHelper.PostData<DataTransResponseDTO>("/Passthrough/PutSecureString", request);

            if (!dto.Success)
                throw new InvalidOperationException(string.Format("调用失败：{0}", dto.Message));

            var data = dto.GetResponseData<DatabaseInvokeResult>();
            // The payload is taken as the affected-row count and converted with Convert.ToInt32.
            return System.Convert.ToInt32(data.Data);
        }

        /// <summary>
        /// 根据指定的表结构信息返回空的DataTable。
        /// </summary>
        /// <param name="info">表结构信息</param>
        /// <returns>空的DataTable</returns>
        private object EmptyDataTable(DataTableInfo info)
        {
            var table = new DataTable();
            var columns = (from c in info.Columns
                           select new DataColumn(c.Name)
                           {
                               // Type names are resolved with Type.GetType, so core types like
                               // System.String work by their full name.
                               DataType = System.Type.GetType(c.TypeName),
                               AllowDBNull = c.Nullable
                           }).ToArray();
            table.Columns.AddRange(columns);
            return table;
        }


        /// <summary>
        /// 还原输出参数到脚本。
        /// </summary>
        /// <param name="script">原脚本</param>
        /// <param name="parameters">服务端返回的输出参数</param>
        private void RestoreOutputParameter(SqlScript script, List<ScriptParameter> parameters)
        {
            if (parameters != null && parameters.Count > 0)
            {
                foreach (var item in parameters)
                {
                    // Names are compared exactly and case-sensitively; returned parameters with no
                    // match on the script are ignored.
                    var para = script.Parameters.FirstOrDefault(s => string.Equals(s.Name, item.Name));
                    if (para != null)
                    {
                        para.Value = item.Value;
                    }
                }
            }
        }

    }
}
