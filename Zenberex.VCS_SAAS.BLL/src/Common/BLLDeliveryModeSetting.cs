/*
 * Reads and replaces one store's delivery-mode mappings, always scoped to the rent and chain ids
 * from LoginHelper. Both public methods check that every value put into the SQL text parses as a
 * long, and reject the request otherwise. SaveSetting deletes the store's rows and inserts the
 * dictionary's pairs in one transaction, on a connection it opens and closes itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Interface.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    /// <summary>
    /// 送货方式设置
    /// </summary>
    public class BLLDeliveryModeSetting
    {
        private OracleDataAccess oracleDataAccess;
        private IPageDataHandle iPageDataHandle;

        /// <summary>
        /// 初始化方法
        /// </summary>
        public BLLDeliveryModeSetting()
        {
            oracleDataAccess = OracleDataAccess.CreateDataAccess();
            iPageDataHandle = new DataHandleHelper();
        }

        /// <summary>
        /// 获得送货方式列表
        /// </summary>
        /// <param name="storeId">仓库ID</param>
        /// <returns>返回数据列表</returns>
        public DataTable GetDeliverySettingTable(String storeId)
        {
            // A null, empty or non-numeric id returns null, the same result as a failed query, so
            // callers cannot tell the two apart.
            if (!IsNumber(storeId))
            {
                return null;
            }

            // storeId is placed unquoted into the SQL, so the IsNumber check above is what keeps
            // it a plain number.
            var sql = string.Format(@" select * from STK_DELIVERSETTING t where t.threestoreid={0} and t.rentid={1} and t.chainid={2}",
                storeId, LoginHelper.RentID, LoginHelper.ChainId);

            try
            {
                var dataset = oracleDataAccess.ExecuteDataSet(sql);
                if (dataset != null && dataset.Tables.Count > 0)
                {
                    return dataset.Tables[0];
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 保存1API送货方式
        /// </summary>
        /// <param name="dictionary">送货方式</param>
        /// <param name="storeId">仓库ID</param>
        /// <returns>返回保存结果</returns>
        public string SaveSetting(Dictionary<string, string> dictionary, String storeId)
        {
            // An empty dictionary returns "0" without touching the database, so the existing
            // settings stay.
            if (dictionary.Count > 0)
            {
                // Keys become Deliverid and values Threedeliverid; a single non-numeric entry
                // rejects the whole save.
                if (!IsNumber(storeId) || dictionary.Any(item => !IsNumber(item.Key) || !IsNumber(item.Value)))
                {
                    return "-1";
                }

                var query = string.Format(@" delete STK_DELIVERSETTING t where t.threestoreid={0} and t.rentid={1} and t.chainid={2}",
                    storeId, LoginHelper.RentID, LoginHelper.ChainId);

                // 删除与插入在同一事务中：插入失败时关闭连接即回滚，原设置仍在
                var conn = oracleDataAccess.CrerateConnection();
                conn.Open();
                var tran = conn.BeginTransaction();
                try
                {
                    var result = oracleDataAccess.ExecuteNonQuery(tran, query);

                    if (result != -1)
                    {
                        // All inserts go in one PL/SQL block; two entries give "begin insert ...;
                        // insert ...;end;".
                        var execSql = "begin";

                        foreach (var item in dictionary)
                        {
                            execSql += string.Format(@" insert into STK_DELIVERSETTING(Deliverid,Threedeliverid,RENTID,Chainid,Threestoreid) values({0},{1},{2},{3},{4});", item.Key, item.Value, LoginHelper.RentID, LoginHelper.ChainId, storeId);
                        }

                        execSql += "end;";

                        result = oracleDataAccess.ExecuteNonQuery(tran, execSql);
                        // Only a reported result of 1 commits; any other value returns "-1"
                        // without committing.
                        if (result == 1)
                        {
                            tran.Commit();
                            return "1";
                        }

                        return "-1";
                    }

                    return "-1";
                }
                catch (Exception e)
                {
                    // The exception text is returned in place of a status code, so any value other
                    // than "1", "0" or "-1" means an error.
                    return e.Message;
                }
                finally
                {
                    conn.Close();
                }
            }

            return "0";
        }

        /// <summary>
        /// With its default settings, long.TryParse accepts a leading sign and surrounding spaces,
        /// so "-5" and " 7" both pass.
        /// </summary>
        private static bool IsNumber(string value)
        {
            long number;
            return long.TryParse(value, out number);
        }
    }
}
