/*
 * Maintains expense items and their categories through Oracle stored procedures: insert, edit and
 * delete, a filtered read, and a check of an amount against an item's budget. Insert and edit send
 * the entity's name, remark, rate, twelve monthly values and ISCHECK flag, together with the
 * login's rent and chain ids. Each write builds a log string from the current time, the login user
 * id and the item's name or id. Writes return the rMessage value as a string, and the read returns
 * the first result table.
 */
using System;
using System.Data;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Util = XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Account
{
    public class BLLOtherOutAmt
    {
        /// <summary>
        /// One data-access instance per BLL object, shared by all calls below.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        
        /// <summary>
        /// 新增费用支出科目
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string AddOtherOutAmt(ACC_OTHEROUTAMTEntity obj, string strParentID)
        {
            // The parent id comes from the strParentID argument, not obj.PARENTID; MONTH1 to
            // MONTH12 are passed by position and must stay in month order.
            object[] objArray =
            {
                null, obj.NAME, obj.REMARK, LoginHelper.RentID,
                LoginHelper.ChainId, strParentID, obj.RATE,obj.MONTH1, obj.MONTH2, obj.MONTH3,
                obj.MONTH4, obj.MONTH5, obj.MONTH6,obj.MONTH7,obj.MONTH8,obj.MONTH9,obj.MONTH10,
                obj.MONTH11,obj.MONTH12,obj.ISCHECK
            };
            // DateTime.Now is turned into text with the current culture's default format, then the
            // operator id and the item name are appended.
            string strOperateLog = "新增费用支出科目" +
                                    "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "名称：" + obj.NAME;
            string strBackVal = _oracleDataAccess.ExecuteNonQuery
                            ("up_OtherOutAmt_Insert", strOperateLog, "rMessage", objArray) + "";
            return strBackVal;
        }

        /// <summary>
        /// 编辑费用支出科目
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string EditOtherOutAmt(ACC_OTHEROUTAMTEntity obj, int typeID)  //0为科目种类，1为科目
        {
            // Same layout as the insert, except that obj.PARENTID supplies the parent, and obj.ID
            // and typeID are appended at the end to select the record and its kind.
            object[] objArray =
            {
                null, obj.NAME, obj.REMARK, LoginHelper.RentID,
                LoginHelper.ChainId, obj.PARENTID, obj.RATE,obj.MONTH1, obj.MONTH2, obj.MONTH3,
                obj.MONTH4, obj.MONTH5, obj.MONTH6,obj.MONTH7,obj.MONTH8,obj.MONTH9,obj.MONTH10,
                obj.MONTH11,obj.MONTH12,obj.ISCHECK,obj.ID,typeID
            };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "(修改费用支出科目)ID：" + obj.ID;
            string strBackVal = _oracleDataAccess.ExecuteNonQuery
                            ("up_OtherOutAmt_Edit", strOperateLog, "rMessage", objArray) + "";

            return strBackVal;
        }

        /// <summary>
        /// 删除费用支出科目
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public string DeleteOtherOutAmt(string strId)
        {
            // Only the id string is sent; rent and chain ids are not passed.
            object[] objArray ={null, strId };
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog = strOperateLog + "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog = strOperateLog + "(删除费用支出科目)名称：" + strId;

            string strBackVal = _oracleDataAccess.ExecuteNonQuery("up_OtherOutAmt_Delete", strOperateLog, "rMessage", objArray) + "";
            return strBackVal;

        }


        /// <summary>
        /// 查询费用支出科目(D)
        /// </summary>
        /// <param name="intFlag"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetOtherOutAmtInfo(int intFlag, string strWhere)
        {
            // intFlag and strWhere are forwarded as given, and an empty log text is passed, unlike
            // in the write methods.
            object[] objArray = {null, intFlag, strWhere};

            DataTable dt = _oracleDataAccess.ExecuteDataSet("up_OtherOutAmt_GetInFo", "", objArray).Tables[0];

            return dt;
        }

        /// <summary>
        /// 判断是否超出科目预算
        /// </summary>
        /// <returns></returns>
 
        public string OtherOutAmtIsRunInfo(string strWhere, decimal intAmt, int FlagID)
        {
            // Rent and chain ids are converted to int here, while AddOtherOutAmt and
            // EditOtherOutAmt pass them unconverted.
            object[] objArray = {null, Util._c.ToInt(LoginHelper.RentID),
                Util._c.ToInt(LoginHelper.ChainId), strWhere,intAmt, FlagID
                                };

            // The procedure's answer comes back in rMessage; this method returns it as text
            // without interpreting it.
            string strBackVal = _oracleDataAccess.ExecuteNonQuery("UP_OtherOutAmt_IsRun", "验证是否超出预算", "rMessage", objArray) + "";
            return strBackVal;
        }
    }
}
