/*
 * Reads an embedded resource stream into memory and returns it as a byte array, building a new
 * array on every access.
 */
using System.IO;

namespace IxraTix.Interface.Properties
{
    /// <summary>
    /// 程序集内嵌资源的访问类。
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// 获取内嵌的Newtonsoft.Json程序集的字节内容。
        /// </summary>
        internal static byte[] Newtonsoft_Json
        {
            get
            {
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("IxraTix.Interface.Properties.Newtonsoft.Json.dll"))
                using (var buffer = new MemoryStream())
                {
                    // The manifest stream is copied into a MemoryStream so ToArray can return the
                    // whole content, whatever its length.
                    stream.CopyTo(buffer);
                    return buffer.ToArray();
                }
            }
        }
    }
}
