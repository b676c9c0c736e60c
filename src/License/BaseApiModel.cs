/*
 * Common fields of a license API request, which carries the business payload as a JSON string in
 * Body.
 */
using System;
using Newtonsoft.Json;

namespace IxraTix.Interface.License
{
    /// <summary>
    /// 客户端向服务端发起请求的主实体。    
    /// </summary>
    abstract class BaseApiModel
    {
        /// <summary>
        /// 获取或设置门店编号（如果门店编号为空，服务端需要根据收银台信息自动查询所属的门店）
        /// </summary>    
        public string ClientId { get; set; }
        /// <summary>
        /// 客户端类型
        /// </summary>
        public int ClientType { get; set; }
        /// <summary>
        /// 业务的body字符串，将此字符串序列化为json
        /// </summary>
        public string Body { get; set; }       
        /// <summary>
        /// 版本号。
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Every request defaults to client type 3.
        /// </summary>
        public BaseApiModel()
        {
            ClientType = 3;
        }

        /// <summary>
        /// Parses Body as JSON into T; a null Body makes Json.NET throw.
        /// </summary>
        public T GetBodyData<T>()
        {
            return JsonConvert.DeserializeObject<T>(Body);
        }

    }
}
