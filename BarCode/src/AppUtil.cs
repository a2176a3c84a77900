/*
 * Holds the barcode app's runtime settings and its label-printing helpers. Most settings are read
 * from _appSettings, an in-memory copy of appSettings that SaveConfig updates together with the
 * executable's config file. LorsaNexSoaUrl, EpcSoaUrl and a few flags still read
 * ConfigurationManager.AppSettings directly, so they don't see values saved at runtime. Setting
 * CurrentChainId clears the cached company id and mall domain, saves the chain and asks the
 * data-center service to refill both. GenBarCodePrintTable then writes those cached values into
 * each row's QR links and repeats each row by its print count.
 */
using System;
using System.Windows.Forms;
using XFrame.Core;
using XFrame.Util;
using System.Configuration;
using System.IO;
using System.Collections.Generic;
using System.Data;
using Zenberex.BelreMex.Contract.Data;
using System.Text.RegularExpressions;
using Stimulsoft.Report;
using BarCode.Entity;
namespace BarCode
{
    public static class AppUtil
    {
        #region 常量定义
        public static readonly Regex REG_INCLUDE_CHN = new Regex(@"[\u4E00-\u9FA5]+"); 
        /// <summary>
        /// Relative to the app folder; GetStyleSaveFolder appends one of these two depending on the
        /// bill type code.
        /// </summary>
        public const string LABEL_MODEL_FOLDER_DIV = "labelModel/div";
        public const string LABEL_MODEL_FOLDER_PART = "labelModel/part";
        public const string LABEL_MODEL_FOLDER_COMPILED = "CompiledReports";
        #endregion

        #region 系统参数
        /// <summary>
        /// Cached company id. It stays 0 until GetCompanyByCurrentChain succeeds and is reset to 0
        /// whenever the chain changes.
        /// </summary>
        private static int _currentZenberexId = 0;
        /// <summary>
        /// Cached mall domain. It stays empty until the chain lookup succeeds.
        /// </summary>
        private static string _currentMallDomain =  string.Empty;
        // Mono 下 ConfigurationManager.AppSettings 只读且不重读保存后的文件：运行中的配置值读写这里
        private static System.Collections.Specialized.NameValueCollection _appSettings = new System.Collections.Specialized.NameValueCollection(ConfigurationManager.AppSettings);

        /// <summary>
        /// App服务链接
        /// </summary>
        public static string LorsaNexSoaUrl
        {
            get{
                    try
                    {
                        // Reads the static ConfigurationManager collection, not _appSettings, so a
                        // value saved with SaveConfig during this run is not seen. A missing key
                        // gives null; the empty string comes back only when the read throws.
                        string url =
                            ConfigurationManager.AppSettings["LorsaNex.SOA.URL"];
                        return url;
                    }
                    catch 
                    { 
                        return ""; 
                    }
            }
        }

     
        public static string BarCodeSoaUrl
        {
            get 
            {
                    try
                    {
                        // Reads the runtime copy, so a value saved earlier in this run is
                        // returned.
                        string url =
                            _appSettings["BarCode.SOA.URL"];
                        return url;
                    }
                    catch 
                    { 
                        return ""; 
                    }
                }
        }

        /// <summary>
        /// epc yzm url
        /// </summary>
        public static string EpcSoaUrl {
            get {
                try {
                    return ConfigurationManager.AppSettings["EPC.SOA.URL"];
                }catch {
                    return string.Empty;
                }
 
            }
        }


        public static string LocalToken
        {
            get
            {
                 try
                    {
                        string token =
                            _appSettings["LoginToken"];
                        return token;
                    }
                    catch
                    {
                        return "";
                    }
            }
            set
            {
                // A null value throws at ToString before SaveConfig runs. SaveConfig's false
                // result on a failed save is not passed on.
                SaveConfig("LoginToken", value.ToString());
            }
        }


        public static void WriteLog(string log)
        {
            if (!_c.IfNull(ConfigurationManager.AppSettings["IsWriteLog"]).Equals("1", StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }
        }
        #endregion

        #region 配置系统参数(config)
        public static int CurrentRentId
        {
            get
            {
                return _c.ToInt(_appSettings["Rent"]);
            }
            set
            {
                SaveConfig("Rent", value.ToString());
            }
        }

        /// <summary>
        /// 连锁id,不同的连锁id 获取的商品是不同的，兼容 连锁版与云版
        /// </summary>
        public static int CurrentChainId
        {
            get
            {
                return _c.ToInt(_appSettings["Chain"]);
            }
            set
            {
                // The caches are cleared first, so a failed lookup leaves 0 and an empty domain
                // rather than the previous chain's values.
                _currentMallDomain = string.Empty;
                _currentZenberexId = 0;
                // SaveConfig updates _appSettings before it writes the file, so the lookup below
                // reads the new chain id through CurrentChainId even when the file write fails.
                SaveConfig("Chain", value.ToString());
                GetCompanyByCurrentChain();
            }
        }





        public static string CurrentUserCode
        {
            get
            {
                return _c.IfNull(_appSettings["Code"]);
            }
            set
            {
                SaveConfig("Code", value.ToString());
            }
        }


        /// <summary>
        /// 在什么地方进行隔离
        /// 对于 汽配电商，同一个电话，或者用户名称都是可以重复，但是xpartid是不同的
        /// 那么就应该在xpartid上进行隔离
        /// </summary>
        public static int CurrentZenberexId {

            get {
                // Has no setter; only GetCompanyByCurrentChain assigns the backing field.
                return _currentZenberexId;
            }
        
        }

        public static string CurrentMallDomain {
            get { return _currentMallDomain; }
        }

        #endregion

        #region 读取或保存app的配置参数


        public static IDBSetting EnsuretheDBSetting
        {
            get
            {
                IDBSetting setting;
                try
                {
                    // The file is read again on every get. Any failure in building the path or
                    // parsing the XML yields a default MsSQLDBSetting, so the getter does not
                    // throw.
                    string fullpath = FileUtil.CombinePath(EnvironmentUtil.FolderPath4App, "config/EnsuretheDBSetting.config");
                    setting = _c.XmlFile2Object<MsSQLDBSetting>(fullpath);

                }
              
                catch
                {
                    setting = new MsSQLDBSetting();
                }
                return setting;
            }
            set
            {
                // Only MsSQLDBSetting values are written; any other IDBSetting implementation is
                // ignored without an error.
                if (value is MsSQLDBSetting)
                {
                    string fullpath = FileUtil.CombinePath(EnvironmentUtil.FolderPath4App, "config/EnsuretheDBSetting.config");
                    _c.Object2XmlFile(value, fullpath);
                }
            }
        }

        #endregion

        #region 规范标签存储名称。即什么样的报表，应该使用什么样的名称

        public static string GetStyleSaveFolder(BillType bt)
        {
            string foldername = EnvironmentUtil.FolderPath4App;
            // "XX" and "STK" map to labelModel/div and every other code maps to labelModel/part;
            // for example, "STK" gives <app>/labelModel/div. A null bt throws here.
            switch (bt.Code)
            {

                case "XX":
                case "STK":
                    foldername = FileUtil.CombinePath(foldername, LABEL_MODEL_FOLDER_DIV);
                    break;
                default:
                    foldername = FileUtil.CombinePath(foldername, LABEL_MODEL_FOLDER_PART);
                    break;
            }
            // The folder is created if missing, so the returned path exists for callers that save
            // templates into it.
            if (!FileUtil.ExistsFolder(foldername)) {
                FileUtil.CreateFolder(foldername);
            }
            return foldername;
        }
        /// <summary>
        /// 打印风格模版
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        public static List<FileInfo> GetPrintStyles(BillType bt)
        {
            // The bill type's folder templates come first, followed by the .mrt files in the app
            // folder itself. A null result from the first search becomes an empty list.
            List<FileInfo> styles = FileUtil.FindFiles(GetStyleSaveFolder(bt), "*.mrt", false);
            if (styles == null)
            {
                styles = new List<FileInfo>();
            }
            //将程序目录下自带的模版文件*.mrt 加入风格模板里
            styles.AddRange(FileUtil.FindFiles(EnvironmentUtil.FolderPath4App, "*.mrt", false));
            return styles;
        }
        #endregion

        #region 保存程序的配置文件(app.config)数据
        /// <summary>
        /// 保存App配置文件的数据
        /// </summary>
        /// <param name="key">关键字</param> 
        /// <param name="value">关键字的值</param>
        public static bool SaveConfig(string key,string value)
        {
            try
            {
                // The runtime copy changes before the file is written, so the in-process value
                // stays updated even when the save fails and false is returned.
                _appSettings[key] = value;
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Settings[key] is null for a key that is not already in the config file, so the
                // assignment throws and the method returns false.
                config.AppSettings.Settings[key].Value = value;
                config.Save();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
        #region
        public static DataTable GenBarCodePrintTable(DataTable source)
        {
            string baId = "";
            if (source == null)
            {
                return null; //预看而已
            }
            // Mono 的 DataGridView 把写入当前行的值留在编辑中(Proposed)，Copy 只取 Current：先结束各行的编辑
            foreach (DataRow row in source.Rows) row.EndEdit();
            // The method works on a copy, so the added columns and link values never reach the
            // caller's table.
            source = source.Copy();
            //计算出打印列表
             bool plus_barcode =source.Columns.Contains("prodcode");
             bool plus_commuid =source.Columns.Contains("prodid");
            //总仓位 id
             bool plus_dd_barcode = source.Columns.Contains("whid");
            //分仓位 id 则生成 仓位统一二维码
             bool plus_dd_sprintbarcode =source.Columns.Contains("stkid");


            if (plus_barcode && !source.Columns.Contains("汽配云统一二维码"))
            {
                source.Columns.Add(new DataColumn("汽配云统一二维码", typeof(string)));
            }
            

            // The store-mall column needs both prodcode and prodid, and the row loop fills it
            // under the same two conditions, so the column exists whenever it is written.
            if (plus_barcode )
            {if (plus_commuid &&
                !source.Columns.Contains("本店电商二维码"))
            {
                source.Columns.Add(new DataColumn("本店电商二维码",typeof(string)));
            }
            }
            // The location QR column needs both whid and stkid.
            if (plus_dd_barcode)
            {if (plus_dd_sprintbarcode &&
                !source.Columns.Contains("仓位统一二维码"))
            {
                source.Columns.Add(new DataColumn("仓位统一二维码", typeof(string)));
            }}

        
            // Read from the static collection; only the exact string "true" turns on the blank-row
            // padding below.
            string _isPrintOneBlankPage = ConfigurationManager.AppSettings["WriteLine"];
            // Clone copies the schema, added columns included, without rows, so ImportRow fits the
            // source rows.
            DataTable toPrintTable = source.Clone();
            foreach (DataRow dr in source.Rows)
            {
                if (plus_commuid)
                {
                    
                    if (plus_barcode)
                    {
                         try
                        {
                            // If the 批次条码 column is missing the read throws, the exception is
                            // swallowed and baId keeps its current value.
                            baId = _c.ToString(dr["批次条码"]);
                        }
                        catch { }
                        // CurrentZenberexId is 0 unless a chain lookup has succeeded.
                        dr["汽配云统一二维码"] = string.Format("https://r.partscloud.example?a=p&pcd={0}&pid={1}&x={2}", dr["prodcode"], dr["prodid"], CurrentZenberexId);
                        if(!string.IsNullOrEmpty(baId))
                        {
                            // A non-empty batch code replaces the link with one that also carries
                            // the batchcode parameter.
                            dr["汽配云统一二维码"] =   string.Format("https://r.partscloud.example?a=p&pcd={0}&pid={1}&x={2}&batchcode={3}", dr["prodcode"], dr["prodid"], CurrentZenberexId, baId);  
                        }
                        // CurrentMallDomain is empty until the chain lookup fills it.
                        dr["本店电商二维码"] = string.Format("http://{0}.partscloud.example?pcd={1}&pid={2}", CurrentMallDomain,
                                                                dr["prodcode"], dr["prodid"]);
                    }

                    

                }

                if (plus_dd_barcode )
                {
                    if (plus_dd_sprintbarcode) {

                        dr["仓位统一二维码"] =
                            string.Format("https://r.partscloud.example?a=hj&id={0}&c={1}&x={2}", dr["whid"], dr["stkid"], CurrentZenberexId);  

                    }
                
                
                }

           

                // Fractional counts round up, so 2.3 gives 3 copies. A count of 0 or less skips
                // the row and adds no blank row.
                decimal printcount = Math.Ceiling(_c.ToDecimal(dr["打印张数"]));
                if (printcount <= 0)
                {
                    continue;
                }
                for (int i = 0; i < printcount; i++)
                {
                    toPrintTable.ImportRow(dr);
                }
                if (_isPrintOneBlankPage == "true"     )
                {
                    //判断配置文件中是否启用了打印空白
                    //空白页判断
                    //如果是奇数，就加一个空行
                    if (printcount % 2 != 0)
                    {
                        // An odd count adds one empty row, so 3 copies become 4 rows and each
                        // item's row total is even.
                        toPrintTable.Rows.Add(toPrintTable.NewRow()); //添加空白页
                    }
                }
            }
            return toPrintTable;
        }
        #endregion 
         

        #region 获取当前连锁的基本信息
       
        private static void GetCompanyByCurrentChain()
        {
            RequestPacket packet = null;

            packet = new RequestPacket("CompanyAction.GetCompanyInfoByChainId");
            // The rent id is read from _appSettings along with the chain id set just before.
            packet.SetParameter("chainid", CurrentChainId);
            packet.SetParameter("rentid", CurrentRentId);

            // 获取数据
            Util.DataCenterServerCaller caller = new Util.DataCenterServerCaller();
            var responsePaket = caller.Entrance(packet);

            // On a state of 0 or less the method returns, leaving the 0 id and empty domain set by
            // the CurrentChainId setter.
            if (responsePaket.State <= 0)
            {
                return;
            }
            // The companyid result becomes the id used in the QR links, and sld becomes the mall
            // domain.
            _currentZenberexId = _c.ToInt(responsePaket.GetResultItemValue("companyid"));
            _currentMallDomain = _c.IfNull( responsePaket.GetResultItemValue("sld"));



        }
        #endregion
       
    }
}
