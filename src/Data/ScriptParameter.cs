namespace IxraTix.Interface.Data
{
    /// <summary>
    /// 脚本参数的描述。
    /// </summary>
    public class ScriptParameter
    {
        /// <summary>
        /// 获取或设置参数名称。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置参数值。输出参数的值由服务端返回后还原。
        /// </summary>
        public object Value { get; set; }
    }
}
