/*
 * Builds request packets for an action name, each starting with Version 3 and ShardId 1.
 * CreateRequest picks the builder by caller type. Only the ERP builder reads the caller: it swaps
 * the shard for the caller's RentId and adds rentid and chainid parameters. The data center, EPC
 * and cloud finance builders return the bare packet.
 */
using System;
using Zenberex.BelreMex.Contract.Data;

namespace BelreMex.Service.Utils
{
    public static class RequestFactory
    {
        public static RequestPacket CreateRequest(ICaller caller, CallerType callerType, string action)
        {
            RequestPacket request = null;
            // Only DataCenter, ECommer and EPC are handled; CloudFinance and OnlinePay fall
            // through, and the method returns null.
            switch (callerType)
            {
                case CallerType.DataCenter:
                    request = CreateDcRequest(caller, action);
                    break;
                case CallerType.ECommer:
                    request = CreateErpRequest(caller, action);
                    break;
                case CallerType.EPC:
                    request = CreateEPCRequest(caller, action);
                    break;
            }
            return request;
        }

        public static RequestPacket CreateErpRequest(ICaller caller, string action)
        {
            // Example: a caller with RentId 42 and ChainId 7 yields ShardId 42 plus the parameters
            // rentid=42 and chainid=7. With RentId 0 the shard stays 1, which
            // ECommerceServiceCaller rejects before sending.
            var request = new RequestPacket(action) { Version = 3, ShardId = 1 };
            if (caller.RentId != 0)
            {
                request.ShardId = caller.RentId;
            }
            request.SetParameter("rentid", caller.RentId);
            request.SetParameter("chainid", caller.ChainId);
            return request;
        }

        public static RequestPacket CreateDcRequest(string action)
        {
            var request = new RequestPacket(action) { Version = 3, ShardId = 1 };
            return request;
        }

        /// <summary>
        /// The caller argument is not read, so this overload returns the same packet as the one
        /// that takes only the action.
        /// </summary>
        public static RequestPacket CreateDcRequest(ICaller caller, string action)
        {
            var request = new RequestPacket(action) { Version = 3, ShardId = 1 };
            return request;
        }

        public static RequestPacket CreateCloudFinanceRequest(ICaller caller, string action)
        {
            var request = new RequestPacket(action) { Version = 3, ShardId = 1 };
            return request;
        }

        public static RequestPacket CreateEPCRequest(ICaller caller, string action)
        {
            var request = new RequestPacket(action) { Version = 3, ShardId = 1 };
            return request;
        }
    }
}
