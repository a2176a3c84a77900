/*
 * Manages print style templates (单据模式) in Oracle through stored procedures, and adds a static
 * converter that writes money amounts as Chinese capital numerals. The constructors choose either
 * the default data access or one bound to a given RentId, and every other instance method uses
 * that object. Adding a style takes two steps: AddReportStyleStirInfo inserts the descriptive row
 * and parses the new ID from the procedure's reply, then calls EditReportStyleStirInfo with flag
 * 1, which writes the REPORTS bytes as a BLOB inside its own transaction. Deleting, looking up,
 * checking for duplicates and copying are each one procedure call whose rMessage reply is returned
 * as text.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity.STIR;
using Zenberex.VCS_SAAS.BLL;
using Zenberex.VCS_SAAS.BLL.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.STIR
{
    /// <summary>
    /// 描述：单据模式的业务逻辑
    /// 函数：添加，修改，删除，根据单据，客户，返回单据模式信息列表
    /// </summary>
    public class ReportStyleStir
    {
        //调用DAL
        private OracleDataAccess oracleDataAccess = null;

        /// <summary>
        /// 初使化数据库访问,没有帐套默认为零
        /// </summary>
        public ReportStyleStir()
        {
            // Default data access, used when no tenant is given.
            oracleDataAccess = OracleDataAccess.CreateDataAccess();
        }
        /// <summary>
        /// 初使化数据库访问
        /// </summary>
        /// <param name="RentId"></param>
        public ReportStyleStir(string RentId)
        {
            // An empty string or "0" falls back to the default data access. Any other value is
            // converted with _c.ToInt and passed, together with 1, to the tenant-specific
            // overload.
            if (RentId == "" || RentId == "0")
            {
                oracleDataAccess = OracleDataAccess.CreateDataAccess();
            }
            else
            {
                oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(RentId), 1);
            }
        }

        //测试blob字段
        public string testBlob(ReportStyleStirEntity objOther)
        {
            // Builds an output text parameter of up to 4000 characters and a Blob input filled
            // from objOther.REPORTS, then runs xe_testBLOB. The method returns an empty string
            // whatever the procedure replies.
            OracleParameter tmpBlob = new OracleParameter("rMessage", OracleType.VarChar);
            tmpBlob.Direction = System.Data.ParameterDirection.Output;
            tmpBlob.Size = 4000;

            OracleParameter pBlob2 = new OracleParameter("v_reports", OracleType.Blob);
            //把获取的blob字段赋给pBlob.Value;
            pBlob2.Value = objOther.REPORTS;

            OracleParameter[] arrPara = {tmpBlob, pBlob2};
            //执行存储过程
            string tempValue = oracleDataAccess.ExecuteNonQuery("xe_testBLOB", "", arrPara).ToString();

            return "";
        }

        #region 添加

        /// <summary>
        /// 单据模式添加
        /// </summary>
        /// <param name="objOther"></param>
        /// <returns></returns>
        public string AddReportStyleStirInfo(ReportStyleStirEntity objOther,string ReportGuid)
        {
            //ID ,RentID ,ChainID ,ModelID ,NAME ,ISDEFALUT ,REPORTS ,REMARKS ,CREATER , CREATERNAME ,EDITER ,EDITERNAME
            OracleParameter outPara = new OracleParameter("rMessage", OracleType.VarChar);
            // rMessage is read back after the call. Its first character decides success, and the
            // text from the third character on carries the new ID.
            outPara.Direction = System.Data.ParameterDirection.Output;
            outPara.Size = 4000;

            // RentID and ChainId come from the login, not from objOther. REPORTS is not sent here,
            // because the template bytes are written in the second step.
            OracleParameter pRentId = new OracleParameter("v_rentid", OracleType.VarChar);
            pRentId.Value = LoginHelper.RentID;

            OracleParameter pChainID = new OracleParameter("v_chainid", OracleType.VarChar);
            pChainID.Value = LoginHelper.ChainId;

            OracleParameter pModelID = new OracleParameter("v_modelid", OracleType.VarChar);
            pModelID.Value = objOther.MODELID;

            OracleParameter pName = new OracleParameter("v_reportName", OracleType.VarChar);
            pName.Value = objOther.NAME;

            OracleParameter pIsdefalut = new OracleParameter("v_isdefalut", OracleType.VarChar);
            pIsdefalut.Value = objOther.ISDEFALUT;

            OracleParameter pRemarks = new OracleParameter("v_remarks", OracleType.VarChar);
            pRemarks.Value = objOther.REMARKS;

            OracleParameter pCreater= new OracleParameter("v_creater", OracleType.VarChar);
            pCreater.Value = objOther.CREATER;

            OracleParameter pCreaterName= new OracleParameter("v_creatername", OracleType.VarChar);
            pCreaterName.Value = objOther.CREATERNAME;

            OracleParameter pReportGuid = new OracleParameter("v_ReportGuid", OracleType.VarChar);
            pReportGuid.Value = ReportGuid;

            OracleParameter pIsView = new OracleParameter("v_IsView", OracleType.VarChar);
            pIsView.Value = objOther.ISVIEW;
            
            //此段查询条件
            OracleParameter[] arrPara = { outPara, pRentId, pChainID, pModelID, pIsdefalut, pRemarks, pCreater, pCreaterName, pName,pReportGuid,pIsView };
            // The operation-log text records the current time and user, and the action name is put
            // in front of it when it is passed to the procedure.
            string strOperateLog = "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            string tempValue = oracleDataAccess.ExecuteNonQuery("up_reportstylestir_Inser", "添加打印样式" + strOperateLog, arrPara).ToString();

            //判断交易是否成功
            if (outPara.Value.ToString().Substring(0, 1) == "1")
            {
                // A reply such as "1_57" gives Substring(2) = "57", so objOther.ID becomes 57
                // before the BLOB is written to that row. The string returned is then the reply of
                // the style update, not of the insert.
                objOther.ID = _c.ToInt(outPara.Value.ToString().Substring(2));
                return EditReportStyleStirInfo(objOther, 1);
            }

           

            // Any reply that does not start with "1" is returned unchanged, and no BLOB is
            // written.
            return outPara.Value.ToString();
           
        }

        #endregion

        #region 修改

        /// <summary>
        /// 修改单据模式
        /// </summary>
        /// <param name="objOther"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public string EditReportStyleStirInfo(ReportStyleStirEntity objOther, int flag)
        {
            // Stays empty if the BLOB branch fails before the procedure's reply is read.
            string tempValue = string.Empty;

            //修改单据模式基础资料，不包含模式文件
            if (flag == 0)
            {
                // Flag 0 updates only the descriptive columns. Any other flag, not only 1, takes
                // the BLOB branch below.
                object[] arrPara ={
                                  null,
                                  objOther.ID,
                                  _c.ToInt(LoginHelper.RentID),
                                  _c.ToInt(LoginHelper.ChainId),
                                  objOther.MODELID,
                                  objOther.NAME,
                                  objOther.ISDEFALUT,
                                  objOther.REMARKS,
                                  objOther.EDITER,
                                  objOther.EDITERNAME
                                  };

                string strOperateLog = "   操作时间：" + System.DateTime.Now + "。";
                strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
                strOperateLog = strOperateLog + "单ID：" + objOther.ID + "。";

                tempValue = oracleDataAccess.ExecuteNonQuery("up_reportstylestir_edit", "修改打印样式" + strOperateLog, "rMessage", arrPara).ToString();
            }
            //单据模式模式文件修改，不修改其他单据模式表的其他信息
            else
            {
                //大字段修改
                //创建 dbconnection 对象
                DbConnection connection = oracleDataAccess.CrerateConnection();

                //打开链接
                connection.Open();

                //创建事务
                DbTransaction Transaction = connection.BeginTransaction();

                // Creating the temporary LOB, filling it and running the update all happen on this
                // one connection and transaction. The OracleLob belongs to this connection, so it
                // cannot be handed to a call on a different one.
                try
                {
                    //创建 Command 对象
                    DbCommand cmd = connection.CreateCommand();

                    //指定使用事务
                    cmd.Transaction = Transaction;

                    //创建 OracleParameter 对象，用来存储返回的 Lob 对象
                    OracleParameter outputParameter = new OracleParameter("tmpBlob", OracleType.Blob);
                    // The anonymous PL/SQL block creates an empty temporary BLOB on the server and
                    // returns its locator through :tmpBlob.
                    outputParameter.Direction = System.Data.ParameterDirection.Output;
                    //创建临时的 LOB 对象并返回给程序
                    cmd.CommandText = "DECLARE dpBlob BLOB; BEGIN DBMS_LOB.CREATETEMPORARY(dpBlob, True, 0); :tmpBlob := dpBlob; END;";
                    cmd.Parameters.Add(outputParameter);
                    cmd.ExecuteNonQuery();

                    //获得返回的 LOB 对象
                    OracleLob tmpLob = (OracleLob)cmd.Parameters[0].Value;

                    // Writes all of objOther.REPORTS in one batch. A null REPORTS throws here,
                    // which ends in a rollback and an empty result.
                    tmpLob.BeginBatch(OracleLobOpenMode.ReadWrite);
                    tmpLob.Write(objOther.REPORTS, 0, objOther.REPORTS.Length);
                    tmpLob.EndBatch();
                    //创建输出参数



                    OracleParameter outPara = new OracleParameter("rMessage", OracleType.VarChar);
                    outPara.Direction = System.Data.ParameterDirection.Output;
                    outPara.Size = 4000;


                    // The target row is picked by ID, with RentID and ChainId taken from the
                    // login, so objOther.ID must already hold the row's key, as
                    // AddReportStyleStirInfo sets it.
                    OracleParameter pById = new OracleParameter("v_id", OracleType.VarChar);
                    pById.Value = objOther.ID;

                    OracleParameter pRentId = new OracleParameter("v_rentid", OracleType.VarChar);
                    pRentId.Value = LoginHelper.RentID;

                    OracleParameter pChainID = new OracleParameter("v_chainid", OracleType.VarChar);
                    pChainID.Value = LoginHelper.ChainId;

                    OracleParameter pModelID = new OracleParameter("v_modelid", OracleType.VarChar);
                    pModelID.Value = objOther.MODELID;

                    OracleParameter pReports = new OracleParameter("v_reports", OracleType.Blob);

                    //与Blob类型的lob对象相关联
                    pReports.Value = tmpLob;


                    //更新数据的存储过程

                    OracleParameter[] arrPara = { outPara, pById, pRentId, pChainID, pReports };
                    string strOperateLog = "   操作时间：" + System.DateTime.Now + "。";
                    strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
                    strOperateLog = strOperateLog + "单ID：" + objOther.ID + "。";
                    // Passing Transaction keeps the update on the connection that owns tmpLob.
                    string tempValue1 = oracleDataAccess.ExecuteNonQuery(Transaction, "up_reportstylestir_editStyle", "修改打印样式" + strOperateLog, arrPara).ToString();
                    //输出返回值
                    tempValue = outPara.Value.ToString();

                    Transaction.Commit();
                }
                catch
                {
                    // Any exception in the block is rolled back and not rethrown, so the caller
                    // sees only the returned text.
                    Transaction.Rollback();
                }
                finally
                {
                    // Closes and disposes the connection only when it is still open.
                    if (!Utils.IsNull(connection) && connection.State == System.Data.ConnectionState.Open)
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                }

            }

            return tempValue;
        }

        #endregion

        #region 删除

        /// <summary>
        /// 删除单据模式
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteReportStyleStir(string id)
        {
            // Scopes the delete with the login's RentID and ChainId.
            object[] arrPara ={
                              null,
                              id,
                              LoginHelper.RentID,
                              LoginHelper.ChainId   
                              };
            string strOperateLog = "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            string tempValue = oracleDataAccess.ExecuteNonQuery("up_reportstylestir_delete", "删除打印样式" + strOperateLog, "rMessage",arrPara).ToString();



            return tempValue;
        }
        /// <summary>
        /// 帐套审核删除单据模式
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteReportStyleStir(string id, string RentID, string ChainID)
        {
            // Same procedure as the overload above, but the caller supplies RentID and ChainID
            // instead of the login, so a style can be deleted outside the current login's tenant.
            object[] arrPara ={
                              null,
                              id,
                              RentID,
                              ChainID   
                              };
            string strOperateLog = "   操作时间：" + System.DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            string tempValue = oracleDataAccess.ExecuteNonQuery("up_reportstylestir_delete", "删除打印样式" + strOperateLog, "rMessage", arrPara).ToString();
            return tempValue;
        }
        #endregion

        #region 查询

        /// <summary>
        /// 根据条件查询单据模式
        /// </summary>
        /// <param name="id"></param>
        /// <param name="modelid"></param>
        /// <param name="strOperateLog"></param>
        /// <returns></returns>
        public DataTable GetReportStyleStirInfo(string id, string modelid,string strOperateLog)
        {
            // Passes -1 in the RentID and ChainId positions instead of the login's values.
            object[] arrPara ={
                              null,
                              id,
                              -1,
                              -1,
                              modelid
                              };
            // strOperateLog is the caller's text passed straight through, not built from the time
            // and user as in the other methods. The first result set is returned.
            DataTable dt = oracleDataAccess.ExecuteDataSet("up_reportstylestir_Getinfo", strOperateLog, arrPara).Tables[0];
            return dt;
        }

        /// <summary>
        /// 根据GUID判断数据是否重复添加
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public string IsExists(string guid)
        {
            // The guid is checked with up_reportstylestir_IsExists, and the reply text is returned
            // as is for the caller to interpret.
            object[] arrPara = { null, guid };
            string tempValue = oracleDataAccess.ExecuteNonQuery("up_reportstylestir_IsExists", "", "rMessage", arrPara).ToString();
            return tempValue;
        }

        #endregion

        #region 对于从网络上抓来的跟财务经常用到的方法，把数字转换成大写金额

        /// <summary>
        /// 把25524253.21这样的数字转换成大写金额
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string GetUpper(Decimal num)
        {
            //汉->字
            string strUpper = "零壹贰叁肆伍陆柒捌玖";
            //数->位权
            string unit = "万仟佰拾亿仟佰拾万仟佰拾元角分";
            //当前取出的一位数字
            string numNum = "";
            //金额（以分为单位）的数字串
            string numStr = "";
            //转换后的大写金额
            string newNum = "";
            //当前位对应的大写数字
            string newUpper = "";
            //当前位对应的位权
            string newUnit = "";
            //记录连续出现了几个 0
            int numZero = 0;

            //
            //金额小于  MAX
            //

            num = Math.Round(Math.Abs(num), 2);

            //把数字转化成string
            numStr = ((Int64)(num * 100)).ToString();
            // By this point num has been made non-negative, rounded to two places with
            // Math.Round's default banker's rounding (0.125 becomes 0.12) and scaled to whole
            // cents. For example, 1234.56 gives "123456" and numLen 6.
            int numLen = numStr.Length;
            //设置溢出的值
            if (numLen > 15)
            {
                // More than 15 cent digits, which means amounts of 10,000,000,000,000 yuan or
                // more, return this text instead of a conversion.
                return "溢出";
            }

            // Drops the leading place names so the table lines up with the digits from the right,
            // and the last digit always meets 分. For numLen 6 this leaves "仟佰拾元角分".
            unit = unit.Substring(15 - numLen);

            // Positions numLen-3, -7, -11 and -15 hold the 元, 万, 亿 and top 万 digits. numZero
            // counts the zeros since the last non-zero digit, so only one 零 is written before the
            // next non-zero digit.
            for (int i = 0; i < numLen; i++)
            {
                //把每一个字符取出来，准备转换成大写，
                numNum = numStr.Substring(i, 1);
                //把string转化成整型
                int tempValInt = System.Convert.ToInt32(numNum);

                //在一下的位只能输出位权，当资金数比如（100000000000000001）个1的时候，除了元字前面要带一个零，其他都不输出零
                //万		仟		佰		拾		亿		仟		佰		拾		万		仟		佰		拾		元		角		分
                //万仟佰拾 中间有5位和4位不能出现零
                //仟佰拾亿"		万		仟   中间有5位和4位不能出现零
                //这里都不要輸出零
                if (i != numLen - 3 && i != (numLen - 7) && i != (numLen - 11) && i != (numLen - 15))
                {
                    //在以下进行判断，只要为零就不输出大写数字
                    if (numNum == "0")
                    {
                        // An ordinary zero digit writes nothing and only grows numZero.
                        newUpper = "";
                        newUnit = "";
                        numZero++;
                    }
                    else
                    {
                        //当输出非零的值时候
                        if (numNum != "0" && numZero != 0)
                        {
                            // A non-zero digit that follows zeros gets a single 零 in front. For
                            // example, 10.05 ("1005") becomes 壹拾元零伍分.
                            newUpper = "零" + strUpper.Substring(tempValInt, 1);
                            newUnit = unit.Substring(i, 1);
                            numZero = 0;
                        }
                        else
                        {
                            newUpper = strUpper.Substring(tempValInt, 1);
                            newUnit = unit.Substring(i, 1);
                            numZero = 0;
                        }
                    }
                }
                else
                {
                    //当大写金额是非零的时候
                    if (numNum != "0" && numZero != 0)
                    {
                        newUpper = "零" + strUpper.Substring(tempValInt, 1);
                        newUnit = unit.Substring(i, 1);
                        numZero = 0;

                    }
                    else
                    {
                        if (numNum != "0" && numZero == 0)
                        {
                            newUpper = strUpper.Substring(tempValInt, 1);
                            newUnit = unit.Substring(i, 1);
                            numZero = 0;
                        }
                        else
                        {
                            // At the 万 position, a zero reached with numZero of 3 or more means
                            // the whole group of four digits is zero, so neither the digit nor 万
                            // is written. 亿 and 元 are put back just below regardless.
                            if (numNum == "0" && numZero >= 3)
                            {
                                newUpper = "";
                                newUnit = "";
                                numZero++;
                            }
                            else
                            {
                                // A zero at a group position with fewer zeros before it still
                                // writes the place name but no digit.
                                if (numLen >= 11)
                                {
                                    //如果万位以上存在零，只输出一个零
                                    newUpper = "";
                                    newUnit = unit.Substring(i, 1);
                                    numZero++;
                                }
                                else
                                {
                                    newUpper = "";
                                    // 当供 4 个零的时候只输出 0
                                    newUnit = unit.Substring(i, 1);
                                    numZero++;
                                }
                            }
                        }
                    }

                }
                //如果大写的金额7，11位是零的时候，把汉字 万或亿调出来
                if (i == numLen - 11 || i == numLen - 3)
                {
                    //当大写的金额出现 7位，或11位的时候不管这位有数没有把万字或者亿字带出来
                    newUnit = unit.Substring(i, 1);
                }

                //开始组字
                newNum = newNum + newUpper + newUnit;
                // When the final cent digit is zero the result ends with 整. For example, 100.00
                // ("10000") yields 壹佰元整.
                if (i == numLen - 1 && numNum == "0")
                {
                    //处理后面的是0的情况
                    newNum = newNum + '整';
                }
            }
            //处理数字是 0 的情况
            if (num == 0)
            {
                // Zero, including any input that rounds to 0.00, is replaced outright, because the
                // loop alone would give only 整.
                newNum = "零元整";
            }
            return newNum;
        }
        /// <summary>
        /// 把字形式的数字输入  如"23.21"
        /// </summary>
        /// <param name="numstr"></param>
        /// <returns></returns>
        public static string GetUpper(string numstr)
        {
            try
            {
                // Parsing uses the current culture's number format, and text that cannot be parsed
                // lands in the catch. A null string converts to 0 and yields 零元整. A negative value
                // loses its sign in the decimal overload.
                Decimal num = System.Convert.ToDecimal(numstr);
                return GetUpper(num);
            }
            catch
            {
                return "非数字形式！";
            }
        }
        /// <summary>
        /// 把整形的数字转换成大写
        /// </summary>
        /// <param name="numint"></param>
        /// <returns></returns>
        public static string GetUpper(int numint)
        {
            try
            {
                // Whole numbers always have 00 cents and so always end in 整. Even int.MaxValue is
                // only 12 cent digits, well under the 15-digit limit.
                Decimal num = System.Convert.ToDecimal(numint);
                return GetUpper(num);
            }
            catch
            {
                return "非数字形式！";
            }
        }
        #endregion


        #region 单据打印样式复制样式
        /// <summary>
        /// 复制单据打印样式
        /// </summary>
        /// <param name="ReportID">要复制的单据打印样式ID</param>
        /// <param name="ReportName">要复制的名称</param>
        /// <param name="FlagID">单据打印类型</param>
        /// <returns>1_单据打印样式ID:存储过程已执行完成</returns>
        public string CopyStyleAdd(string ReportID, string ReportName, int FlagID)
        {
            // The copy is credited to the logged-in user, with the user's name fetched through
            // BLLUser, and placed in the login's RentID and ChainId. FlagID is passed as the print
            // type.
            object[] arrPara ={
                              null,
                              ReportID,
                              ReportName,
                              LoginHelper.UserId,
                              new BLLUser().GetUserName(),
                              LoginHelper.RentID,
                              LoginHelper.ChainId,
                              FlagID
                              };
            // Returns the rMessage reply. The summary above gives the success form as "1_"
            // followed by the new style ID.
            string tempValue = oracleDataAccess.ExecuteNonQuery("up_Stylestir_CopyStyleAdd", "", "rMessage", arrPara).ToString();
            return tempValue;
        }

        #endregion
    }
}
