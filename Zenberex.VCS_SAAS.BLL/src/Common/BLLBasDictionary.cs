/*
 * Reads and rewrites dictionary rows of the fixed type 99 for a tenant and chain. Both readers
 * select the same columns ordered by id descending: one with literal ids of -1, the other with
 * values bound through Oracle parameters. The assignment method replaces a chain's rows of that
 * type in one PL/SQL block. It deletes them, then copies the chosen source rows back under the
 * chain's ids, keeping each source row's id in CODE.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Common;
using XFrame.Util;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLBasDictionary
    {

        /// <summary>
        /// 公共数据访问类	
        /// </summary>
        private readonly OracleDataAccess _oracleDataAccess = OracleDataAccess.CreateDataAccess();
        
        /// <summary>
        ///查询总公司主营数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetMainBusiness()
        {
            // All filter values are literals in the SQL text, so no parameters are passed.
            string strSql = "select b.id as bid,b.name,b.creater,b.typeid,b.code from bas_dictionary b where b.chainid=-1 and b.rentid=-1 and b.typeid=99 order by b.id desc";
            DataTable dt = _oracleDataAccess.ExecuteDataTable(strSql, null);
            return dt;
        }
        /// <summary>
        /// 查询连锁店主营信息
        /// </summary>
        /// <param name="rentId"></param>
        /// <param name="chainId"></param>
        /// <returns></returns>
        public DataTable GetMainBusiness(string rentId, string chainId)
        {
            // Same columns and order as the parameterless overload, but scoped to the given chain
            // and tenant, whose values are passed as strings.
            string strSql = "select b.id as bid,b.name,b.creater,b.typeid,b.code from bas_dictionary b where b.chainid=:chainid and b.rentid=:rentid and b.typeid=99 order by b.id desc";
            //变量参数传值时格式
            OracleParameter[] prams = new OracleParameter[] {
                                         new OracleParameter(":chainid",chainId),
                                         new OracleParameter(":rentid",rentId),
                     };
            DataTable dt = _oracleDataAccess.ExecuteDataTable(strSql, prams);
            return dt;
        }
        /// <summary>
        /// sas业务分配
        /// </summary>
        /// <param name="rentId"></param>
        /// <param name="chainId"></param>
        /// <param name="code">需要分配的业务id串</param>
        /// <param name="userId">登录人id</param>
        /// <returns></returns>
        public int ChainBusinessAdd(string rentId, string chainId, string code,string userId)
        {
            // The delete and insert sit in one anonymous block, so both go to the server in a
            // single call with the delete first. A repeated call therefore leaves one copy of each
            // chosen row rather than piling up duplicates. Duplicate ids in the list collapse too,
            // since "in (5,5)" selects row 5 once.
            string sql = @"
                  begin
                    delete bas_dictionary
                   where RENTID = {0}
                     and CHAINID = {1}
                     and typeid = 99;
                      insert into bas_dictionary
                        (NAME,
                         RENTID,
                         CHAINID,
                         CREATER,
                         CREATEDATE,
                         TYPEID,
                         PYCODE,
                         WBCODE,
                         CODE,
                         REMARK)
                        select b.name,
                               {0},
                               {1},
                               {2},
                               sysdate,
                               b.typeid,
                               b.pycode,
                               b.wbcode,
                               b.id,
                               '主营方式'
                          from bas_dictionary b    where b.id in ({3});
                    end;
                    ";
            // Splits on commas, trims spaces and single quotes, and keeps only non-empty all-digit
            // tokens. For example, "12, '34',ab,,5" becomes "12,34,5", and null or "" becomes an
            // empty string.
            string ids = string.Join(",", (code ?? string.Empty).Split(',')
                                              .Select(s => s.Trim().Trim('\''))
                                              .Where(s => s.Length > 0 && s.All(char.IsDigit)));
            // An empty id list becomes the literal null, so "in (null)" matches nothing. The
            // delete still runs, and the chain ends with no rows of this type. The returned int is
            // whatever ExecuteNonQuery reports for the block.
            int i = _oracleDataAccess.ExecuteNonQuery(string.Format(sql, _c.ToInt(rentId), _c.ToInt(chainId), _c.ToInt(userId), ids.Length > 0 ? ids : "null"));
            return i;
        }
    }
}
