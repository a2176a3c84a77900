/*
 * Wraps the remote calls of a barcode printing client. Each method builds a request packet naming
 * a server action, attaches parameters, sends it through a newly made service caller and unpacks
 * the response into a DataTable, DataSet, state code, list or the raw response. The ERP-side calls
 * all read the current rent id, chain id, user code and service URL from AppUtil. CheckUserByToken
 * fills those values in after a successful token check, so that login step has to come before the
 * other calls. checkUpdate compares a local XML version with the one the data center reports,
 * BindTextList turns product and suggestion searches into display items for text controls, and
 * DesEncrypt turns text into Base64 DES ciphertext.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BarCode.Util;
using System.Data;
using System.Security.Cryptography;
using XFrame.Util;

using Zenberex.BelreMex.Contract.Data;

namespace BarCode
{
    /// <summary>
    /// Declares no fields, so instances carry no state of their own. Every method depends only on
    /// its arguments and the shared AppUtil values, and one instance can be reused or a new one
    /// made per call.
    /// </summary>
    public class BLLBarCode
    {
        /// <summary>
        /// 根据传入ID获取要打印数据
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="StrWhere"></param>
        /// <returns></returns>
        public DataTable GetBarCodeMasterInFo(String TypeID, String StrWhere)
        {
            // A new caller is built on each call from the current AppUtil rent id and service URL,
            // so a change to those values after login takes effect on the next request. Every
            // ERP-side method below builds its caller the same way.
            BelreMexERPServerCaller BarCodeServer = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("GetBarCodeMaster");

            // typeid and strwhere are passed through unchanged; nothing here checks or escapes
            // them before they reach the server.
            reqPacket.SetParameter("typeid", TypeID);
            reqPacket.SetParameter("strwhere", StrWhere);

            Zenberex.BelreMex.Contract.Data.ResponsePacket resPacket = BarCodeServer.Entrance(reqPacket);

            // as yields null when the response has no "table" item or the item is not a DataTable,
            // so callers must handle a null result as well as an empty table.
            return resPacket.GetResultItemValue("table") as DataTable;

        }

        /// <summary>
        /// Mirrors GetBarCodeMasterInFo but calls the detail action, so the same TypeID and filter
        /// string can be passed to both methods.
        /// </summary>
        public DataTable GetBarCodeDetailInFo(String TypeID, String StrWhere)
        {
            BelreMexERPServerCaller BarCodeServer = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("GetBarCodeDetail");

            reqPacket.SetParameter("typeid", TypeID);
            reqPacket.SetParameter("strwhere", StrWhere);

            Zenberex.BelreMex.Contract.Data.ResponsePacket resPacket = BarCodeServer.Entrance(reqPacket);

            return resPacket.GetResultItemValue("table") as DataTable;
        }

        /// <summary>
        /// 绑定门店
        /// </summary>
        /// <returns></returns>
        public DataTable GetBindsChainInFo(String UserCode)
        {
            BelreMexERPServerCaller BarCodeServer = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            // Only the user code is sent as a parameter. Unlike most calls in this class, no
            // rentid or chainid parameter is added, and the rent id reaches the caller only
            // through its constructor.
            RequestPacket reqPacket = new RequestPacket("BindsChainInFo");
            reqPacket.SetParameter("usercode", UserCode);
            Zenberex.BelreMex.Contract.Data.ResponsePacket resPacket = BarCodeServer.Entrance(reqPacket);

            return resPacket.GetResultItemValue("table") as DataTable;
        }

        /// <summary>
        /// 根据明细Id更新打印次数和打印时间
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public int UpdatePrintNumByPP(String details, string jsonBatchCode)
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("PrintAction.UpdatePrintNumByPP");
            // Version 3 is set here and on the other PrintAction and ProductsAction requests. The
            // keys rentId and chainId use a capital I, unlike the lowercase rentid and chainid
            // that other actions receive.
            reqPacket.Version = 3;
            reqPacket.SetParameter("rentId", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainId", AppUtil.CurrentChainId);
            reqPacket.SetParameter("details", details);
            reqPacket.SetParameter("jsonBatchCode", jsonBatchCode);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            // Returns the raw State code without interpreting it; the read-style methods in this
            // class treat a value above zero as success.
            return result.State;
        }

        /// <summary>
        /// 根据明细Id更新打印次数和打印时间
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public int UpdatePrintNumByPPProduct(String details, string jsonBatchCode)
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            // Posts to the same action as UpdatePrintNumByPP. The only difference is that the
            // batch code JSON goes under the key jsonBatchCodeforProduct instead of jsonBatchCode.
            RequestPacket reqPacket = new RequestPacket("PrintAction.UpdatePrintNumByPP");
            reqPacket.Version = 3;
            reqPacket.SetParameter("rentId", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainId", AppUtil.CurrentChainId);
            reqPacket.SetParameter("details", details);
            reqPacket.SetParameter("jsonBatchCodeforProduct", jsonBatchCode);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            return result.State;
        }

        /// <summary>
        /// 检查用户密码
        /// </summary>
        /// <returns></returns>
        public DataTable CheckUser(String UserName, String UserPassWord)
        {
            BelreMexERPServerCaller BarCodeServer = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("GetLoginCheck");
            // Name and password are sent exactly as passed, under the keys username and
            // userpasscode; any transformation of the password has to happen before this call.
            reqPacket.SetParameter("username", UserName);
            reqPacket.SetParameter("userpasscode", UserPassWord);
            Zenberex.BelreMex.Contract.Data.ResponsePacket resPacket = BarCodeServer.Entrance(reqPacket);

            return resPacket.GetResultItemValue("table") as DataTable;

        }

        public DataTable GetReportStyle(String billType)
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("PrintAction.GetPrintStyle");
            // Besides the bill type, the current rent and chain ids are sent. The styles are read
            // from the report_style item rather than from table, and the result is null when that
            // item is absent.
            reqPacket.SetParameter("bill_type", billType);
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            return result.GetResultItemValue("report_style") as DataTable;
        }

        public DataSet GetPaymentAndRoute()
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("BarCodeAction.GetPaymentAndRoute");
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);
            // Returns null when State is zero or less. Otherwise it returns a DataSet holding up
            // to two tables, each added only when its item is present, so a successful call can
            // still yield an empty DataSet.
            if (result.State > 0)
            {
                DataSet rtnDs = new DataSet();
                if (result.GetResultItemValue("payment") != null)
                {
                    DataTable dt = result.GetResultItemValue("payment") as DataTable;
                    // The tables are renamed so callers can look them up as payment and route in
                    // the returned set, whatever names the server gave them.
                    dt.TableName = "payment";
                    rtnDs.Tables.Add(dt);
                }
                if (result.GetResultItemValue("route") != null)
                {
                    DataTable dt1 = result.GetResultItemValue("route") as DataTable;
                    dt1.TableName = "route";
                    rtnDs.Tables.Add(dt1);
                }
                return rtnDs;
            }
            return null;
        }

        public int CheckUserByToken(String token, String chainid)
        {

            // Token checks go to the data center caller with ShardId 1, not to the ERP service URL
            // that the other methods use.
            DataCenterServerCaller centerCaller = new DataCenterServerCaller();
            RequestPacket reqPacket = new RequestPacket("GetLoginedUserByTokenForPrint")
                                          {
                                              ShardId = 1
                                          };
            reqPacket.SetParameter("token", token);
            ResponsePacket result = centerCaller.Entrance(reqPacket);
            // A rejected token returns 0 before any AppUtil value is touched, so the previous
            // login context stays in place.
            if (result.State <= 0)
            {
                return 0;
            }
            // These assignments set the global context that every ERP-side method reads. The rent
            // id and user code come from the response, but the chain id comes from the chainid
            // argument.
            AppUtil.CurrentRentId = _c.ToInt(result.GetResultItemValue("rentid"));
            AppUtil.CurrentChainId = _c.ToInt(chainid);
            AppUtil.CurrentUserCode = _c.IfNull(result.GetResultItemValue("code"));
            String soa_url = _c.IfNull(result.GetResultItemValue("soa_url"));
            // The service URL and the token are written to configuration only when the soa_url
            // check passes; otherwise the stored values are left as they were.
            if (_v.IsNotEmpty(soa_url))
            {
                AppUtil.SaveConfig("BarCode.SOA.URL", soa_url);
                AppUtil.SaveConfig("LoginToken", token);
            }

            // 1 means the AppUtil context now reflects this token.
            return 1;
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        /// <param name="LoadFile"></param>
        /// <returns>
        /// 数组[N,Y]:N表示不用更新，Y表示要更新
        /// </returns>
        public String[] checkUpdate(String LoadFile)
        {
            // Returns three strings: the update flag, the server version and the download URL. Any
            // exception inside, from a missing file to a failed call, is replaced by one generic
            // exception carrying a fixed message, and the original exception object is not passed
            // on.
            try
            {
                //N表示不用更新，Y表示要更新
                // 获取存储的目录
                String[] tmpArr = new String[3];

                String ConfigFile = LoadFile.Trim() + "\\config\\update.xml";
                if (LoadFile.EndsWith("\\"))
                {
                    ConfigFile = LoadFile.Trim() + "config\\update.xml";
                }

                String sVerson = string.Empty;
                String sVerson1 = string.Empty;
                String sunit = string.Empty;

                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver keeps the loader from fetching external DTDs or entities that
                // update.xml might reference.
                xmlDoc.XmlResolver = null;
                // 获取本地xml版本
                xmlDoc.Load(ConfigFile);
                // Update must be the root element. If it is missing, SelectSingleNode returns
                // null, the foreach below throws, and the catch reports the generic update error.
                XmlNode xmlNode = xmlDoc.SelectSingleNode("Update");

                // Only the direct children of Update are scanned. If several Verson elements
                // exist, the last one wins; if there are none, the local version stays empty.
                foreach (XmlNode node in xmlNode)
                {
                    if (node.Name == "Verson")
                    {
                        sVerson = node.InnerText.Trim();
                    }
                }


                DataCenterServerCaller centerCaller = new DataCenterServerCaller();
                //得到最新的版本信息
                RequestPacket reqPacket = new RequestPacket("BelreMexAdminAction.GetPrintVersion") { ShardId = 1 };
                ResponsePacket resPacket = centerCaller.Entrance(reqPacket);
                // Only a State of exactly 1 counts here. Any other state leaves the server version
                // and URL empty, so the comparison then yields Y unless the local version is empty
                // too.
                if (resPacket.State == 1)
                {
                    sVerson1 = _c.IfNull(resPacket.GetResultItemValue("version"));
                    sunit = _c.IfNull(resPacket.GetResultItemValue("url"));
                }

                // Both sides are trimmed and compared ignoring case. A local 2.1.0 against a
                // server 2.1.0 gives N, and against 2.2.0 gives Y; any difference at all counts as
                // an update, with no ordering check.
                if (sVerson1.Trim().Equals(sVerson.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    tmpArr[0] = "N";
                }
                else
                {
                    tmpArr[0] = "Y";
                }
                // The server version and URL are returned even when no update is needed, so
                // callers can display them.
                tmpArr[1] = sVerson1;
                tmpArr[2] = sunit;
                return tmpArr;
            }
            catch (Exception)
            {
                // The message asks the user to check the network and retry; callers see this text
                // instead of the underlying error.
                throw new Exception("更新出现错误，请确认网络连接无误后重试！");
            }
        }

        /// <summary>
        /// 绑定文本控件
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="keyword"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public static ArrayList BindTextList(string tag, string keyword, int pageIndex = 1)
        {
            // Static search helper. It picks the server action and the searched field from tag,
            // sends one request, and turns each row whose display column is non-empty into a
            // ValueItem. An unrecognised tag sends nothing and returns the empty list, and a
            // response with State zero or less also gives an empty list.
            ArrayList dataList = new ArrayList();
            BelreMexERPServerCaller BarCodeServer = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("");
            // Every branch starts from page 1 with 20 rows. The suggestion branches also send
            // pageIndex as a separate parameter, and the brand branch replaces this pager with a
            // 10-row one.
            reqPacket.Pager = new Zenberex.BelreMex.Contract.Data.Pager() { PageIndex = 1, PageSize = 20 };
            reqPacket.Version = 3;
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            ResponsePacket response;
            DataTable products;

            #region 匹配 品名
            // Tags are compared ignoring case, so prodname selects the same branch as PRODNAME.
            // tag must not be null, and keyword must not be null once a branch matches, because it
            // is trimmed there.
            if (tag.Equals("PRODNAME", StringComparison.CurrentCultureIgnoreCase)) //品名
            {
                reqPacket.Action = "ProductsAction.SearchProductsForPrint";
                // filed names the column to search, and sortProp passes a sort expression built
                // from the same column. The five product branches differ only in that column name.
                reqPacket.SetParameter("filed", "name");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("sortProp", "length(name)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        // Rows whose display column is empty are skipped, so the list never offers
                        // a blank entry.
                        if (!string.IsNullOrEmpty(_c.IfNull(row["name"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["name"]).Trim();
                            // The whole DataRow is kept in ObjValue, so a selected item still
                            // gives access to every other column of that product.
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }

            }
            #endregion
            #region 匹配 编码
            else if (tag.Equals("CODE", StringComparison.CurrentCultureIgnoreCase))// 编码
            {
                reqPacket.Action = "ProductsAction.SearchProductsForPrint";
                // Searches by product code, with the same request shape and row filtering as the
                // name branch.
                reqPacket.SetParameter("filed", "code");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("sortProp", "length(code)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["code"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["code"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 供应商
            else if (tag.Equals("SUPPLYNAME", StringComparison.CurrentCultureIgnoreCase)) //供应商
            {
                reqPacket.Action = "ProductsAction.SearchProductsForPrint";
                // Searches the supplier name column of the product search.
                reqPacket.SetParameter("filed", "supplyname");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("sortProp", "length(supplyname)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        // DataRow lookup by name falls back to a case-insensitive match, so
                        // SUPPLYNAME still finds a column that the server returns as supplyname.
                        if (!string.IsNullOrEmpty(_c.IfNull(row["SUPPLYNAME"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["SUPPLYNAME"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 产地
            else if (tag.Equals("ADRESS", StringComparison.CurrentCultureIgnoreCase))// 产地
            {
                reqPacket.Action = "ProductsAction.SearchProductsForPrint";
                // Searches the addressname column, and the items show that column.
                reqPacket.SetParameter("filed", "addressname");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("sortProp", "length(addressname)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["addressname"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["addressname"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 图号、油封号
            else if (tag.Equals("DRAWINGNO", StringComparison.CurrentCultureIgnoreCase))//（图号、油封号）
            {
                reqPacket.Action = "ProductsAction.SearchProductsForPrint";
                // Searches the drawingno column, and the items show that column.
                reqPacket.SetParameter("filed", "drawingno");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("sortProp", "length(drawingno)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["drawingno"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["drawingno"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 车型
            else if (tag.Equals("FITCARNAME", StringComparison.CurrentCultureIgnoreCase))
            {
                reqPacket.Action = "ProductsAction.SearchProductsForPrint";
                // Searches the fitcarname column, and the items show that column.
                reqPacket.SetParameter("filed", "fitcarname");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("sortProp", "length(fitcarname)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["fitcarname"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["fitcarname"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 建议供应商
            else if (tag.Equals("SUGGESTSUPPLYNAME", StringComparison.CurrentCultureIgnoreCase))
            {
                // The suggestion branches switch to GetSuggestData. Each one sends its own field
                // key and pageIndex, but all of them sort by length(name) and read the name column
                // for display.
                reqPacket.Action = "ProductsAction.GetSuggestData";
                reqPacket.SetParameter("filed", "suggestsupplyname");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("pageIndex", pageIndex);
                reqPacket.SetParameter("sortProp", "length(name)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["name"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["name"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 建议客户
            else if (tag.Equals("SUGGESTCUSTOMERNAME", StringComparison.CurrentCultureIgnoreCase))
            {
                reqPacket.Action = "ProductsAction.GetSuggestData";
                // Same as the supplier suggestion branch, but with the customer suggestion field.
                reqPacket.SetParameter("filed", "suggestcustomername");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("pageIndex", pageIndex);
                reqPacket.SetParameter("sortProp", "length(name)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["name"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["name"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 建议产地
            else if (tag.Equals("SUGGESTADDRESSNAME", StringComparison.CurrentCultureIgnoreCase))
            {
                reqPacket.Action = "ProductsAction.GetSuggestData";
                // Same suggestion pattern, but with the address suggestion field.
                reqPacket.SetParameter("filed", "suggestaddressname");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("pageIndex", pageIndex);
                reqPacket.SetParameter("sortProp", "length(name)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["name"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["name"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 建议品名
            else if (tag.Equals("SUGGESTPRODUCTNAME", StringComparison.CurrentCultureIgnoreCase))
            {
                reqPacket.Action = "ProductsAction.GetSuggestData";
                // Same suggestion pattern, but with the product-name suggestion field.
                reqPacket.SetParameter("filed", "suggestproductname");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("pageIndex", pageIndex);
                reqPacket.SetParameter("sortProp", "length(name)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["name"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["name"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 建议车型
            else if (tag.Equals("SUGGESTFITCARNAME", StringComparison.CurrentCultureIgnoreCase))
            {
                reqPacket.Action = "ProductsAction.GetSuggestData";
                // Same suggestion pattern, but with the car-model suggestion field.
                reqPacket.SetParameter("filed", "suggestfitcarname");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("pageIndex", pageIndex);
                reqPacket.SetParameter("sortProp", "length(name)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["name"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["name"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 建议制单人
            else if (tag.Equals("SUGGESTUSERSNAME", StringComparison.CurrentCultureIgnoreCase))
            {
                reqPacket.Action = "ProductsAction.GetSuggestData";
                // Same suggestion pattern, but with the user-name suggestion field.
                reqPacket.SetParameter("filed", "suggestusersname");
                reqPacket.SetParameter("keyword", keyword.Trim());
                reqPacket.SetParameter("pageIndex", pageIndex);
                reqPacket.SetParameter("sortProp", "length(name)");
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    products = response.GetResultItemValue("table") as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["name"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["name"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion
            #region 匹配 品牌
            else if (tag.Equals("MYBRANDS", StringComparison.CurrentCultureIgnoreCase))
            {
                reqPacket.Action = "ProductsAction.GetProductMyBrands";
                // Brands are searched through a name parameter instead of the filed and keyword
                // pair, and at most 10 rows are requested on page 1.
                reqPacket.SetParameter("name", keyword.Trim());
                reqPacket.SetParameter("sortProp", "length(name)");
                reqPacket.Pager = new Zenberex.BelreMex.Contract.Data.Pager() { PageIndex = 1, PageSize = 10 };
                response = BarCodeServer.Entrance(reqPacket);
                if (response.State > 0)
                {
                    // The table is taken from the first response item by position rather than by
                    // the table key, so this branch relies on the order of the response items.
                    products = response.Items[0].Value as DataTable;
                    foreach (DataRow row in products.Rows)
                    {
                        if (!string.IsNullOrEmpty(_c.IfNull(row["name"])))
                        {
                            ValueItem valueItem = new ValueItem();
                            valueItem.DisplayText = _c.IfNull(row["name"]).Trim();
                            valueItem.ObjValue = row;
                            dataList.Add(valueItem);
                        }
                    }
                }
            }
            #endregion 
            // The list may be empty but is never null; every entry holds a trimmed, non-empty
            // display text.
            return dataList;
        }

        /// <summary>
        /// 对qpgj的DesEncrypt，需要保持同步
        /// </summary>
        /// <param name="srcText"></param>
        /// <returns></returns>
        public static string DesEncrypt(string srcText)
        {
            // The one-argument overload encrypts with the built-in key string. Both overloads
            // return Base64 text, or an empty string when encryption cannot be done.
            return BLLBarCode.DesEncrypt(srcText, "DES_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// 对qpgj的DesEncrypt，需要保持同步
        /// </summary>
        /// <param name="srcText"></param>
        /// <param name="encryptKey"></param>
        /// <returns></returns>
        public static string DesEncrypt(string srcText, string encryptKey)
        {
            // encryptKey must not be null, since its length is read before the try block. A key
            // shorter than eight characters returns an empty string without encrypting. Longer
            // keys are cut to their first eight characters, so keys that share those eight
            // characters give the same output.
            if (encryptKey.Length < 8)
            {
                return "";
            }

            byte[] key = null;
            string resText;

            // The IV is fixed, so the same text and key always produce the same output string.
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

            try
            {
                // DES needs exactly 8 key bytes. If those eight characters encode to more UTF-8
                // bytes, creating the encryptor throws, and the catch returns an empty string.
                key = System.Text.Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
                // Default DES settings apply: CBC mode with PKCS7 padding. The ciphertext length
                // is the input byte count rounded up to the next multiple of 8, with a whole extra
                // block added when the count is already a multiple of 8.
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(srcText);

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);

                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block; without it the memory stream would
                // be missing the final block of ciphertext.
                cs.FlushFinalBlock();

                // Example: "abc" is 3 bytes and is padded to one 8-byte block, and Base64 of 8
                // bytes is 12 characters. An 8-byte input becomes 16 bytes of ciphertext and 24
                // characters.
                resText = Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                // Any failure inside the try block, including a null srcText, yields an empty
                // string instead of an exception.
                resText = "";
            }

            return resText;
        }

        public DataTable GetRoute()
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            // Routes come back under RouteTable through their own action. GetPaymentAndRoute also
            // returns routes, but through a different action and item name.
            RequestPacket reqPacket = new RequestPacket("GetRoute");
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            return result.GetResultItemValue("RouteTable") as DataTable;
        }

        public DataTable GetStore()
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            // Reads StoreTable for the current chain and rent ids, so the store list follows the
            // logged-in context.
            RequestPacket reqPacket = new RequestPacket("GetAllStore");
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            return result.GetResultItemValue("StoreTable") as DataTable;
        }

        public DataTable GetReturnInfo(String begin, String end, String customer, String docno, String routeid, String store)
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            // All filters are passed as strings without checks, and dates are not parsed here. The
            // current user code is added to every request, and the rows are read from the
            // ReturnInfo item.
            RequestPacket reqPacket = new RequestPacket("GetReturnInfo");
            reqPacket.SetParameter("customerid", customer);
            reqPacket.SetParameter("begindate", begin);
            reqPacket.SetParameter("enddate", end);
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            reqPacket.SetParameter("routeid", routeid);
            reqPacket.SetParameter("docno", docno);
            reqPacket.SetParameter("store", store);
            reqPacket.SetParameter("userCode", AppUtil.CurrentUserCode);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            return result.GetResultItemValue("ReturnInfo") as DataTable;
        }

        /// <summary>
        /// 获取配送方式
        /// </summary>
        /// <returns></returns>
        public DataTable GetDiliverType()
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            // The delivery types are read from the DiliverType item, and the result is null when
            // that item is absent.
            RequestPacket reqPacket = new RequestPacket("BarCodeAction.GetDiliverType");
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            return result.GetResultItemValue("DiliverType") as DataTable;
        }

        /// <summary>
        /// 获取企配条码对接商品
        /// </summary>
        /// <returns></returns>
        public DataTable GetEnsureTheDockingDnocno(String StrWhere)
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("BarCodeAction.GetEnsureTheDockingDnocno");
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            // strwhere is passed through as given, and the docking rows are read from the
            // EnsureTheDocking item.
            reqPacket.SetParameter("strwhere", StrWhere);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            return result.GetResultItemValue("EnsureTheDocking") as DataTable;
        }

        /// <summary>
        /// 企配条码仓库核对明细
        /// </summary>
        /// <returns></returns>
        public DataTable GetEnsureTheDetail(int ID, string bt)
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("BarCodeAction.GetEnsureTheDetail");
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            // The ID goes to the server under the key mid, and bt is passed unchanged. The result
            // item has the same name as the action.
            reqPacket.SetParameter("mid", ID);
            reqPacket.SetParameter("bt", bt);
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            return result.GetResultItemValue("GetEnsureTheDetail") as DataTable;
        }

        /// <summary>
        /// 远程调用更改核对相关信息
        /// </summary>
        /// <returns></returns>
        public void UpdateEnsureThe()
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("BarCodeAction.UpdateEnsureThe");
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            // Only the rent and chain ids are sent, and nothing is returned to the caller.
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);

            // A State of zero or more counts as success here, unlike the State above zero that the
            // other methods require. The outcome is reported only through a message box.
            if (result.State >= 0)
            { MessageBox.Show(""); }
            else {MessageBox.Show(""); };
        }

        /// <summary>
        /// 根据明细Id更新重打标记
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        public int UpdateIsReplay(String details)
        {
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            RequestPacket reqPacket = new RequestPacket("PrintAction.UpdateIsReplay");
            reqPacket.Version = 3;
            reqPacket.SetParameter("rentId", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainId", AppUtil.CurrentChainId);
            reqPacket.SetParameter("details", details);
            // Returns State as-is. The rentId and chainId keys have the same spelling as in the
            // print-count updates.
            ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket); return result.State;
        }

        /// <summary>
        /// 获取打印格式列表
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public Zenberex.BelreMex.Contract.Data.ResponsePacket GetPrintStyles(String TypeID, string flag = "3")
        {
            // Returns the whole response, so callers read State, Message and the style items
            // themselves. flag defaults to the string 3 when omitted.
            BelreMexERPServerCaller BarCodeServerCaller = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            Zenberex.BelreMex.Contract.Data.RequestPacket reqPacket = new Zenberex.BelreMex.Contract.Data.RequestPacket("");
            reqPacket.Action = "PrintAction.GetPrintStyleList";
            reqPacket.Version = 3;
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            reqPacket.SetParameter("TypeID", TypeID);
            reqPacket.SetParameter("flag", flag);
            Zenberex.BelreMex.Contract.Data.ResponsePacket result = BarCodeServerCaller.Entrance(reqPacket);
            String sRes = result.State > 0 ? "" : result.Message;
            return result;
        }

        /// <summary>
        /// 打印格式相关操作
        /// </summary>
        public Zenberex.BelreMex.Contract.Data.ResponsePacket PrintStyleOperation(String action, string typeid, string printerNamer
            , string rdlcid, String reportname, string rguid, byte[] filedata, int isdefault, string isview = "")
        {
            
            // Builds one PrintStyleOperation request whose extra parameters depend on action,
            // compared after trimming and ignoring case. An unrecognised action sends only
            // operation, rent, chain, user and isview.
            BelreMexERPServerCaller BaseServer = new BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);

            Zenberex.BelreMex.Contract.Data.RequestPacket reqPacket = new Zenberex.BelreMex.Contract.Data.RequestPacket("");

            reqPacket.Action = "PrintAction.PrintStyleOperation";
            reqPacket.Version = 3;
            reqPacket.SetParameter("operation", action);
            reqPacket.SetParameter("rentid", AppUtil.CurrentRentId);
            reqPacket.SetParameter("chainid", AppUtil.CurrentChainId);
            reqPacket.SetParameter("userid", AppUtil.CurrentUserCode);

            reqPacket.SetParameter("isview", isview);
            //如果是新增，则需要传模版文件
            if ("add".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase))
            {
                // For add, filedata must not be null because it is decoded as UTF-8 text before
                // sending. reportname is trimmed and then loses its single quotes, so " Tag 'A' "
                // is sent as "Tag A".
                reqPacket.SetParameter("flagid", typeid);
                reqPacket.SetParameter("reportname", reportname.Trim().Replace("'", ""));
                reqPacket.SetParameter("filedata", System.Text.Encoding.UTF8.GetString(filedata));
                reqPacket.SetParameter("rguid", rguid.Trim());
            }
            
            // add matches none of the branches below, so an add request carries only the common
            // parameters and those set above.
            if ("delete".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase))
            {
                reqPacket.SetParameter("rdlcid", rdlcid);
            }
            else if ("edit".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase))
            {
                // edit sends the same template fields as add, plus rdlcid, but does not send
                // rguid.
                reqPacket.SetParameter("rdlcid", rdlcid);
                reqPacket.SetParameter("flagid", typeid);
                reqPacket.SetParameter("filedata", System.Text.Encoding.UTF8.GetString(filedata));
                reqPacket.SetParameter("reportname", reportname.Trim().Replace("'", ""));
            }
            else if ("rename".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase)
                || "setdefault".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase)
                || "copyadd".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase))
            {
                // rename, setdefault and copyadd share these parameters, including the printer
                // name, which the other actions do not send.
                reqPacket.SetParameter("rdlcid", rdlcid);
                reqPacket.SetParameter("flagid", typeid);
                reqPacket.SetParameter("reportname", reportname.Trim().Replace("'", ""));
                reqPacket.SetParameter("printername", printerNamer);
                if ("setdefault".Equals(action.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    // setdefault always sends 1 whatever isdefault holds, while rename and copyadd
                    // send isdefault as its decimal string, so 0 becomes "0".
                    reqPacket.SetParameter("setdefault", "1");
                }
                else
                {
                    reqPacket.SetParameter("setdefault", isdefault.ToString());
                }
            }

            Zenberex.BelreMex.Contract.Data.ResponsePacket result = BaseServer.Entrance(reqPacket);

            String sRes = result.State > 0 ? "" : result.Message;

            // The response is returned unchanged, so callers check State and Message to find out
            // whether the operation succeeded.
            return result;//返回结果
        }
    }
}
