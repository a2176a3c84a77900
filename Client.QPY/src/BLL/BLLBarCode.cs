/*
 * Wraps remote service calls for barcode headers and details, login, chain lists, routes, stores,
 * quick returns and print styles. Each method builds a RequestPacket with one command and its
 * parameters, sends it through caller.Entrance and returns either one result item or the whole
 * ResponsePacket. Most calls read the shared static AppUtil values (RentId, ChainId, ErpUserId and
 * the barcode or print SOA urls) when building the caller and parameters. CheckUserByToken is the
 * method here that fills those values, so calls made before it use whatever AppUtil held earlier.
 * Two static helpers stand apart: a keyword lookup that returns values of one product field, and a
 * DES encryptor that returns Base64 text.
 */
using System;
using System.Text;
using System.Data;

using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using System.Security.Cryptography;
using XFrame.Http;
using XFrame.Data;
using XFrame.Data.Model;
using Client.QPY.Model;
using XFrame.Util;
using Zenberex.BelreMex.Contract.Data;
namespace Client.QPY.BLL {
    public class BLLBarCode {

        /// <summary>
        /// 获取条码表头信息
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataTable GetBarCodeMasterInFo(string TypeID, string StrWhere) {
            // The caller is built on each call from the current AppUtil values, so a change to
            // RentId or BarCodeSoaUrl takes effect on the next call.
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.BarCodeSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.GetBarCodeMaster);

            request.SetParameter(DPKeys.typeid, TypeID);
            request.SetParameter(DPKeys.strwhere, StrWhere);

            ResponsePacket response = caller.Entrance(request);
            // The as cast gives null instead of throwing when the table item is missing or is not
            // a DataTable. The response state is not checked, so a failed response also reaches
            // this line and callers must handle null.
            return response.GetResultItemValue(DPKeys.table) as DataTable;


        }

        /// <summary>
        /// 获取条码表体信息
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataTable GetBarCodeDetailInFo(string TypeID, string StrWhere) {
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.BarCodeSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.GetBarCodeDetail);

            // TypeID and StrWhere are passed through unchanged; nothing is validated or escaped
            // here.
            request.SetParameter(DPKeys.typeid, TypeID);
            request.SetParameter(DPKeys.strwhere, StrWhere);

            ResponsePacket response = caller.Entrance(request);
            return response.GetResultItemValue(DPKeys.table) as DataTable;
        }

        /// <summary>
        /// 获取当前用户所有连锁，及当前选择连锁名称
        /// </summary>
        /// <param name="userCode"></param>
        public DataTable GetBindsChainInFo(string userCode) {
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.BarCodeSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.BindsChainInFo);

            // Only the user code is sent; the tenant comes from the caller's rent id.
            request.SetParameter(DPKeys.usercode, userCode);

            ResponsePacket response = caller.Entrance(request);
            return response.GetResultItemValue(DPKeys.table) as DataTable;
        }

        /// <summary>
        /// 登陆验证
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="userPassWord"></param>
        /// <returns></returns>
        public DataTable CheckUser(string userName, string userPassWord) {
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.BarCodeSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.GetLoginCheck);

            request.SetParameter(DPKeys.username, userName);
            // The password goes out exactly as given; this method neither hashes nor encrypts it.
            request.SetParameter(DPKeys.userpasscode, userPassWord);

            ResponsePacket response = caller.Entrance(request);
            // A null table means no table item came back. Whether the login passed is left to the
            // caller to judge from the rows.
            return response.GetResultItemValue(DPKeys.table) as DataTable;
        }

        /// <summary>
        /// 获取当前报表的报表样式
        /// </summary>
        /// <param name="billType"></param>
        /// <returns></returns>
        public DataTable GetReportStyle(string billType) {

            // Uses PrintSoaUrl, not BarCodeSoaUrl. CheckUserByToken sets PrintSoaUrl to print_url
            // when the token lookup returns one, and to soa_url otherwise.
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.PrintSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.PrintAction_GetPrintStyle);
            request.SetParameter(DPKeys.bill_type, billType);
            request.SetParameter(DPKeys.rentid, AppUtil.RentId);
            request.SetParameter(DPKeys.chainid, AppUtil.ChainId);
            ResponsePacket response = caller.Entrance(request);
            // A state below SUCCESS is only logged with the request and response text. The method
            // still returns the report_style item, which may then be null.
            if (response.State < DPState.SUCCESS) {
                Loger.WriteServerLog("[获取打印样式失败]参数:" + request + ",返回结果:" + response, "BLLBarCode.GetReportStyle", null);
            }
            return response.GetResultItemValue(DPKeys.report_style) as DataTable;
        }

        /// <summary>
        /// Returns 1 or 0. It returns 0 for null args, an empty token, a failed token lookup or any
        /// exception. It returns 1 otherwise, even when the lookup succeeds but the soa check below
        /// fails; in that case AppUtil is left unchanged.
        /// </summary>
        public int CheckUserByToken(FrmArgs args) {

            try {
                if (args == null || string.IsNullOrEmpty(args.CurrentToken)) {
                    return 0;
                }

                // The token lookup goes through a data-center caller rather than the per-tenant
                // caller, because the tenant id and urls that caller would need are what this call
                // supplies.
                DataCenterServerCaller caller = new DataCenterServerCaller();
                RequestPacket request = new RequestPacket(DPCommands.GetLoginedUserByTokenForPrint);
                // ShardId is fixed at 1 here, while the print-info calls use the tenant id.
                request.ShardId = 1;
                request.SetParameter(DPKeys.token, args.CurrentToken);
                ResponsePacket response = caller.Entrance(request);

                if (response.State < DPState.SUCCESS) {
                    // The soa url is read from BarCode.AppUtil, which is a different class from
                    // the AppUtil written below.
                    JLogger.Current.Debug("[验证登陆失败soa]:" + BarCode.AppUtil.LorsaNexSoaUrl);
                    JLogger.Current.Debug("[验证登陆失败request]:" + request.Action);
                    JLogger.Current.Debug("[验证登陆失败response]:" + response.ToString());
                    return 0;
                }

                string soa = _c.IfNull(response.GetResultItemValue("soa_url"));
                string erp = _c.IfNull(response.GetResultItemValue("erpurl"));
                // print_url is read with ToString, unlike the two values above. If it is null or
                // empty, PrintSoaUrl stays equal to soa below.
                string printsoa = _c.ToString(response.GetResultItemValue("print_url"));

                // The token, tenant, chain, user and urls are written only when this check on soa
                // passes, so a partial result never overwrites the session.
                if (_v.IsNotEmpty(soa)) {

                    AppUtil.Token = args.CurrentToken;
                    AppUtil.RentId = args.CurrentRentId;
                    AppUtil.ChainId = args.CurrentChainId;
                    AppUtil.ErpUserId = args.CurrentErpUserId;

                    // Both urls start as soa_url, and PrintSoaUrl is then replaced by print_url
                    // when one was returned. For example, soa_url A with print_url B gives barcode
                    // A and print B, while soa_url A with no print_url gives A for both.
                    AppUtil.BarCodeSoaUrl = soa;
                    AppUtil.PrintSoaUrl = soa;
                    if (!string.IsNullOrEmpty(printsoa)) {
                        AppUtil.PrintSoaUrl = printsoa;
                    }
                }
            }
            catch (Exception ex) {
                JLogger.Current.Error("[验证登陆异常]" + ex.Message);
                return 0;
            }


            return 1;
        }

        /// <summary>
        /// Looks up product field values that match keyword, with the field chosen by tag
        /// (case-insensitive): PRODNAME, CODE, SUPPLYNAME, ADRESS, DRAWINGNO or FITCARNAME. Any
        /// other tag sends nothing and returns an empty list.
        /// </summary>
        public static ArrayList BindTextList(string tag, string keyword) {
            ArrayList arrlist = new ArrayList();

            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.BarCodeSoaUrl);
            // The action starts empty and each tag branch fills it in. The pager, version, rentid
            // and chainid set here are shared by all branches.
            RequestPacket request = new RequestPacket("");
            // Only the first page of 20 rows is requested.
            request.Pager = new Pager() { PageIndex = 1, PageSize = 20 };//PageIndex表示第几页

            request.Version = 3;
            request.SetParameter(DPKeys.rentid, AppUtil.RentId);
            request.SetParameter(DPKeys.chainid, AppUtil.ChainId);


            // tag must not be null, since Equals is called on it. In a matching branch keyword
            // must not be null either, since it is trimmed.
            if (tag.Equals("PRODNAME", StringComparison.CurrentCultureIgnoreCase)) {
                request.Action = DPCommands.ProductsAction_SearchProductsForPrint;
                // The filed parameter names the column searched on the server, and the same column
                // is then read from each returned row.
                request.SetParameter(DPKeys.filed, "name");
                request.SetParameter(DPKeys.keyword, keyword.Trim());

                ResponsePacket response = caller.Entrance(request);
                if (response.State >= DPState.SUCCESS) {
                    DataTable result = response.GetResultItemValue(DPKeys.table) as DataTable;
                    foreach (DataRow dr in result.Rows) {
                        // Rows whose value is empty are skipped, and the rest are trimmed before
                        // they are added. Duplicate values in the table stay duplicated in the
                        // list.
                        if (!string.IsNullOrEmpty(_c.IfNull(dr["name"]))) {
                            arrlist.Add(_c.IfNull(dr["name"]).Trim());
                        }
                    }
                }
            }
            else if (tag.Equals("CODE", StringComparison.CurrentCultureIgnoreCase)) {
                request.Action = DPCommands.ProductsAction_SearchProductsForPrint;
                // Same flow as the PRODNAME branch, using the code column.
                request.SetParameter(DPKeys.filed, "code");
                request.SetParameter(DPKeys.keyword, keyword.Trim());

                ResponsePacket response = caller.Entrance(request);
                if (response.State >= DPState.SUCCESS) {
                    DataTable result = response.GetResultItemValue(DPKeys.table) as DataTable;
                    foreach (DataRow dr in result.Rows) {
                        if (!string.IsNullOrEmpty(_c.IfNull(dr["code"]))) {
                            arrlist.Add(_c.IfNull(dr["code"]).Trim());
                        }
                    }
                }
            }
            else if (tag.Equals("SUPPLYNAME", StringComparison.CurrentCultureIgnoreCase)) {
                request.Action = DPCommands.ProductsAction_SearchProductsForPrint;
                request.SetParameter(DPKeys.filed, "supplyname");
                request.SetParameter(DPKeys.keyword, keyword.Trim());

                ResponsePacket response = caller.Entrance(request);
                if (response.State >= DPState.SUCCESS) {
                    DataTable result = response.GetResultItemValue(DPKeys.table) as DataTable;
                    foreach (DataRow dr in result.Rows) {
                        // The column is read as SUPPLYNAME while the request sends supplyname.
                        // DataRow lookup by name falls back to a case-insensitive match, so both
                        // refer to the same column.
                        if (!string.IsNullOrEmpty(_c.IfNull(dr["SUPPLYNAME"]))) {
                            arrlist.Add(_c.IfNull(dr["SUPPLYNAME"]).Trim());

                        }

                    }
                }
            }
            else if (tag.Equals("ADRESS", StringComparison.CurrentCultureIgnoreCase)) {
                // The ADRESS tag maps to the addressname field, which is both sent and read back.
                request.Action = DPCommands.ProductsAction_SearchProductsForPrint;
                request.SetParameter(DPKeys.filed, "addressname");
                request.SetParameter(DPKeys.keyword, keyword.Trim());

                ResponsePacket response = caller.Entrance(request);
                if (response.State >= DPState.SUCCESS) {
                    DataTable result = response.GetResultItemValue(DPKeys.table) as DataTable;
                    foreach (DataRow dr in result.Rows) {
                        if (!string.IsNullOrEmpty(_c.IfNull(dr["addressname"]))) {
                            arrlist.Add(_c.IfNull(dr["addressname"]).Trim());
                        }

                    }
                }
            }
            else if (tag.Equals("DRAWINGNO", StringComparison.CurrentCultureIgnoreCase)) {
                // Same flow again, using drawingno.
                request.Action = DPCommands.ProductsAction_SearchProductsForPrint;
                request.SetParameter(DPKeys.filed, "drawingno");
                request.SetParameter(DPKeys.keyword, keyword.Trim());

                ResponsePacket response = caller.Entrance(request);
                if (response.State >= DPState.SUCCESS) {
                    DataTable result = response.GetResultItemValue(DPKeys.table) as DataTable;
                    foreach (DataRow dr in result.Rows) {
                        if (!string.IsNullOrEmpty(_c.IfNull(dr["drawingno"]))) {
                            arrlist.Add(_c.IfNull(dr["drawingno"]).Trim());
                        }

                    }
                }
            }
            else if (tag.Equals("FITCARNAME", StringComparison.CurrentCultureIgnoreCase)) {
                // Same flow again, using fitcarname.
                request.Action = DPCommands.ProductsAction_SearchProductsForPrint;
                request.SetParameter(DPKeys.filed, "fitcarname");
                request.SetParameter(DPKeys.keyword, keyword.Trim());

                ResponsePacket response = caller.Entrance(request);
                if (response.State >= DPState.SUCCESS) {
                    DataTable result = response.GetResultItemValue(DPKeys.table) as DataTable;
                    foreach (DataRow dr in result.Rows) {
                        if (!string.IsNullOrEmpty(_c.IfNull(dr["fitcarname"]))) {
                            arrlist.Add(_c.IfNull(dr["fitcarname"]).Trim());
                        }

                    }
                }
            }

            // An unknown tag or a failed response both give an empty list, never null.
            return arrlist;

        }



        /// <summary>
        /// 对输入的文本进行DES加密
        /// </summary>
        /// <param name="srcText">源文本数据</param>
        /// <returns>加密后的结果</returns>
        public static string DesEncrypt(string srcText) {
            // Encrypts with the built-in key through the overload below. The result is Base64
            // text, or an empty string on failure.
            return DesEncrypt(srcText, "DES_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// 进行DES加密。加密的数据会被Base64处理
        /// </summary>
        /// <param name="srcText">将要被加密的文本</param>
        /// <param name="encryptKey">8字节长的密钥</param>
        /// <returns></returns>
        public static string DesEncrypt(string srcText, string encryptKey) {

            // A key shorter than 8 characters returns an empty string without encrypting. A longer
            // key is cut to its first 8 characters, so keys that share those 8 characters give the
            // same output.
            if (encryptKey.Length < 8) {

                return "";
            }

            byte[] rgbKey = null;

            string result;


            // The IV is a fixed 8-byte array, equal to the DES block size. As a result, the same
            // text and key always encrypt to the same Base64 string.
            byte[] rbgIV = {0x12, 0x34, 0x56, 0x78, 0x90,
                                  0xab, 0xcd, 0xef };

            try {
                // Eight characters are 8 UTF-8 bytes only when each character is single-byte. Any
                // other key yields more bytes, which DES rejects, and the catch then returns an
                // empty string.
                rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));

                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                byte[] inputByteArray = Encoding.UTF8.GetBytes(srcText);

                MemoryStream mStream = new MemoryStream();

                CryptoStream cStream = new CryptoStream(mStream, des.CreateEncryptor(rgbKey, rbgIV), CryptoStreamMode.Write);

                cStream.Write(inputByteArray, 0, inputByteArray.Length);

                // FlushFinalBlock writes the padded last block; without it the stream would lack
                // that block. For example, a 5-byte input pads to one 8-byte block, which Base64
                // turns into 12 characters.
                cStream.FlushFinalBlock();

                result = Convert.ToBase64String(mStream.ToArray());

            }

            catch {
                // Any exception, including one from a null srcText, ends as an empty string. Even
                // empty input encrypts to one padded block, so an empty result means a short key
                // or a failure.
                result = "";

            }

            return result;

        }

        /// <summary>
        /// 获取线路列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetRoute() {
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.BarCodeSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.GetRoute);

            request.SetParameter(DPKeys.chainid, AppUtil.ChainId);
            request.SetParameter(DPKeys.rentid, AppUtil.RentId);
            ResponsePacket response = caller.Entrance(request);
            // The routes come back under the RouteTable key rather than the generic table key; the
            // result is null if that item is absent.
            return response.GetResultItemValue(DPKeys.RouteTable) as DataTable;
        }

        /// <summary>
        /// 获取分店列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetStore() {
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.BarCodeSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.GetAllStore);

            request.SetParameter(DPKeys.chainid, AppUtil.ChainId);
            request.SetParameter(DPKeys.rentid, AppUtil.RentId);
            ResponsePacket response = caller.Entrance(request);
            // Stores come back under StoreTable, with chain and tenant taken from AppUtil.
            return response.GetResultItemValue(DPKeys.StoreTable) as DataTable;
        }

        /// <summary>
        /// 获取快捷退货单信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetReturnInfo(string begin, string end, string customer, string docno, string routeid, string store) {
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.BarCodeSoaUrl);
            RequestPacket request = new RequestPacket(DPCommands.GetReturnInfo);

            // Every filter is sent as given, and empty filters are not dropped here. Whether an
            // empty value means "no filter" is decided by the server.
            request.SetParameter(DPKeys.customerid, customer);
            request.SetParameter(DPKeys.begindate, begin);
            request.SetParameter(DPKeys.enddate, end);
            request.SetParameter(DPKeys.chainid, AppUtil.ChainId);
            request.SetParameter(DPKeys.rentid, AppUtil.RentId);
            request.SetParameter(DPKeys.routeid, routeid);
            request.SetParameter(DPKeys.docno, docno);
            request.SetParameter(DPKeys.store, store);

            ResponsePacket response = caller.Entrance(request);
            // The result is read from the ReturnInfo item, and is null when that item is missing.
            return response.GetResultItemValue(DPKeys.ReturnInfo) as DataTable;

        }

        /// <summary>
        /// 获取打印样式列表
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="flag">是否只查询默认1查询全部</param>
        /// <returns></returns>
        public ResponsePacket GetPrintStyles(string TypeID, string flag = "3") {

            // flag defaults to "3" and is passed through unchanged.
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.PrintSoaUrl);
            RequestPacket request = new RequestPacket("");
            request.Action = DPCommands.PrintAction_GetPrintStyleList;
            // Version 3 is set here, as in BindTextList and PrintStyleOperation. The other calls
            // keep the packet's default version.
            request.Version = 3;

            request.SetParameter(DPKeys.rentid, AppUtil.RentId);
            request.SetParameter(DPKeys.chainid, AppUtil.ChainId);
            request.SetParameter(DPKeys.TypeID, TypeID);
            request.SetParameter(DPKeys.flag, flag);

            ResponsePacket response = caller.Entrance(request);
            if (response.State < DPState.SUCCESS) {
                Loger.WriteServerLog("[获取样式列表失败]参数:" + request + ",返回结果:" + response, "BLLBarCode.GetPrintStyles", null);
            }
            // The whole response is returned so the caller can read State and the items. A failure
            // is logged first, but no exception is thrown.
            return response;
        }

        /// <summary>
        /// 操作打印样式  
        /// 新增 保存时传所有参数 action
        /// 删除 传参数 rdlcid action
        /// 编辑 传参数 rdlcid typeid name action filedata
        /// 重命名 传参数 rdlcid typeid name action
        /// 默认 传参数 rdlcid typeid action 
        /// </summary>
        /// <param name="rdlcid"></param>
        /// <param name="typeid"></param>
        /// <param name="reportname"></param>
        /// <param name="printerNamer"></param>
        /// <param name="action"></param>
        /// <param name="filedata"></param>
        /// <returns></returns>
        public ResponsePacket PrintStyleOperation(string action, string typeid, string printerNamer, string rdlcid, string reportname, string rguid, byte[] filedata, int isdefault,string isview ="") {
            // Every request carries operation, rentid, chainid, userid and isview. The action
            // (trimmed, case-insensitive) decides which other parameters are added: add, delete,
            // edit, rename, setdefault or copyadd. An action that matches none of these is still
            // sent with only the common parameters.
            BelreMexERPServerCaller caller = new BelreMexERPServerCaller(AppUtil.RentId, AppUtil.PrintSoaUrl);
            RequestPacket request = new RequestPacket("");
            request.Action = DPCommands.PrintAction_PrintStyleOperation;
            request.Version = 3;
            request.SetParameter(DPKeys.operation, action);

            request.SetParameter(DPKeys.rentid, AppUtil.RentId);
            request.SetParameter(DPKeys.chainid, AppUtil.ChainId);
            request.SetParameter(DPKeys.userid, AppUtil.ErpUserId);
            request.SetParameter(DPKeys.isview, isview);

            // The add check is a separate if rather than part of the chain below. A single action
            // value can match only one name, though, so only one branch adds parameters.
            if ("add".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase)) {
                request.SetParameter(DPKeys.flagid, typeid);
                // Single quotes are removed from the report name before sending; for example, A'B
                // is sent as AB. reportname must not be null here or in edit, rename, setdefault
                // and copyadd, since it is trimmed.
                request.SetParameter(DPKeys.reportname, reportname.Trim().Replace("'", ""));
                // filedata is decoded as UTF-8 text for add and edit, so it must not be null for
                // those actions. rguid is sent only on add.
                request.SetParameter(DPKeys.filedata, System.Text.Encoding.UTF8.GetString(filedata));
                request.SetParameter(DPKeys.rguid, rguid.Trim());
            }

            if ("delete".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase)) {
                request.SetParameter(DPKeys.rdlcid, rdlcid);
            }
            else if ("edit".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase)) {

                request.SetParameter(DPKeys.rdlcid, rdlcid);
                request.SetParameter(DPKeys.flagid, typeid);
                request.SetParameter(DPKeys.filedata, System.Text.Encoding.UTF8.GetString(filedata));
                request.SetParameter(DPKeys.reportname, reportname.Trim().Replace("'", ""));
            }
            else if ("rename".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase) || "setdefault".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase) || "copyadd".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase)) {
                request.SetParameter(DPKeys.rdlcid, rdlcid);
                request.SetParameter(DPKeys.flagid, typeid);
                request.SetParameter(DPKeys.reportname, reportname.Trim().Replace("'", ""));
                request.SetParameter(DPKeys.printername, printerNamer);

                // setdefault always sends "1". Rename and copyadd send isdefault as text, so 0 is
                // sent as "0".
                if ("setdefault".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase)) {
                    request.SetParameter(DPKeys.setdefault, "1");
                }
                else {
                    request.SetParameter(DPKeys.setdefault, isdefault.ToString());
                }
            }

            ResponsePacket response = caller.Entrance(request);
            if (response.State < DPState.SUCCESS) {
                Loger.WriteServerLog("[保存样式失败]参数:" + request + ",返回结果:" + response, "BLLBarCode.PrintStyleOperation", null);
            }
            // The response is returned whether or not the operation succeeded.
            return response;
        }
    }
}
