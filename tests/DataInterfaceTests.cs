/*
 * Runs xUnit tests against an interface that is never configured: Configure refuses this caller,
 * so Get and Post get past their argument checks and then stop with the "not configured" error.
 * The tests also cover parameter validation, the client-id format, license flags and how response
 * data is parsed from each JSON shape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using IxraTix.Interface.Data;
using IxraTix.Interface.License;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IxraTix.Interface.Tests
{
    public class DataInterfaceTests
    {
        /// <summary>
        /// Passes every field check, so each broken case below fails on exactly the one field it
        /// changes.
        /// </summary>
        private static ConfigParameter ValidParameter()
        {
            return new ConfigParameter { Url = "http://127.0.0.1:8080/api", Version = "1.0", ClientId = "POS01", BranchNo = "001" };
        }

        /// <summary>
        /// Each row holds the mutation to apply, the exact exception type expected and a fragment
        /// the message must contain.
        /// </summary>
        public static IEnumerable<object[]> BrokenParameters()
        {
            // Assert.Throws with a Type checks for that exact type, not a subclass, so the
            // expected type here must match exactly.
            yield return new object[] { (Action<ConfigParameter>)(p => p.Url = "not a url"), typeof(ArgumentNullException), "Url" };
            yield return new object[] { (Action<ConfigParameter>)(p => p.Timeout = 0), typeof(ArgumentException), "Timeout" };
            yield return new object[] { (Action<ConfigParameter>)(p => p.Version = " "), typeof(ArgumentException), "Version" };
            yield return new object[] { (Action<ConfigParameter>)(p => p.ClientId = ""), typeof(ArgumentException), "ClientId" };
            yield return new object[] { (Action<ConfigParameter>)(p => p.BranchNo = null), typeof(ArgumentException), "BranchNo" };
        }

        [Theory]
        [MemberData(nameof(BrokenParameters))]
        public void Configure_RejectsEachBrokenParameter(Action<ConfigParameter> breakIt, Type expected, string named)
        {
            var parameter = ValidParameter();
            breakIt(parameter);
            // The message must name the offending field, for example "Timeout" when it is set to
            // 0.
            var ex = Assert.Throws(expected, () => ConfigParameter.Configure(parameter));
            Assert.Contains(named, ex.Message);
        }

        [Fact]
        public void Configure_RefusesNullAndCallerOutsideAllowList()
        {
            // A null argument is rejected before the allow-list check, which would otherwise throw
            // InvalidOperationException.
            Assert.Throws<ArgumentNullException>(() => ConfigParameter.Configure(null));
            var ex = Assert.Throws<InvalidOperationException>(() => ConfigParameter.Configure(ValidParameter()));
            Assert.Contains("不在允许使用的范围内", ex.Message);
            // A rejected Configure call must leave the interface unconfigured.
            Assert.False(ConfigParameter.IsConfigured);
        }

        [Fact]
        public void AssemblyResolve_LeavesOtherAssembliesUnresolved()
        {
            // The handler is private and static, so it is found by name through reflection and
            // invoked with a null sender.
            var handler = typeof(ConfigParameter).GetMethod("CurrentDomain_AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Static);
            var args = new ResolveEventArgs("Other.Library", typeof(DataInterface).Assembly);
            // For an assembly name it does not serve, the handler returns null, which leaves
            // resolution to the runtime.
            Assert.Null(handler.Invoke(null, new object[] { null, args }));
        }

        [Fact]
        public void Get_ChecksScriptAndTypeThenStopsUnconfigured()
        {
            var api = new DataInterface();
            Assert.Throws<ArgumentNullException>(() => api.Get<DataTable>(null));
            // ConfigParameter is not an accepted result type, so this call fails on the type check
            // before any network use.
            Assert.Throws<InvalidOperationException>(() => api.Get<ConfigParameter>(new SqlScript("select 1")));

            var script = new SqlScript("select * from t_item where id = @id",
                new List<ScriptParameter> { new ScriptParameter { Name = "@id", Value = 1 } });
            var ex = Assert.Throws<InvalidOperationException>(() => api.Get<DataTable>(script));
            Assert.Contains("还没有配置接口环境", ex.Message);
            // Get records the full result-type name on the script even though the call then fails
            // on configuration.
            Assert.Equal("System.Data.DataTable", script.ResultType);
        }

        [Fact]
        public void Post_ChecksScriptsThenStopsUnconfigured()
        {
            var api = new DataInterface();
            // Both null and an empty list must raise exactly ArgumentException; an
            // ArgumentNullException would not satisfy the exact-type check.
            Assert.Throws<ArgumentException>(() => api.Post(null));
            Assert.Throws<ArgumentException>(() => api.Post(new List<SqlScript>()));
            var ex = Assert.Throws<InvalidOperationException>(() => api.Post(new List<SqlScript> { new SqlScript("update t set a = 1") }));
            Assert.Contains("还没有配置接口环境", ex.Message);
        }

        [Fact]
        public void SqlScript_RejectsBlankSql()
        {
            Assert.Throws<ArgumentException>(() => new SqlScript(" "));
        }

        [Fact]
        public void GetClientId_IsEmptyOrMacAddress()
        {
            // Accepts either an empty string or 12 uppercase hex digits, such as "00155D01A2B3".
            Assert.Matches("^([0-9A-F]{12})?$", DataInterface.GetClientId());
        }

        [Theory]
        [InlineData("演示锁", true, false)]
        [InlineData("未插锁", false, true)]
        public void LicenseGrantInfo_FlagsFollowKeyFlag(string keyFlag, bool isDemo, bool isNoneDog)
        {
            var info = new LicenseGrantInfo { KeyFlag = keyFlag };
            Assert.Equal(isDemo, info.IsDemo);
            Assert.Equal(isNoneDog, info.IsNoneDog);
        }

        [Fact]
        public void GetResponseData_ReadsEachShapeOfData()
        {
            // The response's Data is a nested JSON object holding out parameters and a scalar
            // result.
            var reply = JsonConvert.DeserializeObject<DataTransResponseDTO>(
                "{\"Success\":true,\"Data\":{\"OutParameters\":[{\"Name\":\"@n\",\"Value\":3}],\"Data\":7}}");
            var result = reply.GetResponseData<DatabaseInvokeResult>();
            Assert.Equal("@n", result.OutParameters[0].Name);
            // Convert.ToInt32 makes the comparison work whatever numeric type deserialization
            // produced.
            Assert.Equal(7, Convert.ToInt32(result.Data));

            // Data given as a JArray is converted directly into the list type.
            var list = new DataTransResponseDTO { Data = JArray.Parse("[{\"Name\":\"@a\"}]") }.GetResponseData<List<ScriptParameter>>();
            Assert.Equal("@a", list[0].Name);

            // Data given as a JSON string is parsed as JSON text.
            var text = new DataTransResponseDTO { Data = "{\"Name\":\"@b\"}" }.GetResponseData<ScriptParameter>();
            Assert.Equal("@b", text.Name);

            // With no Data at all, the result is null.
            Assert.Null(new DataTransResponseDTO().GetResponseData<ScriptParameter>());
        }
    }
}
