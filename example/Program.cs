/*
 * Runs the interface end to end as a console demo: it reads the client id, configures the
 * interface environment, then runs one query and one update. Each step goes through Try, so a
 * failure is printed and the next step still runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxraTix.Interface.Data;

namespace IxraTix.Interface.Example
{
    /// <summary>
    /// 调用程序示例：配置接口环境，然后查询和提交脚本。
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string clientId = DataInterface.GetClientId();
            Console.WriteLine("ClientId: " + clientId);

            // The URL comes from the first command-line argument; with no arguments it falls back
            // to the local address.
            var parameter = new ConfigParameter
            {
                Url = args.Length > 0 ? args[0] : "http://127.0.0.1:8080",
                Version = "1.0",
                ClientId = clientId,
                BranchNo = "001"
            };
            // Try needs a Func<object>, so the void Configure call is wrapped in a lambda that
            // returns a marker string.
            Try("Configure", () => { ConfigParameter.Configure(parameter); return "configured"; });

            var api = new DataInterface();
            // Only the row count of the returned table is printed; the count is boxed to object
            // for Try.
            Try("Get", () => api.Get<DataTable>(new SqlScript("select item_no, item_name from t_item")).Rows.Count);
            var update = new SqlScript("update t_item set price = @price where item_no = @item_no", new List<ScriptParameter>
            {
                new ScriptParameter { Name = "@price", Value = 9.5m },
                new ScriptParameter { Name = "@item_no", Value = "0001" }
            });
            Try("Post", () => api.Post(new List<SqlScript> { update }));
        }

        /// <summary>
        /// Prints "name: result" on success. On any exception it prints the exception type and
        /// message instead of rethrowing.
        /// </summary>
        static void Try(string name, Func<object> call)
        {
            try
            {
                Console.WriteLine(name + ": " + call());
            }
            catch (Exception ex)
            {
                Console.WriteLine(name + " failed: " + ex.GetType().Name + ": " + ex.Message);
            }
        }
    }
}
