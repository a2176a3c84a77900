/*
 * Checks the service-side helpers: request signing, the time-limited token, the request factory
 * defaults and caller routing. The routing test hosts a WCF service on a fixed loopback port that
 * plays the data center. That service records each request and returns a store address only for
 * shard 5. The caller factory's result therefore shows whether it asked the data center and used
 * its answer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using BelreMex.Service.Utils;
using XFrame.Util;
using Xunit;
using Zenberex.BelreMex.Contract;
using Zenberex.BelreMex.Contract.Data;

namespace Core.Tests
{
    public class ServiceUtilsTests
    {
        private static RequestPacket Signed(string token, params object[] keyValues)
        {
            var request = new RequestPacket("x") { Token = token };
            // keyValues alternate name and value: index 0 is a name, index 1 its value, and so on.
            for (int i = 0; i < keyValues.Length; i += 2)
                request.SetParameter((string)keyValues[i], keyValues[i + 1]);
            return request;
        }

        [Fact]
        public void SignFollowsAsciiOrderSkipsSignAndWritesDecimalsInvariant()
        {
            // The expected string is the key, then each parameter as name plus value in ordinal
            // order, then the key again. In that order B (66) comes before _timestamp (95), which
            // comes before a (97), and the token T is carried as _timestamp. The string is
            // encrypted and then MD5-hashed.
            string expected = Coder.EncryptByMD5(Coder.Encrypt("YOUR_APP_KEY" + "B1.5" + "_timestampT" + "a2" + "YOUR_APP_KEY"));
            Assert.Equal(expected, SignHelper.GetRequestSign(Signed("T", "a", 2, "B", "1.5")));
            // Parameter order in the packet does not matter, and an existing _sign parameter is
            // left out of the string.
            Assert.Equal(expected, SignHelper.GetRequestSign(Signed("T", "B", "1.5", "a", 2, "_sign", "old")));
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under de-DE, 1.5m would print as 1,5. The sign must still match, so the decimal
                // has to be written with invariant formatting.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(expected, SignHelper.GetRequestSign(Signed("T", "B", 1.5m, "a", 2)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // Changing one value changes the sign.
            Assert.NotEqual(expected, SignHelper.GetRequestSign(Signed("T", "B", "1.6", "a", 2)));
        }

        [Fact]
        public void TokenExpiresAfterThirtySeconds()
        {
            var request = new RequestPacket("x");
            SignHelper.SetRequestToken(request);
            Assert.True(SignHelper.CheckToken(request.Token));
            // The test builds a token from the tick count of one minute ago, reversed and
            // encrypted, and expects it to be refused. Junk and empty tokens are refused too.
            var old = DateTime.Now.AddMinutes(-1).Ticks.ToString().ToCharArray();
            Array.Reverse(old);
            Assert.False(SignHelper.CheckToken(Coder.Encrypt(new string(old))));
            Assert.False(SignHelper.CheckToken("junk"));
            Assert.False(SignHelper.CheckToken(""));
        }

        [Fact]
        public void RequestFactoryDefaults()
        {
            // An ERP request gets version 3, the caller's RentId as ShardId and its ChainId as a
            // string parameter. A caller with no RentId gets shard 1, and a null OnlinePay caller
            // gives no request.
            var erp = RequestFactory.CreateErpRequest(new ECommerceServiceCaller { RentId = 5, ChainId = 7 }, "a");
            Assert.Equal(3, erp.Version);
            Assert.Equal(5, erp.ShardId);
            Assert.Equal("7", erp.GetStringParameter("chainid"));
            Assert.Equal(1, RequestFactory.CreateErpRequest(new ECommerceServiceCaller(), "a").ShardId);
            Assert.Equal(1, RequestFactory.CreateRequest(new DataCenterServiceCaller(), CallerType.DataCenter, "a").ShardId);
            Assert.Null(RequestFactory.CreateRequest(null, CallerType.OnlinePay, "a"));
        }

        /// <summary>
        /// A ServiceHost built from an instance needs single instance mode. The single instance
        /// also lets the test read Requests after the calls.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private class DataCenter : ISOADataGeter
        {
            public readonly List<RequestPacket> Requests = new List<RequestPacket>();

            public ResponsePacket Entrance(RequestPacket request)
            {
                Requests.Add(request);
                var response = new ResponsePacket(0, "无此存储");
                // Only GetDetailBelreMexSoa for shard 5 succeeds; every other request gets code 0
                // and the no-such-store message.
                if (request.Action == "GetDetailBelreMexSoa" && request.GetStringParameter("ShardId") == "5")
                {
                    response = new ResponsePacket(1, "");
                    response.Items.Add(new RequestParameter { Key = "SOA2", Value = "http://127.0.0.1:18731/erp5" });
                    response.Items.Add(new RequestParameter { Key = "rentid", Value = 5 });
                    response.Items.Add(new RequestParameter { Key = "chainid", Value = 9 });
                }
                return response;
            }
        }

        [Fact]
        public void ErpCallerForAStoreIsRoutedThroughTheDataCenter()
        {
            var dataCenter = new DataCenter();
            var host = new ServiceHost(dataCenter);
            // The endpoint is fixed on port 18731, the same port as the SOA2 address returned
            // above.
            host.AddServiceEndpoint(typeof(ISOADataGeter), new BasicHttpBinding(), "http://127.0.0.1:18731/Hosting/SOADataGeter.svc");
            host.Open();
            try
            {
                // Rent 5 with rule 2: the URL and ChainId 9 come from the data center's reply, not
                // from the arguments. The rule reaches the data center as the string parameter
                // Rule.
                var caller = ServiceCallerFactory.Create(CallerType.ECommer, 5, 2);
                Assert.Equal("http://127.0.0.1:18731/erp5", caller.ServiceUrl);
                Assert.Equal(5, caller.RentId);
                Assert.Equal(9, caller.ChainId);
                Assert.Equal("2", dataCenter.Requests[0].GetStringParameter("Rule"));

                // Rent 6 gets a failed reply, so the caller is expected to keep the unrouted URL
                // and RentId 0.
                var unknown = ServiceCallerFactory.Create(CallerType.ECommer, 6);
                Assert.Equal("http://127.0.0.1:18731/unrouted", unknown.ServiceUrl);
                Assert.Equal(0, unknown.RentId);
            }
            finally
            {
                host.Close();
            }
        }
    }
}
