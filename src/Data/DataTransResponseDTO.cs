/*
 * Envelope of a platform reply: a success flag, an error message and a payload whose shape depends
 * on the call, converted on demand by GetResponseData.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace IxraTix.Interface.Data
{
    /// <summary>
    /// 应答服务器数据的实例
    /// </summary>
    internal class DataTransResponseDTO
    {
        /// <summary>
        /// 请求的结果
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// 描述发生的错误
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// Returns null when Data is null. JSON arrays and objects that Json.NET has already parsed
        /// convert directly. Anything else is read as JSON text, e.g. a string payload holding an
        /// object literal goes through DeserializeObject.
        /// </summary>
        public T GetResponseData<T>() where T:class
        {
            T result = default(T);
            if(Data!=null)
            {
                if(Data.GetType()==typeof(JArray))
                {
                    result = (Data as JArray).ToObject<T>();                    
                }
                else if(Data.GetType()==typeof(JObject))
                {
                    result = (Data as JObject).ToObject<T>();
                }
                else
                {
                    
                    result = JsonConvert.DeserializeObject<T>(Data.ToString());


                }
            }           

            return result;
        }

    }
}
