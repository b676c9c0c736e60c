using System;

namespace IxraTix.Interface.License
{
    /// <summary>
    /// Dates and flags are kept as raw strings, and nothing here parses or validates them.
    /// </summary>
    public class CheckinResult
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        public LockOperResultCode Code { get; set; }

        /// <summary>
        /// 授权类型，Register、Demo、TimeClock
        /// </summary>
        public string GrantState { get; set; }

        /// <summary>
        /// 授锁类型，A5、C4、Umk、演示锁、未插锁
        /// </summary>
        public string KeyFlag { get; set; }

        /// <summary>
        /// 授锁ID
        /// </summary>
        public string KeyId { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string InstallDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string ControlFlag { get; set; }

        /// <summary>
        /// 离线授权证书
        /// </summary>
        public string RegNum { get; set; }

        /// <summary>
        /// 加密机器授权证书
        /// </summary>
        public string BranchRegNum { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Internal, so by default Json.NET neither reads nor writes it; it stays out of the JSON
        /// unless an attribute opts it in.
        /// </summary>
        internal string DynamicKey { get; set; }
    }

    /// <summary>
    /// IsDemo and IsNoneDog are derived from KeyFlag and have no setter, so Json.NET writes them
    /// out but ignores them when reading.
    /// </summary>
    public class LicenseGrantInfo
    {
        /// <summary>
        /// 获取一个值，表示授权是否为演示锁授权
        /// <para>即该授权只能用10分钟，不可注册，重启软件即可继续使用。</para>
        /// </summary>
        public bool IsDemo
        {
            get
            {
                // Ordinal, case-sensitive match against the exact flag text. A null or differently
                // spelled KeyFlag gives false.
                return string.Equals(KeyFlag, "演示锁");
            }
        }

        /// <summary>
        /// 获取一个值，表示授权是否为未插锁授权
        /// <para>即该授权没有插加密锁，往往带有NOTNET、USBBAN、WINBAN、SERVICEBAN等限制标志</para>
        /// </summary>
        public bool IsNoneDog
        {
            get
            {
                // Same exact ordinal match as IsDemo. Both can never be true at once, since they
                // compare one KeyFlag with different strings.
                return string.Equals(KeyFlag, "未插锁");
            }
        }

        /// <summary>
        /// 授权对象
        /// </summary>
        public string GrantName { get; set; }

        /// <summary>
        /// 授锁类型，A5、C4、Umk、演示锁、未插锁
        /// </summary>
        public string KeyFlag { get; set; }

        /// <summary>
        /// 授锁ID
        /// </summary>
        public string KeyId { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// 离线授权证书
        /// </summary>
        public string RegNum { get; set; }

        /// <summary>
        /// 加密机器授权证书
        /// </summary>
        public string BranchRegNum { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 加锁/开始日期
        /// </summary>
        public string RegDate { get; set; }

        /// <summary>
        /// 购买日期
        /// </summary>
        public string BuyDate { get; set; }

        /// <summary>
        /// 授权人所在区域
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 代理商名称
        /// </summary>
        public string AgentsName { get; set; }
    }

    public class LicenseOnlineUser
    {
        /// <summary>
        /// Row index only; no ordering or uniqueness is enforced here.
        /// </summary>
        public int RowNo { get; set; }

        /// <summary>
        /// 分店代码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 用户工号
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 是否Web版在线
        /// </summary>
        public bool IsWebOnline { get; set; }

        /// <summary>
        /// 是否Pos版在线
        /// </summary>
        public bool IsPosOnline { get; set; }

        /// <summary>
        /// Web版最后活动时间
        /// </summary>
        public string WebTime { get; set; }

        /// <summary>
        /// Pos版最后活动时间
        /// </summary>
        public string PosTime { get; set; }

        /// <summary>
        /// Web版识别唯一ID
        /// </summary>
        public string WebId { get; set; }

        /// <summary>
        /// Pos版识别唯一ID
        /// </summary>
        public string PosId { get; set; }
    }
}
