/*
 * Records a cash collection against a distribution-plan line. GatherPlan writes one header row and
 * then one detail row per item, all inside a single transaction. UndoGather resets a collection
 * with one call made outside any explicit transaction. Procedure replies are status strings whose
 * "1:" prefix marks success, and the header reply also carries the new header id after that
 * prefix, which every detail insert needs.
 */
using System;
using System.Collections.Generic;
using XFrame.Util;
using XFrame.Core.Security;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.SqlClient;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLPlanGather
    {
        private OracleDataAccess _oda = OracleDataAccess.CreateDataAccess();

        /// <summary>
        /// 收银操作
        /// </summary>
        /// <returns></returns>
        public string GatherPlan(DrpPlanGather data, List<DrpPlanGatherDetail> details)
        {
            // A dedicated connection and transaction let the header and all detail inserts commit
            // or roll back together. Both are disposed when the method returns by any path.
            using (System.Data.Common.DbConnection conn = _oda.CrerateConnection())
            {
            conn.Open();
            using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
            {

            object[] _params = new object[11];
            _params[1] = LoginHelper.RentID;
            _params[2] = LoginHelper.ChainId;
            _params[3] = data.PlanDetailId;
            _params[4] = data.AccountId;
            _params[5] = data.PaymentId;
            _params[6] = data.TRealAmt;
            _params[7] = data.TArrAmt;
            _params[8] = data.TRebateAmt;
            _params[9] = data.ArrDocno;
            _params[10] = data.Remark;

            string result = "0:未进行任务处理";
            try
            {
                result = _c.IfNull(_oda.ExecuteNonQuery(trans, "up_plangather_insert", "添加配送单客户收银", "rMessage", _params));
            }
            catch (Exception ex)
            {
                trans.Rollback();
                return "0:" + ex.Message;
            }
            // A success reply looks like "1:57". It passes this check, and Substring(2) below
            // turns it into header id 57. Any other prefix rolls back and returns the reply
            // unchanged.
            if (!result.StartsWith("1:"))
            {
                trans.Rollback();
                return result;
            }
            
            int outId = _c.ToInt(result.Substring(2));
            object[] _params2;
            string result2;
            // An empty details list skips the loop, so only the header is committed.
            foreach (DrpPlanGatherDetail item in details)
            {
                _params2 = new object[7];
                _params2[1] = LoginHelper.RentID;
                _params2[2] = LoginHelper.ChainId;
                // Every detail row links to the header inserted above through outId.
                _params2[3] = outId;
                _params2[4] = item.PlanDetaildId;
                _params2[5] = item.RealAmt;
                _params2[6] = item.RebateAmt;
                result2 = "0:子句未进行任何处理";
                try
                {
                    result2 = _c.IfNull(_oda.ExecuteNonQuery(trans, "up_plangatherdetail_insert", "插入配送单客户收银", "rMessage", _params2));
                }
                catch (Exception ex)
                {
                    // Because every insert shares trans, a failure on any detail also undoes the
                    // header and all earlier details.
                    trans.Rollback();
                    return "0:" + ex.Message;
                }
                if (!result2.StartsWith("1:"))
                {
                    trans.Rollback();
                    return result2;
                }
            }
            trans.Commit();
            // The caller receives the header's reply, for example "1:57", and not any detail
            // reply.
            return result;
            }
            }
        }
        /// <summary>
        /// The procedure's message is reduced to a bool, so its text is lost. The result is true
        /// only for a "1:" reply.
        /// </summary>
        public bool UndoGather(int planDetailId)
        {
            object[] _params = new object[4];
            _params[1] = LoginHelper.RentID;
            _params[2] = LoginHelper.ChainId;
            _params[3] = planDetailId;
            string result = _c.IfNull(_oda.ExecuteNonQuery("up_plangather_reset", "配送单反收银", "rMessage", _params));
            return result.StartsWith("1:");
        }
    }
}
