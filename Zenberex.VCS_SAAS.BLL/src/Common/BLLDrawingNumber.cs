/*
 * Keeps the alternate drawing numbers of products in bas_drawingNumber. Listing goes through the
 * paged data handler, and each write sends one PL/SQL anonymous block, built as a string with
 * bound parameters, in a single call. Adding or deleting a number rebuilds
 * bas_product.DrawingNumbers as a comma-separated list ordered by id; for example, rows 5 "A1" and
 * 7 "B2" give "A1,B2". Setting the default flags one row and copies its number into
 * bas_product.drawingno. One constructor scopes both helpers to a given tenant; the other uses the
 * defaults.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
using Zenberex.VCS_SAAS.Common;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLDrawingNumber
    {
        readonly OracleDataAccess _oracleDataAccess;
        readonly IPageDataHandle _iPageDataHandle;
        public BLLDrawingNumber(string strRentId)
        {
            // Both helpers receive the same tenant and the same literal 1, so lists and writes
            // reach the same data.
            _oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1);
            _iPageDataHandle = new DataHandleHelper(strRentId, 1);
        }
        public BLLDrawingNumber()
        {
            _oracleDataAccess = OracleDataAccess.CreateDataAccess();
            _iPageDataHandle = new DataHandleHelper();
        }

        public DataTable GetDrawingNumberList(ref int pageCount, int pageIndex, string condition, string sortField, string sortDirectory)
        {
            DataTable dt = _iPageDataHandle.GetDataObject("bas_drawingNumber", ref pageCount, pageIndex, condition, sortField, sortDirectory, "浏览图号");
            return dt;
        }

        /// <summary>
        /// 设置备用图号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool SetDefaultDrawingNumber(int id,int productId, string updateBy)
        {
            // The block first clears isDefault on every number of the product within the tenant
            // and chain, then sets it on the chosen id. Doing these in the other order would reset
            // the chosen row to 0. If no bas_users row matches updateBy, the select into fails and
            // the block stops before any update.
            var sb = new StringBuilder();
            sb.Append("declare userName  varchar2(100);");
            sb.Append("begin ");
            sb.Append("select username into userName from bas_users where userid = :updateBy;");
            sb.Append("update bas_drawingNumber set isDefault=0,updateTime=sysdate,updateBy=userName where rentId=:rentId and chainId=:chainId and productId=:productId;");
            sb.Append("update bas_drawingNumber set isDefault=1,updateTime=sysdate,updateBy=userName where id=:id;");
            sb.Append("update bas_product set drawingno=(select drawingnumber from bas_drawingNumber where id=:id) where id=:productId;");
            sb.Append("end;");
            var oracleParameters = new List<OracleParameter>()
                {
                    new OracleParameter(":id", id),
                    new OracleParameter(":productId", productId),
                    new OracleParameter(":updateBy", updateBy),
                     new OracleParameter(":rentId", LoginHelper.RentID),
                     new OracleParameter(":chainId", LoginHelper.ChainId)
                };
            // Returns true only when ExecuteNonQuery reports a count above zero.
            return _oracleDataAccess.ExecuteNonQuery(sb.ToString(), oracleParameters.ToArray()) > 0;
        }

        /// <summary>
        /// 删除备用图号
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteDrawingNumber(int id)
        {
            var sb = new StringBuilder();
            sb.Append("declare vRentId  integer; vChainId integer; vProductId integer;");
            sb.Append("begin ");
            // The product, tenant and chain are read from the row before it is deleted, because
            // the rebuild below needs them afterward. If the id does not exist, the select into
            // fails.
            sb.Append("select productId,rentId,chainId into vProductId,vRentId,vChainId from bas_drawingNumber where id=:id;");
            sb.Append("delete from  bas_drawingNumber where id=:id; ");
            // This runs after the delete, so the removed number drops out of the list. If no
            // numbers remain, listagg yields null.
            sb.Append(" update bas_product set DrawingNumbers =(select listagg( drawingnumber, ',' ) within group ( order by id )  from bas_drawingnumber \r\n             where rentId = vRentId and chainId = vChainId and ProductId = vProductId) where id = vProductId;");
            sb.Append("end;");
            var oracleParameters = new List<OracleParameter>()
                {
                    new OracleParameter(":id", id)
                };
            return _oracleDataAccess.ExecuteNonQuery(sb.ToString(), oracleParameters.ToArray()) > 0;
        }

        /// <summary>
        /// 新增备用图号
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="drawingNumber"></param>
        /// <param name="createBy"></param>
        /// <returns></returns>
        public bool AddDrawingNumber(int productId, string drawingNumber, string createBy)
        {
            var sb = new StringBuilder();
            sb.Append("declare userName  varchar2(100);");
            sb.Append("begin ");
            sb.Append("select username into userName from bas_users where userid = :createBy;");
            // The id comes from seq_drawingnumber_id. Create time and update time both get
            // sysdate, and both user columns get the looked-up user name.
            sb.Append(@"insert into bas_drawingnumber(ID,DRAWINGNUMBER,PRODUCTID,RENTID,CHAINID,CREATETIME,UPDATETIME,CREATEBY,UPDATEBY)
                values(seq_drawingnumber_id.nextval,:drawingNumber,:productId,:rentId,:chainId,sysdate,sysdate,userName,userName);");
            // This runs after the insert, so the new number is part of the rebuilt list.
            sb.Append(" update bas_product set DrawingNumbers =(select listagg( drawingnumber, ',' ) within group ( order by id )  from bas_drawingnumber \r\n             where rentId = :rentId and chainId = :chainId and ProductId = :productId) where id = :productId;");
            sb.Append("end;");

            // :productId, :rentId and :chainId each appear more than once in the block, and one
            // parameter object serves every use.
            var oracleParameters = new List<OracleParameter>()
                {
                    new OracleParameter(":productId", productId),
                    new OracleParameter(":drawingNumber", drawingNumber),
                    new OracleParameter(":createBy", createBy),
                      new OracleParameter(":rentId", LoginHelper.RentID),
                     new OracleParameter(":chainId", LoginHelper.ChainId)
                };
            return _oracleDataAccess.ExecuteNonQuery(sb.ToString(), oracleParameters.ToArray()) > 0;
        }
    }
}
