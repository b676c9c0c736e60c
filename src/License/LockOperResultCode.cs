namespace IxraTix.Interface.License
{
    /// <summary>
    /// 授权锁操作的结果代码。
    /// </summary>
    public enum LockOperResultCode
    {
    }
}
