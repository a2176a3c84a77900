/*
 * Sends print-data, print-template and server-date requests. The print methods build a caller on
 * AppUtil.PrintSoaUrl with the current tenant and chain ids and return the whole ResponsePacket,
 * so callers check State and read the items themselves. GetPrintInfo and GetPrintStyle log failed
 * states, while the two newer print-info methods return without logging. GetServerUtcDate uses a
 * data-center caller and falls back to local UTC time.
 */
using System;
using System.Collections.Generic;
using Client.QPY.Model;
using System.Windows.Forms;
using Zenberex.BelreMex.Contract.RemoteOperationData.Operator;
using Zenberex.BelreMex.Contract.RemoteOperationData;
using Zenberex.BelreMex.Contract.Data;
using System.Data.OleDb;
using XFrame.Http;
using XFrame.Util;
using System.Data.SqlClient;
using Zenberex.FrameWork.Serializer;
using Zenberex.BelreMex.Contract.RemoteOperationData.Parameter;
using Client.QPY.DAL;
using Zenberex.BelreMex.Contract.RemoteExceptions;
namespace Client.QPY.BLL {
    /// <summary>
    /// 打印相关操作类
    /// </summary>
    public class BLLPrint {
       
        /// <summary>
        /// 打印页面数据
        /// </summary>
        /// <param name="flagId"></param>
        /// <param name="docId"></param>
        /// <param name="rdlcId"></param>
        /// <returns></returns>
        public ResponsePacket GetPrintInfo(string flagId, string docId, string rdlcId, string localversion, int isview = 0, string parameterId = "") {

            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.PrintSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.PrintAction_GetPrintInfo);

            // The tenant id is used as ShardId for this request and the two print-info methods
            // below.
            request.ShardId = AppUtil.RentId;
            request.SetParameter(DPKeys.flag_id, flagId);
            // docId and rdlcId go through _c.ToInt before sending, while flagId and the other
            // values are sent as given.
            request.SetParameter(DPKeys.doc_id, _c.ToInt(docId));
            request.SetParameter(DPKeys.rdlc_id, _c.ToInt(rdlcId));
            request.SetParameter(DPKeys.localversion, localversion);
            request.SetParameter(DPKeys.parameterId, parameterId);
            request.SetParameter(DPKeys.chainid, AppUtil.ChainId);
            request.SetParameter(DPKeys.rentid, AppUtil.RentId);
            request.SetParameter(DPKeys.isview, isview);

            ResponsePacket response = caller.Entrance(request);
            if (response.State < DPState.SUCCESS) {
                Loger.WriteServerLog("[打印页面读取数据失败]参数:" + request + ",返回结果:" + response, "BLLPrint.GetPrintInfo", null);
            }
            return response;

        }

        /// <summary>
        /// 新方法打印页面接口
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public ResponsePacket GetPrintInfoByNewMethods(Dictionary<string, string> dic) {


            #region //拼接参数
            // The chain id can come from the dictionary's _ccd entry, passed through
            // Security().Decode. When that key is missing, an empty string is used.
            string chainId = (dic.ContainsKey("_ccd") ? new Security().Decode((dic["_ccd"] ?? "")).ToString() : "");

            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.PrintSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.PrintAction_GetPrintInfoByNewMethods);
            request.ShardId = AppUtil.RentId;
            request.SetParameter(DPKeys.rentId, AppUtil.RentId);

            // When _c.ToInt of the decoded value is above 0, it is used as the chain id; otherwise
            // AppUtil.ChainId is sent.
            if (_c.ToInt(chainId) > 0) {
                request.SetParameter(DPKeys.chainId, chainId);
            }
            else {
                request.SetParameter(DPKeys.chainId, AppUtil.ChainId);
            }
            request.SetParameter(DPKeys.userId, AppUtil.ErpUserId);

            // Every dictionary entry, including _ccd in its raw form, is added after the fixed
            // parameters.
            foreach (KeyValuePair<string, string> keyvalue in dic) {
                request.SetParameter(keyvalue.Key, keyvalue.Value);
            }
            #endregion

            ResponsePacket response = caller.Entrance(request);
            return response;

        }

        /// <summary>
        /// 新方法打印页面接口
        /// </summary>
        /// <returns></returns>
        public ResponsePacket GetPrintInfoByNew( string moduleId, string action, string isview, string conditionId, string reportId) {

            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.PrintSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.PrintAction_GetPrintInfoByNew);
            request.ShardId = AppUtil.RentId;
            request.SetParameter(DPKeys.rentId, AppUtil.RentId);
            request.SetParameter(DPKeys.chainId, AppUtil.ChainId);
            // moduleid, cid and reportid are sent under literal key strings rather than DPKeys
            // members.
            request.SetParameter("moduleid", moduleId);
            request.SetParameter(DPKeys.action, action);
            request.SetParameter(DPKeys.isview, isview);
            request.SetParameter("cid", conditionId);
            request.SetParameter("reportid", reportId);
            ResponsePacket response = caller.Entrance(request);

            return response;

        }

        /// <summary>
        /// 获取打印模板
        /// </summary>
        /// <param name="rdlcId"></param>
        /// <returns></returns>
        public ResponsePacket GetPrintStyle(string rdlcId) {
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.PrintSoaUrl);
            // This request sets no ShardId, unlike the print-info calls.
            RequestPacket request = new RequestPacket(DPCommands.PrintAction_GetPrintStyleDetail);

            request.SetParameter(DPKeys.rdlc_id, rdlcId);
            request.SetParameter(DPKeys.chainid, AppUtil.ChainId);
            request.SetParameter(DPKeys.rentid, AppUtil.RentId);
            ResponsePacket response = caller.Entrance(request);
            if (response.State < DPState.SUCCESS) {
                Loger.WriteServerLog("[获取打印模板失败]参数:" + request + ",返回结果:" + response, "BLLPrint.GetPrintStyle", null);
            }
            return response;

        }


        /// <summary>
        /// Returns the platform's UTC time as a yyyyMMddHHmmss string. If the call fails or throws,
        /// it returns the local UTC time in the same format.
        /// </summary>
        public static string GetServerUtcDate() {
            String sysDate = System.DateTime.UtcNow.ToString("yyyyMMddHHmmss");

            try {
                DataCenterServerCaller caller = new DataCenterServerCaller();
                RequestPacket request = new RequestPacket(DPCommands.AccountAction_GetPlatformDate);
                request.SetParameter(DPKeys.utc, "1");
                ResponsePacket response = caller.Entrance(request);

                if (response.State >= DPState.SUCCESS) {
                    response.GetStringItemValue("date");
                    // On success, the date item is returned as is, with no format check.
                    sysDate = response.GetStringItemValue("date");
                }
            }
            catch (Exception ex) {
                // The exception is logged and swallowed, so the local UTC time set first is
                // returned.
                Loger.WriteServerLog("[获取系统日期异常]" + ex.Message, "BLLPrint.GetServerDate", null);
            }
            return sysDate;
        }
    }
}
