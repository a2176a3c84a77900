/*
 * Imports spreadsheet rows into sales or purchase history through Oracle stored procedures, and
 * also deletes history, refreshes last sale prices and reads history a page at a time. ImportHis
 * walks the rows of a DataTable, checks the required cells, fills a 21-slot parameter array for
 * each row, and calls the sales procedure when flag is 1 or the purchase procedure otherwise. A
 * row that fails a check or throws is not inserted; its problem becomes a text row in DataError
 * through AddRemarks. A non-empty DataError is cached per chain and reported by returning "0". The
 * ids passed to the procedures and written into log texts come from LoginHelper.
 */
using System;
using System.Data;
using System.Linq;
using Zenberex.VCS_SAAS.BLL.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Sale
{
    public class BLLHisImport
    {
        /// <summary>
        /// One data-access instance per object, used by every procedure call below.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// Holds one Remarks row per rejected or failed spreadsheet row. It lives as long as the
        /// object, so callers can read it after ImportHis returns. It has no columns until
        /// ImportHis adds Remarks.
        /// </summary>
        public DataTable DataError = new DataTable();
        #region Excel导入

        /// <summary>
        /// Forwards to ImportHis and returns its result: "1" when no remark was recorded, "0"
        /// otherwise.
        /// </summary>
        public string ImportExcelToDataBase(DataTable dtExeclInFo, ref DataTable dtErrorsCustomerInFo, int flag,
            int inOutFlagId)
        {
            var returnMes = ImportHis(dtExeclInFo, flag, inOutFlagId);
            return returnMes;
        }

        /// <summary>
        /// Keeps the latest text returned by ExcelImportMessageEdit; it is overwritten on every row
        /// and once more after the loop.
        /// </summary>
        private string ImpRowNummsg = "";

        public string ImportHis(DataTable dtExeclInFo, int flag, int inOutFlagId)
        {
            int allRow = 0;
            // Adds the column that AddRemarks writes to. A second ImportHis call on the same
            // instance throws DuplicateNameException here, so each object supports one import.
            DataError.Columns.Add("Remarks");
            int rowCount = dtExeclInFo.Rows.Count;
            for (int i = 0; i < dtExeclInFo.Rows.Count; i++)
            {
                // Counts every row before any check, so skipped rows still advance the progress
                // figures; the third row of a 10-row sheet passes "10" and "3".
                allRow += 1;
                var mes = new BLLCustomer();
                ImpRowNummsg = mes.ExcelImportMessageEdit("1", LoginHelper.ChainId + "_ImportCrmHisData_AllRowNowNum", rowCount.ToString(), allRow.ToString());

                try
                {
                    // Only slots 1 to 20 are filled; slot 0 is never set here. Slots for optional
                    // columns missing from the sheet stay null.
                    object[] info = new object[21];
                    info[1] = _c.ToInt(LoginHelper.RentID);
                    info[2] = _c.ToInt(LoginHelper.ChainId);
                    if (dtExeclInFo.Columns.Contains("单号"))
                    {

                        info[3] = dtExeclInFo.Rows[i]["单号"].ToString().Trim();
                    }
                    // Flag 1 reads customer columns and calls the sales procedure; any other value
                    // reads supplier columns and calls the purchase procedure. The columns are
                    // indexed directly, so the sheet must contain them.
                    if (flag == 1)
                    {


                        //客户名称与客户编号为空的 单号 零件编码不能为空
                        if (dtExeclInFo.Rows[i]["客户名称"].ToString() == "" || dtExeclInFo.Rows[i]["客户编码"].ToString() == "" || dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() == "" || dtExeclInFo.Rows[i]["零件名称"].ToString().Trim() == "")
                        {
                            // A row whose customer code, order number, part code and part name are
                            // all blank is skipped silently, with no remark. The customer name is
                            // not part of this test.
                            if (dtExeclInFo.Rows[i]["客户编码"].ToString().Trim() == "" && dtExeclInFo.Rows[i]["单号"].ToString().Trim() == "" && dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() == "" && dtExeclInFo.Rows[i]["零件名称"].ToString().Trim() == "")
                            {
                                continue;
                            }

                            //客户名称或客户代码不能为空
                            if (dtExeclInFo.Rows[i]["客户名称"].ToString() == "")
                            {
                                // Only the first failing check records a remark and ends the row,
                                // so a row missing both customer name and part code gets one
                                // remark.
                                AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "客户名称为空无法导入。");
                                continue;
                            }
                            //客户名称或客户代码不能为空
                            if (dtExeclInFo.Rows[i]["客户编码"].ToString() == "")
                            {
                                AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于客户编码为空无法导入。");
                                continue;
                            }

                            //零件编码不能为空
                            if (dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() == "")
                            {
                                AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于零件编码为空无法导入。");
                                continue;
                            }

                            //零件名称不能为空
                            if (dtExeclInFo.Rows[i]["零件名称"].ToString().Trim() == "")
                            {
                                AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于零件名称为空无法导入。");
                                continue;
                            }
                        }
                        // The name and code checks above compare untrimmed text, so a cell of
                        // spaces passes them and is stored here trimmed, as an empty string.
                        if (dtExeclInFo.Columns.Contains("客户名称"))
                        {
                            if (dtExeclInFo.Rows[i]["客户名称"].ToString() != "")
                            {
                                info[4] = dtExeclInFo.Rows[i]["客户名称"].ToString().Trim();

                            }

                        }
                        if (dtExeclInFo.Columns.Contains("客户编码"))
                        {
                            if (dtExeclInFo.Rows[i]["客户编码"].ToString() != "")
                            {
                                info[5] = dtExeclInFo.Rows[i]["客户编码"].ToString().Trim();

                            }

                        }


                    }
                    else
                    {

                        // Unlike the sales path, there is no silent skip for blank rows, and each
                        // missing field adds its own remark before the single continue. A wholly
                        // blank row therefore yields four remarks.
                        if (dtExeclInFo.Rows[i]["供应商名称"].ToString() == "" || dtExeclInFo.Rows[i]["供应商编码"].ToString() == "" || dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() == "" || dtExeclInFo.Rows[i]["零件名称"].ToString().Trim() == "")
                        {
                            if (dtExeclInFo.Rows[i]["供应商名称"].ToString() == "")
                            {
                                AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "供应商名称为空无法导入。");

                            }
                            if (dtExeclInFo.Rows[i]["供应商编码"].ToString() == "")
                            {
                                AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于供应商编码为空无法导入。");

                            }

                            //零件编码不能为空
                            if (dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() == "")
                            {
                                AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于零件编码为空无法导入。");

                            }

                            //零件名称不能为空
                            if (dtExeclInFo.Rows[i]["零件名称"].ToString().Trim() == "")
                            {

                                AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于零件名称为空无法导入。");

                            }
                            continue;
                        }

                        if (dtExeclInFo.Columns.Contains("供应商名称"))
                        {
                            info[4] = dtExeclInFo.Rows[i]["供应商名称"].ToString().Trim();


                        }
                        if (dtExeclInFo.Columns.Contains("供应商编码"))
                        {
                            info[5] = dtExeclInFo.Rows[i]["供应商编码"].ToString().Trim();


                        }


                    }

                    // A blank date or one that cannot be parsed rejects the row. Without a date
                    // column, slot 6 stays null.
                    if (dtExeclInFo.Columns.Contains("单据日期"))
                    {
                        if (dtExeclInFo.Rows[i]["单据日期"].ToString().Trim() == "")
                        {
                            AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于单据日期为空无法导入。");
                            continue;
                        }
                        string strStartSendTime;
                        try
                        {
                            // Convert.ToDateTime parses with the current culture. The result is
                            // stored as a yyyy-MM-dd string, not as a DateTime.
                            strStartSendTime = Convert.ToDateTime(dtExeclInFo.Rows[i]["单据日期"].ToString().Trim()).ToString("yyyy-MM-dd");
                        }
                        catch
                        {
                            AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于单据日期格式不正确无法导入。");
                            continue;
                        }

                        info[6] = strStartSendTime;
                    }
                    //零件编码必须
                    if (dtExeclInFo.Columns.Contains("零件编码"))
                    {

                        info[7] = dtExeclInFo.Rows[i]["零件编码"].ToString().Trim();
                    }


                    //零件名称必须
                    if (dtExeclInFo.Columns.Contains("零件名称"))
                    {

                        info[8] = dtExeclInFo.Rows[i]["零件名称"].ToString().Trim();
                    }

                    if (dtExeclInFo.Columns.Contains("车型"))
                    {
                        info[9] = dtExeclInFo.Rows[i]["车型"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("产地"))
                    {
                        info[10] = dtExeclInFo.Rows[i]["产地"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("规格"))
                    {
                        info[11] = dtExeclInFo.Rows[i]["规格"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("图号"))
                    {
                        info[12] = dtExeclInFo.Rows[i]["图号"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("单位"))
                    {
                        info[13] = dtExeclInFo.Rows[i]["单位"].ToString().Trim();
                    }
                    if (dtExeclInFo.Columns.Contains("厂牌"))
                    {
                        info[14] = dtExeclInFo.Rows[i]["厂牌"].ToString().Trim();
                    }
                    // On the purchase path slot 15 is always an empty string; on the sales path it
                    // stays null unless a 名称 column exists.
                    if (flag == 1)
                    {
                        if (dtExeclInFo.Columns.Contains("名称"))
                        {
                            info[15] = dtExeclInFo.Rows[i]["名称"].ToString().Trim();
                        }
                    }
                    else
                    {
                        info[15] = "";
                    }
                    if (dtExeclInFo.Columns.Contains("仓库"))
                    {
                        info[16] = dtExeclInFo.Rows[i]["仓库"].ToString().Trim();
                    }
                    //数量必须
                    if (dtExeclInFo.Columns.Contains("数量"))
                    {
                        // Only the literal texts "", "0" and "NULL" are rejected, so "0.00" passes
                        // this check and goes on to conversion.
                        if (dtExeclInFo.Rows[i]["数量"].ToString().Trim() == "" || dtExeclInFo.Rows[i]["数量"].ToString().Trim() == "0" || dtExeclInFo.Rows[i]["数量"].ToString().Trim() == "NULL")
                        {
                            AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于数量为空无法导入。");
                            continue;
                        }
                        
                        info[17] = _c.ToDecimal(dtExeclInFo.Rows[i]["数量"].ToString().Trim());
                    }
                    if (dtExeclInFo.Columns.Contains("单价"))
                    {
                        info[18] = _c.ToDecimal(dtExeclInFo.Rows[i]["单价"].ToString().Trim());
                    }
                    if (dtExeclInFo.Columns.Contains("金额"))
                    {
                        info[19] = _c.ToDecimal(dtExeclInFo.Rows[i]["金额"].ToString().Trim());
                    }

                    // The caller's inOutFlagId always fills the last slot, for sales and purchases
                    // alike.
                    info[20] = inOutFlagId;
                    // Builds the text passed with the call: the current time and the user id.
                    string logTimeStr = "   操作时间：";
                    logTimeStr += DateTime.Now;
                    logTimeStr += "操作者ID：" + LoginHelper.UserId;
                    if (flag == 1)
                    {

                        // Sales rows go to up_hissellhis_Insert and purchase rows to
                        // up_hispurhis_insert, with the same slot layout.
                        _oracleDataAccess.ExecuteNonQuery("up_hissellhis_Insert", "添加销售历史" + logTimeStr, info);
                    }
                    else
                    {
                        _oracleDataAccess.ExecuteNonQuery("up_hispurhis_insert", "添加采购历史" + logTimeStr, info);
                    }

                }
                catch (Exception ex)
                {
                    // Any exception from conversion or the insert is recorded and the loop moves
                    // on to the next row. Concatenating ex puts its full ToString text, stack
                    // trace included, into the remark. This line reads the 单号 and 零件编码 columns
                    // itself, so the sheet must have them.
                    AddRemarks("单号：" + dtExeclInFo.Rows[i]["单号"].ToString().Trim() + "零件编码：" + dtExeclInFo.Rows[i]["零件编码"].ToString().Trim() + "由于：" + ex + "导入不成功！");
                }
            }
            // Called with "2" and zero counts once the loop ends, after each row was reported with
            // "1".
            ImpRowNummsg = new BLLCustomer().ExcelImportMessageEdit("2", LoginHelper.ChainId + "_ImportCrmHisData_AllRowNowNum", "0", "0");
            //判断是否有异常
            if (DataError.Rows.Count > 0)
            {
                // The cache key depends only on the chain, so sales and purchase imports of one
                // chain write to the same entry.
                CacheHelper.AddCache(LoginHelper.ChainId + "_ImportHisSellInfo", DataError);
                return "0";
            }
            return "1";
        }

        #endregion
        #region 删除历史数据

        public string DeleteHis(string strWhere)
        {
            // Slot 0 is left unset, and the caller's text goes into slot 1 as given.
            object[] info = new object[2];

            info[1] = strWhere;
            string logTimeStr = "   操作时间：" + DateTime.Now + "。";
            logTimeStr += "操作者ID：" + LoginHelper.UserId + "。";
            // Unlike the import calls, this overload also receives "rMessage"; whatever it returns
            // is converted to a string and passed back to the caller.
            string iReturn = _oracleDataAccess.ExecuteNonQuery("up_HisSalPur_Delete", "删除历史数据。" + logTimeStr, "rMessage", info).ToString();
            return (iReturn);
        }

        #endregion
        #region 更新销售历史最近价

        public string HisSellLastPrice()
        {
            // Slot 1 holds the tenant id and slot 2 the chain id; slot 0 is left unset.
            object[] info = new object[3];
            info[1] = LoginHelper.RentID;
            info[2] = LoginHelper.ChainId;
            string logTimeStr = "   操作时间：" + DateTime.Now + "。";
            logTimeStr += "操作者ID：" + LoginHelper.UserId + "。";
            string iReturn = _oracleDataAccess.ExecuteNonQuery("up_hissellLastPrice_Insert", "更新销售历史表" + logTimeStr, "rMessage", info).ToString();
            return (iReturn);
        }

        #endregion
        #region 取得历史销售分页查询

        /// <summary>
        /// Delegates to DataHandleHelper through IPageDataHandle, reading strViewName filtered by
        /// strWhereCondition and sorted by sortField and sortDirectory.
        /// </summary>
        public DataTable getHisData(ref int pageCount, int pageIndex, string strWhereCondition, string sortField, string sortDirectory, int pageSize, string strViewName)
        {
            int pageCount1 = 0;
            IPageDataHandle page = new DataHandleHelper();
            DataTable tbData = page.GetDataObject(strViewName, ref pageCount1, pageIndex, strWhereCondition, sortField, sortDirectory, "获取历史记录", pageSize);
            // The page count is filled through a local and then copied to the caller's ref
            // argument.
            pageCount = pageCount1;
            return tbData;
        }

        #endregion

        #region 增加备注信息
        /// <summary>
        /// 增加备注信息
        /// </summary>
        /// <param name="strMessage">备注信息</param>
        public void AddRemarks(string strMessage)
        {
            // Needs the Remarks column that ImportHis adds. Called on a fresh object before any
            // import, this line throws because the column does not exist.
            var row = DataError.NewRow();
            row["Remarks"] = strMessage;
            // Adds a new row built from the values in the array rather than the detached row
            // object itself; the result is one row holding strMessage.
            DataError.Rows.Add(row.ItemArray);
        }
        #endregion
    }
}
