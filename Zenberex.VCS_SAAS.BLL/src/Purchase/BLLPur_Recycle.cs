/*
 * Writes used-part and new-part records for the purchasing module through two stored procedures,
 * one for insert and one for update. Each method copies every field of a PUR_RECYCLEEntity into a
 * positional object array. The audit, unaudit and type fields are among them. It then passes the
 * array to ExecuteNonQuery and returns the int result. The edit array is the insert array with the
 * record ID appended as one extra final slot.
 */
using System.Globalization;
using Zenberex.VCS_SAAS.DAL;
using System.Data.OleDb;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface;

namespace Zenberex.VCS_SAAS.BLL.Purchase
{
    /// <summary>
    /// ------------------------------------------------------
    /// 采购模块的新旧件业务逻辑类
    /// </summary>
    public class BLLPur_Recycle
    {
        /// <summary>
        /// One data access object per instance; both methods use it and neither opens a transaction
        /// of its own.
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        /// <summary>
        /// 2017-11-10 增加旧件字段
        /// 单据服务类型添加
        /// </summary>
        /// <param name="objRecycle">旧件实体</param>
        /// <returns>执行结果</returns>
        public int AddRecycleInfo(PUR_RECYCLEEntity objRecycle)
        {
            // Slots 1 to 40 are filled and slot 0 is never assigned; the order of fields must stay
            // in step with up_Recycle_Insert, because the values are passed by position.
            object[] objParameter = new object[41];

            objParameter[1] = objRecycle.RENTID;
            objParameter[2] = objRecycle.CHAINID;
            objParameter[3] = objRecycle.DOCNO;
            objParameter[4] = objRecycle.DATES;
            objParameter[5] = objRecycle.SOURCE;
            objParameter[6] = objRecycle.PRODCODE;
            objParameter[7] = objRecycle.PRODID;
            objParameter[8] = objRecycle.PRODNAME;
            objParameter[9] = objRecycle.SPEC;
            objParameter[10] = objRecycle.UNITNAME;
            objParameter[11] = objRecycle.FITCAR;
            objParameter[12] = objRecycle.BRANDNAME;
            objParameter[13] = objRecycle.PRODAREA;
            objParameter[14] = objRecycle.DROWINGNO;
            objParameter[15] = objRecycle.ENGINEID;
            objParameter[16] = objRecycle.FEATURECODES;
            objParameter[17] = objRecycle.QTY;
            objParameter[18] = objRecycle.PRICE;
            objParameter[19] = objRecycle.AMT;
            objParameter[20] = objRecycle.WHID;
            objParameter[21] = objRecycle.STKID;
            objParameter[22] = objRecycle.EMPNAME;
            objParameter[23] = objRecycle.EMPID;
            objParameter[24] = objRecycle.AUDITER;
            objParameter[25] = objRecycle.AUDITNAME;
            objParameter[26] = objRecycle.AUDITDATE;
            objParameter[27] = objRecycle.REMARKS;
            objParameter[28] = objRecycle.STATE;
            objParameter[29] = objRecycle.CREATER;
            objParameter[30] = objRecycle.CREATEDATE;
            objParameter[31] = objRecycle.CREATERNAME;
            objParameter[32] = objRecycle.EDITER;
            objParameter[33] = objRecycle.EDITDATE;
            objParameter[34] = objRecycle.EDITNAME;
            objParameter[35] = objRecycle.SINGLEWEIGHT;
            objParameter[36] = objRecycle.TOTALWEIGHT;
            /*反审核：*/
            objParameter[37] = objRecycle.UNAUDITNAME;
            // The unaudit name, id and date come after the weight fields, so they sit in slots 37
            // to 39 rather than next to the audit fields in 24 to 26.
            objParameter[38] = objRecycle.UNAUDITER;
            objParameter[39] = objRecycle.UNAUDITDATE;
            
            // TYPEID is the last value in the insert array, so any further field for the insert
            // goes after it at index 41 and the array size grows by one.
            objParameter[40] = objRecycle.TYPEID;
          
            // This overload takes no output message name, so the int returned is whatever the data
            // layer yields for the call, and the method returns it as is.
            var intReturn = _oracleDataAccess.ExecuteNonQuery("up_Recycle_Insert", "[采购模块]添加新旧件信息", objParameter);
            return intReturn;
        }
        
        
        /// <summary>
        /// 2017-11-10 增加旧件字段
        /// 单据服务类型添加
        /// </summary>
        /// <param name="objRecycle">旧件实体</param>
        /// <returns>执行结果</returns>
        public int EditRecycleInfo(PUR_RECYCLEEntity objRecycle)
        {
            // Size 42 is one more than the insert: slots 1 to 40 mirror AddRecycleInfo exactly and
            // slot 41 carries the key, so a field added to one method needs the same index in the
            // other.
            object[] objParameter = new object[42];
            objParameter[1] = objRecycle.RENTID;
            objParameter[2] = objRecycle.CHAINID;
            objParameter[3] = objRecycle.DOCNO;
            objParameter[4] = objRecycle.DATES;
            objParameter[5] = objRecycle.SOURCE;
            objParameter[6] = objRecycle.PRODCODE;
            objParameter[7] = objRecycle.PRODID;
            objParameter[8] = objRecycle.PRODNAME;
            objParameter[9] = objRecycle.SPEC;
            objParameter[10] = objRecycle.UNITNAME;
            objParameter[11] = objRecycle.FITCAR;
            objParameter[12] = objRecycle.BRANDNAME;
            objParameter[13] = objRecycle.PRODAREA;
            objParameter[14] = objRecycle.DROWINGNO;
            objParameter[15] = objRecycle.ENGINEID;
            objParameter[16] = objRecycle.FEATURECODES;
            objParameter[17] = objRecycle.QTY;
            objParameter[18] = objRecycle.PRICE;
            objParameter[19] = objRecycle.AMT;
            objParameter[20] = objRecycle.WHID;
            objParameter[21] = objRecycle.STKID;
            objParameter[22] = objRecycle.EMPNAME;
            objParameter[23] = objRecycle.EMPID;
            objParameter[24] = objRecycle.AUDITER;
            objParameter[25] = objRecycle.AUDITNAME;
            objParameter[26] = objRecycle.AUDITDATE;
            objParameter[27] = objRecycle.REMARKS;
            objParameter[28] = objRecycle.STATE;
            objParameter[29] = objRecycle.CREATER;
            objParameter[30] = objRecycle.CREATEDATE;
            objParameter[31] = objRecycle.CREATERNAME;
            objParameter[32] = objRecycle.EDITER;
            objParameter[33] = objRecycle.EDITDATE;
            objParameter[34] = objRecycle.EDITNAME;
            objParameter[35] = objRecycle.SINGLEWEIGHT;
            objParameter[36] = objRecycle.TOTALWEIGHT;

            /*反审核：*/
            objParameter[37] = objRecycle.UNAUDITNAME;
            objParameter[38] = objRecycle.UNAUDITER;
            objParameter[39] = objRecycle.UNAUDITDATE;
            
            objParameter[40] = objRecycle.TYPEID;

            // The ID goes last, after TYPEID, rather than first, which keeps slots 1 to 40
            // identical to the insert array.
            objParameter[41] = objRecycle.ID;

            // The ID is formatted with the invariant culture, so the log text shows it the same
            // way whatever culture the server runs under.
            var intReturn = _oracleDataAccess.ExecuteNonQuery("up_Recycle_Edit", "[采购模块]修改旧件ID为'" + objRecycle.ID.ToString(CultureInfo.InvariantCulture) + "'的信息", objParameter);
            return intReturn;
        }

    }
}
