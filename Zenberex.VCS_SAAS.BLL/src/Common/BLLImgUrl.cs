/*
 * Stores and reads image records for products and for cars through stored procedures, with
 * separate insert, lookup and delete procedures for each kind, plus a delete for a name-tree
 * image. Methods either take tenant, chain and user IDs explicitly or read them from LoginHelper,
 * and the short overloads forward those LoginHelper values to the explicit ones. Every procedure
 * call passes an object array whose values start at index 1, together with a log string of time
 * and operator ID. The constructor chosen decides which data access instance all the calls share.
 */
using Zenberex.VCS_SAAS.Common;
using System;
using System.Data;
using System.Data.OracleClient;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.DAL;
using Zenberex.VCS_SAAS.Interface.Common;
using XFrame.Util;
using XFrame.DbBase;

namespace Zenberex.VCS_SAAS.BLL.Common
{
    public class BLLImgUrl
    {
        /// <summary>
        /// Set only by a constructor, and every method uses whichever instance was created there.
        /// </summary>
        OracleDataAccess oracleDataAccess;
        public BLLImgUrl(string strRentId)
        {
            // The tenant ID string goes through _c.ToInt before being handed to CreateDataAccess
            // together with the literal 1.
            oracleDataAccess = OracleDataAccess.CreateDataAccess(_c.ToInt(strRentId), 1); 
        }
        public BLLImgUrl()
        {
            oracleDataAccess = OracleDataAccess.CreateDataAccess(); 
        }
        public string AddImg(string userId, string rentId, string chainId, string prodId, string fileUrl,string fileName)
        {
            // Slot order follows the procedure, not the method signature: fileUrl is in slot 4,
            // userId in slot 5 and fileName in slot 6.
            object[] objPara = new object[7];
            objPara[1] = rentId;
            objPara[2] = chainId;
            objPara[3] = prodId;
            objPara[4] = fileUrl;
            objPara[5] = userId;
            objPara[6] = fileName;

            string strOperateLog = "  操作时间：" + DateTime.Now + "。";
            // The operator recorded in the log is the userId argument, not LoginHelper.UserId, so
            // callers passing explicit IDs are the ones logged.
            strOperateLog += "操作者ID：" + userId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_imgurl_insert", "添加配件图片" + strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }
        /// <summary>
        /// Fills user, tenant and chain from LoginHelper, so it needs a logged-in session; for
        /// example, AddImg("42", url, name) becomes AddImg(UserId, RentID, ChainId, "42", url,
        /// name).
        /// </summary>
        public string AddImg(string prodid, string url,string name)
        {
            return AddImg(LoginHelper.UserId, LoginHelper.RentID, LoginHelper.ChainId, prodid, url,name);
        }
        /// <summary>
        /// Delegates to GetProductImages with the logged-in tenant and chain.
        /// </summary>
        public DataTable getImgInfoByProdid(string prodid)
        {
            return GetProductImages(prodid, LoginHelper.RentID, LoginHelper.ChainId);
        }
        public DataTable GetProductImages(string prodId, string rentId, string chainId)
        {
            object[] objPara = new object[4];
            objPara[1] = rentId;
            objPara[2] = chainId;
            objPara[3] = prodId;
            string strOperateLog = " 操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "产品ID：" + prodId;
            // Only the first result table is returned.
            return oracleDataAccess.ExecuteDataSet("Up_imgurl_GETINFO", "通过配件id获取图片信息" + strOperateLog, objPara).Tables[0];
        }
        /// <summary>
        /// Same slot layout as GetProductImages (tenant, chain, ID) but queries the car image
        /// procedure, with tenant and chain always taken from LoginHelper.
        /// </summary>
        public DataTable getImgInfoByCarsid(string carsid)
        {
            object[] objPara = new object[4];
            objPara[1] = LoginHelper.RentID;
            objPara[2] = LoginHelper.ChainId;
            objPara[3] = carsid;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "产品ID：" + carsid;
            return oracleDataAccess.ExecuteDataSet("Up_Carsimgurl_GETINFO", "通过配件id获取图片信息" + strOperateLog, objPara).Tables[0];
        }
     
        /// <summary>
        /// Same procedure and slot order as GetProductImages with explicit tenant and chain IDs, so
        /// either method gives the same rows for the same arguments.
        /// </summary>
        public DataTable getImgInfoByProdid(string prodid,string RentID,string ChainID)
        {
            object[] objPara = new object[4];
            objPara[1] = RentID;
            objPara[2] =ChainID;
            objPara[3] = prodid;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "产品ID：" + prodid;
            return oracleDataAccess.ExecuteDataSet("Up_imgurl_GETINFO", "通过配件id获取图片信息" + strOperateLog, objPara).Tables[0];
        }
        
        /// <summary>
        /// Looks up a single image by its own ID rather than by product.
        /// </summary>
        public DataTable getImageInfoById(string id)
        {
            object[] objPara = new object[2];
            objPara[1] = id;
            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "图片ID：" + id;
            return oracleDataAccess.ExecuteDataSet("Up_imgurl_GETINFObyid", "通过配件id获取图片信息" + strOperateLog, objPara).Tables[0];
        }

        public string DeleteImgInfo(string imgId)
        {
            object[] objPara = new object[2];
            // The image ID goes through _c.ToInt here, whereas DeleteNameTreeImgInfo and
            // DeleteCaridInfo pass their ID string unchanged.
            objPara[1] = _c.ToInt(imgId);
          
            string strOperateLog="   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "被删除的图片ID：" + imgId;
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_imgUrl_Delete", strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }

        public string DeleteNameTreeImgInfo(string imgId)
        {
            object[] objPara = new object[2];
            objPara[1] = imgId;
            
            string strOperateLog="   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "被删除的图片ID：" + imgId;
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_imgNameTreeurl_Delete", strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }
        /// <summary>
        /// Mirrors the short AddImg overload: tenant, chain and user come from LoginHelper, and
        /// slots 5 and 6 hold user ID and file name.
        /// </summary>
        public string AddCarsImg(string carid, string url,string name)
        {
            object[] objPara = new object[7];
            objPara[1] = LoginHelper.RentID;
            objPara[2] = LoginHelper.ChainId;
            objPara[3] = carid;
            objPara[4] = url;
            objPara[5] = LoginHelper.UserId;
            objPara[6] = name;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_Carsimgurl_insert", "添加配件图片" + strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }
        /// <summary>
        /// Deletes through up_Cariurl_Delete with the car ID as the only parameter, and the result
        /// comes back as a string.
        /// </summary>
        public string DeleteCaridInfo(string carsid)
        {
            object[] objPara = new object[2];
            objPara[1] = carsid;

            string strOperateLog = "   操作时间：" + DateTime.Now + "。";
            strOperateLog += "操作者ID：" + LoginHelper.UserId + "。";
            strOperateLog += "被删除的图片ID：" + carsid;
            string strResult = oracleDataAccess.ExecuteNonQuery
                        ("up_Cariurl_Delete", strOperateLog, "rMessage", objPara).ToString();
            return strResult;
        }
    }
}
