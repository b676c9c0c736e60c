using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxraTix.Interface.License
{
    /// <summary>
    /// 客户端向服务端发起请求的主实体。    
    /// </summary>
    class ApiRequestModel:BaseApiModel
    {
        /// <summary>
        /// 获取或设置签名
        /// </summary>
        public string Sign { get; set; }      
    }



}
