/*
 * Holds the settings the interface needs to talk to the platform, and keeps one process-wide
 * instance of them. A caller fills a ConfigParameter and passes it to Configure. Configure
 * validates the required fields, checks the host executable's name against an allow list, then
 * stores the instance in the static slot that Current reads. Current throws until Configure has
 * succeeded once. The first successful Configure also hooks assembly resolution, so a
 * Newtonsoft.Json load that nothing else satisfies is served from this library's resources.
 */
using IxraTix.Interface.License;
using IxraTix.Interface.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace IxraTix.Interface
{
    /// <summary>
    /// 接口配置参数的数据结构
    /// </summary>
    public class ConfigParameter
    {

        /// <summary>
        /// 框架配置时对象
        /// </summary>
        private static ConfigParameter _current;

        /// <summary>
        /// 获取或设置，指是否使用调试模式。为true时启用详细的异常提示。
        /// </summary>
        public bool IsDebug { get; set; }
        /// <summary>
        /// 客户端与平台通讯网址。
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 客户端与平台的数据通讯超时设置。单位毫秒（ms）
        /// </summary>
        public int Timeout { get; set; }
        /// <summary>
        /// 客户端所依赖的系统环境的版本，一般为客户端应用程序的版本。
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// 客户端的标识ID。
        /// </summary>    
        public string ClientId { get; set; }

        /// <summary>
        /// 门店标识。
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 区域文化。
        /// 格式： 〈languagecode2〉-〈country/regioncode2〉
        /// 例子： zh-CN
        /// </summary>
        public System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// 授权账号信息。
        /// 指由授权服务器返回的授权账号对象。
        /// 在调用某个主接口返回成功后，会返回包含此授权账号的对象，但这个对象只能读。
        /// </summary>
        public LicenseCheckinAccount Account { get; internal set; }

      
        /// <summary>
        /// 初始化<see cref="ConfigParameter"/>实例。
        /// </summary>
        public ConfigParameter()
        {
            // Defaults are zh-CN culture, a 100000 ms (100 s) timeout and debug mode on. Url,
            // Version, ClientId and BranchNo stay null and must be set before Configure accepts
            // the instance.
            this.Culture = System.Globalization.CultureInfo.GetCultureInfo("zh-CN");
            this.Timeout = 100000;            
            this.IsDebug = true;          
                   
          
        }


        /// <summary>
        /// 已配置标记
        /// </summary>
        public static bool IsConfigured
        {
            get { return _current != null; }
        }
        /// <summary>
        /// 当前配置住实例。
        /// </summary>
        public static ConfigParameter Current
        {
            get
            {
                // Guarding here turns a read before configuration into a clear error, instead of a
                // null reference deeper in the callers.
                if (!IsConfigured)
                    throw new InvalidOperationException("还没有配置接口环境，请先使用Configure方法进行配置。");
                return _current;
            }
        }

        /// <summary>
        /// 根据指定的参数配置接口环境。
        /// </summary>
        /// <param name="parameter">客户端配置参数</param>
        /// <exception cref="System.ArgumentNullException">当<paramref name="parameter"/>参数为null时出现。</exception>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void Configure(ConfigParameter parameter)
        {
            // Checks run in order and stop at the first failure. Url must be a non-blank,
            // absolute, well-formed URI, Timeout must be at least 1, and Version, ClientId and
            // BranchNo must be non-blank.
            if (parameter == null)
                throw new ArgumentNullException("parameter不能为null");
            if (string.IsNullOrWhiteSpace(parameter.Url)
                || !Uri.IsWellFormedUriString(parameter.Url, UriKind.Absolute))
                throw new ArgumentNullException("指定Url格式不正确");
            if (parameter.Timeout < 1)
                throw new ArgumentException("指定Timeout不能小于1");
            if (string.IsNullOrWhiteSpace(parameter.Version))
                throw new ArgumentException("Version请指定你的应用程序版本。");
            if (string.IsNullOrWhiteSpace(parameter.ClientId))
                throw new ArgumentException("ClientId请指定客户端ID，如：收银台编号。");
            if (string.IsNullOrWhiteSpace(parameter.BranchNo))
                throw new ArgumentException("BranchNo请指定分店编号。");

            // Both sides are lower-cased, so the match ignores case: a host named AutoPos.EXE
            // becomes "autopos.exe" and passes. A name not in the list throws before anything is
            // stored.
            string appName = AppDomain.CurrentDomain.SetupInformation.ApplicationName.ToLower();
            List<String> allowList = new[]
            {
                "ixraTix.exe".ToLower(),"AutoPos.exe".ToLower(),
                "EVMETOR.ElectronicScale.exe".ToLower(),"FreshAuxiliaryTool.exe".ToLower(),
                "商旗10写卡工具.exe".ToLower(),"SelfhelpServer.exe".ToLower(),
            }.ToList();
            if (!allowList.Contains(appName))
            {
                throw new InvalidOperationException("不在允许使用的范围内，请联系当地代理商确认。");
            }

            // CompareExchange installs parameter only while _current is null, so the first
            // successful call wins. Later calls still validate but leave the stored instance
            // unchanged. Only that first call attaches the resolve handler, so it is never added
            // twice.
            ConfigParameter previous = System.Threading.Interlocked.CompareExchange<ConfigParameter>(ref _current, parameter, null);
            if (previous == null)
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        /// <summary>
        /// 尝试加载程序集。
        /// 处理程序集找不到的情况。
        /// 当程序集名称无法加载且无法解析时，常出现的未处理异常的事件。
        /// </summary>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Only requests with no requesting assembly are handled, and only for names starting
            // with Newtonsoft.Json, ignoring case. Returning null lets the runtime continue its
            // normal failure for everything else.
            if (args.RequestingAssembly == null)
            {
                if (args.Name.StartsWith("Newtonsoft.Json", StringComparison.CurrentCultureIgnoreCase))
                {
                    return Assembly.Load(Resources.Newtonsoft_Json);
                }                
            }

            return null;
        }

    }
}
