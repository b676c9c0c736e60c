namespace IxraTix.Interface.License
{
    /// <summary>
    /// 授权服务器返回的授权账号。
    /// </summary>
    public class LicenseCheckinAccount
    {
    }
}
