/*
 * Internal data shapes: a generic envelope pairing an integer code and message with a typed
 * payload, a content holder that DataContent extends with a signature, and a user account record.
 */
namespace IxraTix.Interface.License
{
    /// <summary>
    /// The class constraint makes T a reference type, so Data is null until set.
    /// </summary>
    class Response<T> where T : class
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public T Data { get; set; }
    }

    class Default
    {
        public string Content { get; set; }
    }

    class DataContent : Default
    {
        /// <summary>
        /// 数据签名
        /// </summary>
        public string Sign { get; set; }
    }

    class LicenseUserAccount
    {
        public string PosId { get; set; }

        public string OperId { get; set; }

        public string BranchNo { get; set; }

        public bool IsPos { get; set; }

        public bool IsAutoPos { get; set; }

        public string Data { get; set; }
    }
}
