using System;
using System.Collections.Generic;

namespace IxraTix.Interface.Data
{
    /// <summary>
    /// 新增和修改数据的请求体。
    /// </summary>
    class DataRequstPut
    {

        /// <summary>
        /// 初始化
        /// </summary>
        public DataRequstPut()
        {
            // Same stamp as the query request, fixed when the object is built rather than when it
            // is sent. The lowercase property names serialize exactly as written.
            this.dt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 时间戳格式：yyyy-MM-dd HH:mm:ss 24小时计时
        /// </summary>
        public string dt { get; set; }

        /// <summary>
        /// 请求调用。
        /// </summary>
        public List<SqlScript> request { get; set; }

        /// <summary>
        /// 客户端ID。对收银台，通常指收银台标识。
        /// </summary>
        public string client_id { get; set; }
    }
}
