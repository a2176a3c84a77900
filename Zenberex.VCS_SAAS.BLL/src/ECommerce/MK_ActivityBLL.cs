/*
 * Manages promotion activities. Paged reads are filtered by the logged-in rentid and chainid, and
 * writes to the activity header, its product rows and its condition rows go mostly through stored
 * procedures on ODA. Each single writer takes a DbTransaction and returns the procedure's text: a
 * leading "1" counts as success, and after a header insert or edit the header id follows the first
 * two characters. The public save and delete methods open a connection and transaction, call the
 * writers in order (header first when saving, children first when deleting), commit, and on an
 * exception roll back and return its message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using XFrame.Util;
using System.Data.OracleClient;
using System.Data;
using System.Data.Common;
using Zenberex.VCS_SAAS.Entity.ECommerce;
using Zenberex.VCS_SAAS.Interface.Common;
using System.Data.SqlClient;


namespace Zenberex.VCS_SAAS.BLL.ECommerce
{
    /// <summary>
    /// ODA comes from BaseBLL and serves every write and every new connection; reads create a new
    /// DataHandleHelper on each call.
    /// </summary>
    public class MK_ActivityBLL : BaseBLL
    {

        #region 获取商品信息
        /// <summary>
        /// 获取商品信息
        /// </summary>
        public DataTable GetProductInfo(ref int pageCount, int pageIndex, string strWhereCondition, string sortField,
            string sortDirectory, int pageSize)
        {
            int rtotalCount = 0;
            IPageDataHandle dh = new DataHandleHelper();
            // The tenant filter is appended after the caller's text, so strWhereCondition should
            // be empty or a series of " and ..." clauses; e.g. " and prodid=5" becomes " and
            // prodid=5 and rentid=3 and chainid=7".
            strWhereCondition += string.Format(" and rentid={0} and chainid={1}", LoginHelper.RentID, LoginHelper.ChainId);
            DataTable dt = dh.GetDataObject("v_GetPromotionPproduct", ref rtotalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "电商之促销活动", pageSize);
            // pageCount is set to whatever GetDataObject wrote to rtotalCount; no page arithmetic
            // is done here.
            pageCount = rtotalCount;
            return dt;
        }
        #endregion
        #region 获取活动信息
        /// <summary>
        /// 获取活动信息
        /// </summary>
        public DataTable GetActivityInfo(ref int pageCount, int pageIndex, string strWhereCondition, string sortField,
            string sortDirectory, int pageSize)
        {
            int rtotalCount = 0;
            IPageDataHandle dh = new DataHandleHelper();
            strWhereCondition += string.Format(" and rentid={0} and chainid={1}", LoginHelper.RentID, LoginHelper.ChainId);
            DataTable dt = dh.GetDataObject("v_get_activity", ref rtotalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取在线申请出入库信息", pageSize);
            pageCount = rtotalCount;
            return dt;
        }
        #endregion
        #region 获取活动商品信息
        /// <summary>
        /// 获取活动商品信息
        /// </summary>
        public DataTable GetActivityProductInfo(ref int pageCount, int pageIndex, string strWhereCondition, string sortField,
            string sortDirectory, int pageSize)
        {
            int rtotalCount = 0;
            IPageDataHandle dh = new DataHandleHelper();
            strWhereCondition += string.Format(" and rentid={0} and chainid={1}", LoginHelper.RentID, LoginHelper.ChainId);
            DataTable dt = dh.GetDataObject("v_get_activityProduct", ref rtotalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "电商之促销活动", pageSize);
            pageCount = rtotalCount;
            return dt;
        }
        #endregion

        /// <summary>
        /// Same paged read as the methods above, but over any table or view named by tableName,
        /// still filtered by the session tenant and chain.
        /// </summary>
        public DataTable GetInfoById(ref int pageCount, int pageIndex, string strWhereCondition, string sortField,
           string sortDirectory, int pageSize, string tableName)
        {
            int rtotalCount = 0;
            IPageDataHandle dh = new DataHandleHelper();
            strWhereCondition += string.Format(" and rentid={0} and chainid={1}", LoginHelper.RentID, LoginHelper.ChainId);
            DataTable dt = dh.GetDataObject(tableName, ref rtotalCount, pageIndex, strWhereCondition, sortField, sortDirectory, "获取在线申请出入库信息", pageSize);
            pageCount = rtotalCount;
            return dt;
        }

        #region 新建促销活动
        /// <summary>
        /// 促销活动新增
        /// </summary>
        public string Activity_Insert(Mk_ActivityEntity activity, DbTransaction objTransaction)
        {
            object[] parames = new object[10];
            parames[1] = activity.Name; //名称
            parames[2] = activity.BeginDate; //开始日期
            parames[3] = activity.EndDate;//结束日期
            parames[4] = activity.Flag;//出入库标记
            parames[5] = activity.Remark; //备注
            // Session values take precedence: the entity's RentId is used only when the logged-in
            // RentID is empty after _c.IfNull, and the same rule applies to chain id and creator
            // below.
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.RentID)))
            {
                parames[6] = _c.ToInt(LoginHelper.RentID);
            }
            else
            {
                parames[6] = _c.ToInt(activity.RentId);
            }
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.ChainId)))
            {
                parames[7] = _c.ToInt(LoginHelper.ChainId);
            }
            else
            {
                parames[7] = _c.ToInt(activity.ChainId); //连锁ID
            }
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.UserId)))
            {
                parames[8] = _c.ToInt(LoginHelper.UserId);
            }
            else
            {
                parames[8] = _c.ToInt(activity.Creator); //创建人
            }
            parames[9] = _c.ToDecimal(activity.IsCoupOn);//是否可用优惠券
            // This text, built from the current time and user id, goes to ODA.ExecuteNonQuery as
            // the second argument, next to the procedure name.
            string message = string.Format("电商促销活动新增主表数据,操作时间：{0}，操作者id：{1}", DateTime.Now, LoginHelper.UserId); //操作人
            //执行返回单据
            var docNo = ODA.ExecuteNonQuery(objTransaction, "UP_MK_ACTIVITY_INSERT", message, "rMessage", parames);

            // Callers such as ActivitySave and AddActivity check this text for a leading "1" and
            // read the new header id from index 2 onward.
            string res = docNo.ToString();
            return res;
        }
        #endregion
        #region 新建活动子表
        /// <summary>
        /// 新增活动子表数据
        /// </summary>
        /// <param name="activityProduct"></param>
        /// <returns></returns>
        public string ActivityProduct_Insert(Mk_ActivityProductEntity activityProduct, DbTransaction objTransaction)
        {
            object[] parames = new object[10];
            // MId must already hold the header id; the save methods assign it before calling.
            parames[1] = activityProduct.MId; //呢子键
            parames[2] = activityProduct.ProdId; //产品ID
            parames[3] = activityProduct.Flag; //出入库标记
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.RentID)))
            {
                parames[4] = _c.ToInt(LoginHelper.RentID);
            }
            else
            {
                parames[4] = _c.ToInt(activityProduct.RentId);
            }
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.ChainId)))
            {
                parames[5] = _c.ToInt(LoginHelper.ChainId);
            }
            else
            {
                parames[5] = _c.ToInt(activityProduct.ChainId); //连锁标记
            }
            parames[6] = activityProduct.IsIndex;
            parames[7] = activityProduct.Price; //取计算价格

            parames[8] = activityProduct.SecondKillQty; //秒杀数量
            parames[9] = activityProduct.LimitQty; //限购数量
            string message = string.Format("新增活动促销子表,操作时间：{0}，操作者id：{1}", DateTime.Now, LoginHelper.UserId); //操作人
            // AddActivity, SaveActivity and ActivityProductSave pass this text back, and the first
            // two throw unless it starts with "1".
            string res = (ODA.ExecuteNonQuery(objTransaction, "UP_MK_ACTIVITYPRODUCT_INSERT", message, "rMessage", parames)).ToString();

            return res;
        }
        #endregion

        #region 新增促销方式
        /// <summary>
        /// 促销方式新增
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public string ActivityCondition_Insert(Mk_ActivityConditionEntity condition, DbTransaction objTransaction)
        {
            // Twelve slots for eleven values; slot 0 stays null, as in the other writers.
            object[] parames = new object[12];

            parames[1] = condition.Mid;
            parames[2] = condition.LimitQty;
            parames[3] = condition.ReachQty;
            parames[4] = condition.SecondKillQty;
            parames[5] = condition.GiveQty;
            parames[6] = condition.ReachAmt;
            parames[7] = condition.ReduceAmt;
            parames[8] = condition.TypeId;
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.RentID)))
            {
                parames[9] = _c.ToInt(LoginHelper.RentID);
            }
            else
            {
                parames[9] = _c.ToInt(condition.Rentid);
            }
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.ChainId)))
            {
                parames[10] = _c.ToInt(LoginHelper.ChainId);
            }
            else
            {
                parames[10] = _c.ToInt(condition.Chainid);
            }
            parames[11] = condition.Price;
            string message = string.Format("促销活动新增,操作时间：{0}，操作者id：{1}", DateTime.Now, LoginHelper.UserId); //操作人
            //执行新增
            string res = (ODA.ExecuteNonQuery(objTransaction, "up_mk_activitycondition_insert", message, "rMessage", parames)).ToString();
            // None of the save methods that call this checks the returned text.
            return res;
        }

        #endregion

        #region 促销活动主表数据编辑
        /// <summary>
        /// 促销活动主表数据编辑
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        public string Activity_Edit(Mk_ActivityEntity activity, DbTransaction objTransaction)
        {
            object[] parames = new object[11];
            parames[1] = activity.Id;
            parames[2] = activity.Name;
            parames[3] = activity.BeginDate;
            parames[4] = activity.EndDate;
            parames[5] = activity.Flag;
            parames[6] = activity.Remark;
            parames[7] = activity.State;
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.RentID)))
            {
                parames[8] = _c.ToInt(LoginHelper.RentID);
            }
            else
            {
                parames[8] = _c.ToInt(activity.RentId);
            }
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.ChainId)))
            {
                parames[9] = _c.ToInt(LoginHelper.ChainId);
            }
            else
            {
                parames[9] = _c.ToInt(activity.ChainId); //连锁ID
            }
            // IsCoupOn is passed as the entity holds it here, while Activity_Insert converts it
            // with _c.ToDecimal.
            parames[10] = activity.IsCoupOn;
            string message = string.Format("编辑促销活动主表数据,操作时间：{0}，操作者：{1},", DateTime.Now, LoginHelper.UserId); //操作人
            //执行返回单据
            var res = (ODA.ExecuteNonQuery(objTransaction, "up_mk_activity_edit", message, "rMessage", parames)).ToString();
            // Unlike the other writers, a result starting with "0" is raised as an exception
            // carrying that text, so callers inside a try roll back and return it.
            if (res.StartsWith("0"))
            {
                throw new Exception(res);
            }
            return res;
        }
        #endregion

        #region 促销活动子表数据编辑
        /// <summary>
        /// 促销活动子表数据编辑
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public string ActivityProduct_Edit(Mk_ActivityProductEntity product, DbTransaction objTransaction)
        {
            object[] parames = new object[10];
            parames[1] = product.MId;
            parames[2] = product.ProdId;
            parames[3] = product.Flag;
            // Slot order differs from ActivityProduct_Insert: price is slot 4, IsIndex slot 5, and
            // tenant and chain move to slots 6 and 7.
            parames[4] = product.Price;
            parames[5] = product.IsIndex;
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.RentID)))
            {
                parames[6] = _c.ToInt(LoginHelper.RentID);
            }
            else
            {
                parames[6] = _c.ToInt(product.RentId);
            }
            if (!string.IsNullOrEmpty(_c.IfNull(LoginHelper.ChainId)))
            {
                parames[7] = _c.ToInt(LoginHelper.ChainId);
            }
            else
            {
                parames[7] = _c.ToInt(product.ChainId); //连锁标记
            }
            parames[8] = product.SecondKillQty;
            parames[9] = product.LimitQty;

            string message = string.Format("活动促销编辑，操作时间：{0}，操作者：{1}", DateTime.Now, LoginHelper.UserId);

            string res = (ODA.ExecuteNonQuery(objTransaction, "UP_MK_ACTIVITYPRODUCT_EDIT", message, "rMessage", parames)).ToString();
            return res;
        }
        #endregion

        #region 删除促销活动
        /// <summary>
        /// 促销活动删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string Activity_delete(string id)
        {
            // The public overload hands a null transaction to the private one, while DelInfo calls
            // the private overload with its own transaction.
            return Activity_delete(id, null);
        }

        private string Activity_delete(string id, DbTransaction objTransaction)
        {
            object[] parames = new object[4];

            parames[1] = _c.ToInt(id);
            parames[2] = _c.ToInt(LoginHelper.RentID);
            parames[3] = _c.ToInt(LoginHelper.ChainId);

            string message = string.Format("删除促销活动子表，操作时间：{0}，操作者：{1}", DateTime.Now, LoginHelper.UserId); //操作人
            // DelInfo runs this as its last step, after the conditions and product rows are
            // deleted.
            string res = (ODA.ExecuteNonQuery(objTransaction, "up_mk_activity_delete", message, "rMessage", parames)).ToString();
            return res;
        }


        /// <summary>
        /// 删除促销活动子表
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="id"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public string ActivityProduct_Dele(int mid, int id, int flag, DbTransaction objTransaction)
        {
            object[] parames = new object[6];

            // SaveActivity passes 0 for id with the activity's Flag, and DelInfo passes 0 with 1;
            // what those values select is decided inside the procedure.
            parames[1] = mid;
            parames[2] = id;
            parames[3] = flag;
            parames[4] = _c.ToInt(LoginHelper.RentID);
            parames[5] = _c.ToInt(LoginHelper.ChainId);

            string message = string.Format("删除促销活动子表，操作时间：{0}，操作者：{1}", DateTime.Now, LoginHelper.UserId); //操作人
            string res = (ODA.ExecuteNonQuery(objTransaction, "up_mk_activityproduct_delete", message, "rMessage", parames)).ToString();
            return res;
        }

        #endregion

        #region 删除促销方式
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string ActivityCondition_Dele(int mid, DbTransaction objTransaction)
        {
            object[] parames = new object[4];

            // Deletes by header id only, scoped to the session tenant and chain; the save methods
            // call it before reinserting the full condition list.
            parames[1] = mid; //呢子键
            parames[2] = _c.ToInt(LoginHelper.RentID);
            parames[3] = _c.ToInt(LoginHelper.ChainId);

            string message = string.Format("电商促销活动促销方式数据删除，操作时间：{0}，操作者：{1}", DateTime.Now, LoginHelper.UserId); //操作人
            string res = (ODA.ExecuteNonQuery(objTransaction, "up_mk_activitycondition_delete", message, "rMessage", parames)).ToString();
            return res;
        }
        #endregion

        #region 促销活动是否进行中
        /// <summary>
        /// 促销活动是否进行中
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string ActivityIsStart(string id, int state)
        {
            // Runs a direct UPDATE instead of a procedure; the rentid and chainid terms limit it
            // to the logged-in tenant's rows, and the returned text is whatever
            // ODA.ExecuteNonQuery returns for it.
            string sql = string.Format("update mk_activity t set t.state={0} where t.id={1} and t.rentid={2} and t.chainid={3}", state, _c.ToInt(id), _c.ToInt(LoginHelper.RentID), _c.ToInt(LoginHelper.ChainId));
            return ODA.ExecuteNonQuery(sql).ToString();
        }
        #endregion

        #region 根据id查询活动主表数据
        /// <summary>
        /// 根据id查询活动主表数据
        /// </summary>
        public DataRow GetActivityById(string id)
        {
            DataTable dt = new DataTable();
            // A null or empty id skips the query and leaves dt empty, so the method returns null.
            if (!string.IsNullOrEmpty(id))
            {
                int pageCount = 0;
                // Page size 1 with an id filter: only the first row of page 1 is taken.
                string strWhereCondition = string.Format(" and id={0}", _c.ToInt(id));
                //编辑
                dt = GetActivityInfo(ref pageCount, 1, strWhereCondition, "", "", 1);
            }
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;

        }
        #endregion
        #region 保存促销活动

        /// <summary>
        /// 保存主表信息和促销信息
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="conditionEntities"></param>
        /// <returns></returns>
        public string ActivitySave(Mk_ActivityEntity entity 
            ,List<Mk_ActivityConditionEntity> conditionEntities)
        {
            string msg = "";
            // A null entity returns an empty string without opening a connection.
            if (entity!=null)
            {
                DbConnection con = ODA.CrerateConnection();
                con.Open();
                // Every writer below receives this transaction, so the header and condition
                // changes commit or roll back together.
                DbTransaction dbTransaction = con.BeginTransaction();
                try
                {
                    // An Id above zero selects the edit path; zero or below inserts a new header.
                    decimal iMainId = entity.Id;
                    if (iMainId > 0)
                    {
                        msg = Activity_Edit(entity, dbTransaction);
                    }
                    else
                    {
                        msg = Activity_Insert(entity, dbTransaction);

                    }
                    //添加促销表
                    if (msg.StartsWith("1")) //执行成功
                    {
                        // Takes the text after the first two characters as the header id; e.g.
                        // "1,42" (length 4) gives Substring(2, 2) = "42" and iMainId 42.
                        iMainId = _c.ToDecimal(msg.Substring(2, msg.Length - 2));
                
                        // Conditions are replaced only when a non-empty list is given; a null or
                        // empty list leaves the stored conditions untouched.
                        if (conditionEntities != null && conditionEntities.Count > 0)
                        {
                            // Existing conditions for the header are deleted before reinserting,
                            // so the list becomes the full set rather than an addition; the insert
                            // results are not checked.
                            ActivityCondition_Dele(_c.ToInt(iMainId.ToString(CultureInfo.InvariantCulture)), dbTransaction);
                            foreach (var de in conditionEntities)
                            {
                                // Each condition is stamped with the header id before insert,
                                // overwriting any Mid it carried.
                                de.Mid = iMainId;
                                ActivityCondition_Insert(de, dbTransaction);
                            }
                        }
                    }
                    // Commit also runs when the header result does not start with "1"; in that
                    // case no conditions were touched and msg holds the procedure's text.
                    dbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // Any exception, including the one Activity_Edit raises on a "0" result,
                    // becomes the returned message after rollback.
                    msg = ex.Message;
                    dbTransaction.Rollback();

                }
                finally
                {
                    // The connection is closed and disposed only if it is still open.
                    if (!Utils.IsNull(con) && con.State == ConnectionState.Open)
                    {
                        con.Close();
                        con.Dispose();
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// Adds one product row to an activity and replaces the activity's conditions in one
        /// transaction, optionally saving the header first.
        /// </summary>
        public string ActivityProductSave(Mk_ActivityEntity entity, Mk_ActivityProductEntity productEntity, List<Mk_ActivityConditionEntity> conditionEntities,bool isFirst)
        {

            string msg = "";

            DbConnection con = ODA.CrerateConnection();
            con.Open();
            DbTransaction dbTransaction = con.BeginTransaction();
            try
            {
                decimal iMainId = entity.Id;
                // When isFirst is false the header is not touched, and entity.Id must already be
                // the stored header id.
                if (isFirst)//第一次保存后再进行编辑更新
                {
                    if (iMainId > 0)
                    {
                        msg = Activity_Edit(entity, dbTransaction);
                    }
                    else
                    {
                         msg = Activity_Insert(entity, dbTransaction);
                    }
                    // Here a header result that does not start with "1" aborts the whole save,
                    // unlike ActivitySave.
                    if (!msg.StartsWith("1")) throw new Exception(msg);
                    iMainId = _c.ToDecimal(msg.Substring(2, msg.Length - 2));
                }
                productEntity.MId = iMainId;
                // msg now holds the product insert result, which is what the method returns; the
                // condition insert results are not kept.
                msg = ActivityProduct_Insert(productEntity, dbTransaction);
                 if (conditionEntities != null && conditionEntities.Count > 0)
                        {
                            ActivityCondition_Dele(_c.ToInt(iMainId.ToString(CultureInfo.InvariantCulture)), dbTransaction);
                            foreach (var de in conditionEntities)
                            {
                                de.Mid = iMainId;
                                ActivityCondition_Insert(de, dbTransaction);
                            }
                        }
               
                dbTransaction.Commit();
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                msg = ex.Message;

            }
            finally
            {
                if (!Utils.IsNull(con) && con.State == ConnectionState.Open)
                {
                    con.Close();
                    con.Dispose();
                }
            }

            return msg;
        }

        #endregion
        #region 促销活动商品编辑
        /// <summary>
        /// 保存促销活动商品
        /// </summary>
        /// <param name="productEntity"></param>
        /// <returns></returns>
        public string ActivityProductEdit(Mk_ActivityProductEntity productEntity)
        {
            DbConnection con = ODA.CrerateConnection();
            con.Open();
            DbTransaction dbTransaction = con.BeginTransaction();
            string msg;
            try
            {
                // Edits a single product row; the transaction lets an exception roll it back, and
                // the method returns the exception's message.
                msg = ActivityProduct_Edit(productEntity, dbTransaction);
                dbTransaction.Commit();
                return msg;
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                return ex.Message;
            }
            finally
            {
                if (!Utils.IsNull(con) && con.State == ConnectionState.Open)
                {
                    con.Close();
                    con.Dispose();
                }
            }
        }
        #endregion
        #region 删除促销活动商品
        /// <summary>
        /// 促销活动的商品的删除
        /// </summary>
        /// <returns></returns>
        public string ActivityProductDelete(string mid, string productId, string flag)
        {

            DbConnection con = ODA.CrerateConnection();
            con.Open();
            DbTransaction dbTransaction = con.BeginTransaction();
            string msg;
            try
            {
                msg = ActivityProduct_Dele(_c.ToInt(mid), _c.ToInt(productId), _c.ToInt(flag), dbTransaction);
                dbTransaction.Commit();
                return msg;
            }
            catch (Exception ex)
            {
                dbTransaction.Rollback();
                return ex.Message;
            }
            finally
            {
                if (!Utils.IsNull(con) && con.State == ConnectionState.Open)
                {
                    con.Close();
                    con.Dispose();
                }
            }
        }
        #endregion

        #region 根据mid(活动主键)查询活动促销信息
        /// <summary>
        ///     根据活动表mid查询促销方式信息表
        /// </summary>
        public DataTable GetActivityConditionInfoByMid(int mid, int flag)
        {
            var pageCount = 0;
            // Goes through GetInfoById on MK_ACTIVITYCONDITION: page 1, page size 100, filtered by
            // mid and the session tenant.
            var strWhereCondition = string.Format(" and mid={0}", mid);
            //编辑
            var dt = GetInfoById(ref pageCount, 1, strWhereCondition, "", "", 100, "MK_ACTIVITYCONDITION");
            // With no rows the method returns this new table, which has no columns.
            var resDt = new DataTable();      
            if (dt.Rows.Count > 0)
            {
              
                var  dtView = dt.DefaultView;
                // The first row's typeid picks the sort key for all rows: "1" sorts by reachqty
                // ascending and anything else by reachamt ascending; e.g. typeid 2 with reachamt
                // 200 and 100 returns the rows ordered 100, 200.
                if (dt.Rows[0]["typeid"].ToString()=="1")
                       dtView.Sort = "reachqty asc";
                   else dtView.Sort = "reachamt asc";

                 // ToTable copies the view into a new table in its sorted order.
                 resDt = dtView.ToTable(); ;  
            }
            return resDt;
        }

        #endregion


        #region 新增活动
        /// <summary>
        /// 新增活动
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="product"></param>
        /// <param name="condition"></param>
        /// <returns>结果</returns>
        public string AddActivity(Mk_ActivityEntity activity,
            Mk_ActivityProductEntity product, List<Mk_ActivityConditionEntity> condition)
        {
            string msg;
            DbConnection con = ODA.CrerateConnection();
            con.Open();
            DbTransaction transaction = con.BeginTransaction();
            try
            {
                //促销主表
                msg = Activity_Insert(activity, transaction);
                //添加成功
                if (msg.StartsWith("1"))
                {
                    // The id is parsed as an int here, unlike the decimal in ActivitySave; e.g.
                    // "1,42" yields 42.
                    int id = _c.ToInt(msg.Substring(2, msg.Length - 2));
                    //促销子表赋值
                    product.MId = id;
                    //促销子表
                    msg = ActivityProduct_Insert(product, transaction);
                    // A failed product insert throws, so the header insert is rolled back as well.
                    if (!msg.StartsWith("1")) throw new Exception(msg);
                    //添加成功
                    if (msg.StartsWith("1"))
                    {
                        //将值插入mk_activitycondition
                        for (int i = 0; i < condition.Count; i++)
                        {
                            // Each condition gets the header id. msg ends as the last condition
                            // insert's result, or the product insert's when the list is empty, and
                            // a null list throws and rolls back.
                            condition[i].Mid = id;
                            msg = ActivityCondition_Insert(condition[i], transaction);
                        }
                        //MK_ActivityCondition活动促销方式表有赋值操作  
                    }
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                // Returns the exception message directly; the finally block still closes the
                // connection.
                return ex.Message;
            }
            finally
            {
                if (!Utils.IsNull(con) && con.State == ConnectionState.Open)
                {
                    con.Close();
                    con.Dispose();
                }
            }
            return msg;


        }
        #endregion
        /// <summary>
        /// 保存编辑促销活动
        /// </summary>
        /// <param name="product"></param>
        /// <param name="activity"></param>
        /// <param name="condition"></param>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string SaveActivity(Mk_ActivityProductEntity product, Mk_ActivityEntity activity, List<Mk_ActivityConditionEntity> condition, int mid)
        {

            DbConnection con = ODA.CrerateConnection();
            con.Open();
            DbTransaction dbTransaction = con.BeginTransaction();
            try
            {
                // 更新活动主表
                string msg = Activity_Edit(activity, dbTransaction);

                //删除活动子表主键为mid的内容
                msg = ActivityProduct_Dele(_c.ToInt(product.MId), 0, _c.ToInt(activity.Flag), dbTransaction);
                // The product delete must return text starting with "1", otherwise the header edit
                // is rolled back too.
                if (!msg.StartsWith("1")) throw new Exception(msg);
                //更新活动子表
                msg = ActivityProduct_Insert(product, dbTransaction);
                if (!msg.StartsWith("1")) throw new Exception(msg);
                //删除活动条件表主键为mid的内容
                msg = ActivityCondition_Dele(mid, dbTransaction);

                //更新活动条件表
                foreach (var de in condition)
                {
                    // Conditions are inserted with the Mid they already carry; unlike
                    // ActivitySave, this method does not assign it.
                    msg = ActivityCondition_Insert(de, dbTransaction);
                }

                dbTransaction.Commit();
                // Returns the last condition insert's result, or the condition delete's when the
                // list is empty.
                return msg;
            }

            catch (Exception ex)
            {
                dbTransaction.Rollback();
                return ex.Message;
            }
            finally
            {
                if (!Utils.IsNull(con) && con.State == ConnectionState.Open)
                {
                    con.Close();
                    con.Dispose();
                }
            }



        }
        /// <summary>
        /// 删除促销活动
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DelInfo(int id)
        {
            DbConnection con = ODA.CrerateConnection();
            con.Open();
            DbTransaction dbTransaction = con.BeginTransaction();
            try
            {
                //删除活动条件表主键为mid的内容
                string msg = ActivityCondition_Dele(id, dbTransaction);
                if (msg.StartsWith("1"))
                {
                    //删除活动子表主键为mid的内容
                    msg = ActivityProduct_Dele(id, 0, 1, dbTransaction);//删除所有
                    if (msg.StartsWith("1"))
                    {
                        //修改主表
                        msg = Activity_delete(id.ToString(), dbTransaction);
                        // Commit runs only after all three steps; when an earlier step does not
                        // return "1", its text is returned without Commit or Rollback being called
                        // here.
                        dbTransaction.Commit();
                    }
                }

                return msg;
            }

            catch (Exception ex)
            {
                dbTransaction.Rollback();
                return ex.Message;
            }
            finally
            {
                con.Close();
            }

        }

        /// <summary>
        /// 根据商品prodid查询图片
        /// </summary>
        /// <param name="prodid"></param>
        /// <returns></returns>
        public DataTable GetImg(int prodid)
        {
            IPageDataHandle dh = new DataHandleHelper();
            var templatetotalCount = 0;
            // Unlike the other reads, this builds the whole condition itself instead of appending
            // to a caller's text.
            var strWhereCondition = string.Format("and rentid={0} and chainid={1} and prodid={2} ", LoginHelper.RentID, LoginHelper.ChainId,prodid);
            // Only page 1 is requested and no page size argument is passed; the count written to
            // templatetotalCount is discarded.
            var dt = dh.GetDataObject("BAS_IMGURL", ref templatetotalCount, 1, strWhereCondition, "", "", "查找图片");
            return dt;
        }

    }
}
