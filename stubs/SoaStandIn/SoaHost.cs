// A small working replacement of the ERP's SOA services for this project (the real servers can't be had):
// a WCF host on 127.0.0.1 serving the contract ISOADataGeter (Zenberex.BelreMex.Contract) at the DataCenter, ERP and EPC addresses,
// answering every action the program sends from its own seeded data (see seed.sql and the *Actions files).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.Threading;
using XFrame.Util;
using Zenberex.BelreMex.Contract;

namespace SoaStandIn
{
    public class SoaHost : IDisposable
    {
        private readonly ServiceHost[] hosts;

        public SoaService Service { get; private set; }

        private SoaHost(ServiceHost[] hosts, SoaService service)
        {
            this.hosts = hosts;
            Service = service;
        }

        public static string Address(int port, string service)
        {
            return string.Format("http://127.0.0.1:{0}/{1}/SOADataGeter.svc", port, service);
        }

        /// <summary>Seeds a fresh store and serves it on the three addresses of the port.</summary>
        public static SoaHost Start(int port)
        {
            // seed.sql lies next to the program (and next to the tests that start it in-process)
            var service = new SoaService(new Store(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.sql")), Address(port, "ERP"));
            var binding = new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max
            };
            // one host per address: Mono's ServiceHost answers only the first of several addresses on a port
            var hosts = new List<ServiceHost>();
            foreach (string name in new[] { "DataCenter", "ERP", "EPC" })
            {
                var host = new ServiceHost(service);
                host.AddServiceEndpoint(typeof(ISOADataGeter), binding, Address(port, name));
                host.Open();
                hosts.Add(host);
            }
            return new SoaHost(hosts.ToArray(), service);
        }

        public void Dispose()
        {
            foreach (ServiceHost host in hosts)
                host.Close();
            Service.Store.Dispose();
        }

        public static void Main(string[] args)
        {
            int port = _c.ToInt(ConfigurationManager.AppSettings["port"]);
            if (port <= 0)
                port = 18730;
            using (Start(port))
            {
                foreach (string name in new[] { "DataCenter", "ERP", "EPC" })
                    Console.WriteLine("SOA stand-in serving " + Address(port, name));
                Console.WriteLine("token check " + ConfigurationManager.AppSettings["if_token_verify"] + ", sign check "
                    + ConfigurationManager.AppSettings["if_sign_verify"] + "; Ctrl+C stops it");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
