/*
 * Posts an object to the configured platform as UTF-8 JSON and parses the JSON reply into the
 * requested type. The base URL and timeout are read from ConfigParameter.Current on each call.
 */
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace IxraTix.Interface
{
    /// <summary>
    /// 与平台Web API通讯的帮助类。
    /// </summary>
    internal static class WebApiHelper
    {
        /// <summary>
        /// 以JSON格式向平台的指定路径提交数据，并返回应答的对象。
        /// </summary>
        /// <typeparam name="T">应答的类型</typeparam>
        /// <param name="path">接口路径，如：/Passthrough/GetSecureString</param>
        /// <param name="data">提交的数据</param>
        /// <returns>由应答内容反序列化得到的对象。</returns>
        /// <exception cref="System.InvalidOperationException">还没有配置接口环境时出现。</exception>
        internal static T PostData<T>(string path, object data)
        {
            var config = ConfigParameter.Current;
            var request = (HttpWebRequest)WebRequest.Create(config.Url.TrimEnd('/') + path);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            // HttpWebRequest.Timeout is in milliseconds.
            request.Timeout = config.Timeout;

            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
            // The body has to be written and the request stream closed before GetResponse is
            // called.
            using (var stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }

            // For HTTP error statuses, HttpWebRequest.GetResponse throws a WebException, so no
            // deserialization happens.
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }
    }
}
