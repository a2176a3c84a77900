// A small working replacement of the ERP's SOA services for this project (the real servers can't be had):
// the one entrance. It checks the token and the signature the way BelreMex.Service.Utils's SignHelper does (when the config's
// if_token_verify / if_sign_verify are 1), then hands the request to the handler of its action.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using BelreMex.Service.Utils;
using XFrame.Util;
using Zenberex.BelreMex.Contract;
using Zenberex.BelreMex.Contract.Data;

namespace SoaStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class SoaService : ISOADataGeter
    {
        private readonly Dictionary<string, Func<RequestPacket, ResponsePacket>> actions = new Dictionary<string, Func<RequestPacket, ResponsePacket>>();

        public SoaService(Store store, string erpAddress)
        {
            Store = store;
            ErpAddress = erpAddress;
            new AccountActions(this).Register(actions);
            new BarCodeActions(this).Register(actions);
            new PrintActions(this).Register(actions);
            new ProductActions(this).Register(actions);
        }

        public Store Store { get; private set; }

        /// <summary>The ERP address that token logins hand out as soa_url / print_url.</summary>
        public string ErpAddress { get; private set; }

        public ResponsePacket Entrance(RequestPacket request)
        {
            ResponsePacket response;
            Func<RequestPacket, ResponsePacket> handler;
            if (!SignHelper.CheckToken(request.Token))
                response = new ResponsePacket(0, "Token验证失败，请求已过期！");
            else if (!SignHelper.CheckSign(request))
                response = new ResponsePacket(0, "签名验证失败！");
            else if (!actions.TryGetValue(request.Action ?? "", out handler))
                response = new ResponsePacket(0, "未知的接口：" + request.Action);
            else
            {
                try
                {
                    response = handler(request);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0:HH:mm:ss} {1} failed: {2}", DateTime.Now, request.Action, ex);
                    response = new ResponsePacket(-1, "服务处理异常：" + ex.Message);
                }
            }
            Console.WriteLine("{0:HH:mm:ss} {1} shard {2} -> {3} {4}", DateTime.Now, request.Action, request.ShardId, response.State, response.Message);
            return response;
        }

        /// <summary>A parameter's text, its name matched without case (the callers spell rentid / rentId both ways).</summary>
        public static string Param(RequestPacket request, string key)
        {
            RequestParameter parameter = request.Parameteres == null ? null
                : request.Parameteres.FirstOrDefault(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
            return parameter == null ? "" : _c.IfNull(parameter.Value);
        }

        /// <summary>The tenant: the rentid parameter, else the shard.</summary>
        public static int Rent(RequestPacket request)
        {
            int rent = _c.ToInt(Param(request, "rentid"));
            return rent > 0 ? rent : request.ShardId;
        }

        public static int Chain(RequestPacket request)
        {
            return _c.ToInt(Param(request, "chainid"));
        }

        /// <summary>A success (State 1) with the given items, as key, value pairs.</summary>
        public static ResponsePacket Ok(string message, params object[] items)
        {
            var response = new ResponsePacket(1, message);
            for (int i = 0; i + 1 < items.Length; i += 2)
                response.Items.Add(new RequestParameter { Key = (string)items[i], Value = items[i + 1] });
            return response;
        }

        /// <summary>Drops the columns a bill type's form has no use for.</summary>
        public static DataTable Drop(DataTable table, params string[] columns)
        {
            foreach (string column in columns)
            {
                if (table.Columns.Contains(column))
                    table.Columns.Remove(column);
            }
            return table;
        }
    }
}
