/*
 * Sends invoice tax numbers from the local tab_hastax table to the ERP service in batches and
 * marks each accepted batch as synced. Showing the form runs SyncTicketno, which checks the
 * database setting, reads the pending rows, and then loops over batches: each row becomes one
 * dictionary, the batch goes out through UpdateSale, and on success an update sets syncState to 1
 * for the collected xtlsh values. The instance counters drive the progress bar and status text,
 * which ResultRefresh pushes to the label between batches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using XFrame.Win.Forms;
using XFrame.Util;
using XFrame.Data;
using System.Threading.Tasks;


namespace BarCode.Forms
{
    public partial class EnsureSyncTicketno : BaseForm
    {
        /// <summary>
        /// Created on first access, so a logger is only built once something is logged.
        /// </summary>
        JLogger _logger;
        public JLogger Logger
        {
            get
            {
                if (_logger == null)
                {
                    _logger = new JLogger("BelreMex.EnsureSyncTicketno");
                }

                return _logger;
            }
        }        
        /// <summary>
        /// Rcount is the number of pending rows, CurrentRows how many have been sent so far, and
        /// SuccessCount how many belong to accepted batches; all start at zero for each form and
        /// are only increased in SyncTicketno.
        /// </summary>
        private int Rcount { get; set; }
        private int CurrentRows { get; set; }
        private int SuccessCount { get; set; }
        public EnsureSyncTicketno()
        {
            InitializeComponent();
        }
        private void EnsureSyncTicketno_Shown(object sender, EventArgs e)
        {
            SyncTicketno();
        }
        public void SyncTicketno()
        {
            var dbSetting = AppUtil.EnsuretheDBSetting;
            if(dbSetting == null ||string.IsNullOrEmpty(dbSetting.Database)||string.IsNullOrEmpty(dbSetting.Server))
            {
                MessageBox.Show("请先完成配置数据库");
                this.Close();
                return;
            }            
            XFrame.DB.DBHelper currentDBHelper = new XFrame.DB.DBHelper(XFrame.DB.DbProvider.MSSQL_SqlClient, AppUtil.EnsuretheDBSetting.ToString());
            // Pending rows have a syncState other than 1, an xsdh that starts with neither RS nor
            // SE, and a non-empty tax_number and xsdh; orderType is the first two characters of
            // xsdh.
            string sql = string.Format(@"select t.xtlsh,t.xsdh,t.khdm,t.tax_number,t.syncState,t.invoiceamt,SUBSTRING(t.xsdh,1,2) orderType from tab_hastax t 
where t.syncState<>1 and SUBSTRING(t.xsdh,1,2)<>'RS' and SUBSTRING(t.xsdh,1,2)<>'SE' and isnull(t.tax_number,'')<>'' and isnull(t.xsdh,'')<>'' ");
            // a is the batch size and b the batch count: with 45 pending rows, 45/20 = 2.25 rounds
            // up to 3 batches of 20, 20 and 5, and the break on Rcount ends the last batch after k
            // = 5.
            int a = 20;
            int b = 0;
            DataTable data = currentDBHelper.ExecuteDataTable(sql);
 
            if (data == null || data.Rows.Count == 0)
            {
                MessageBox.Show("没有需要同步的数据！");
                this.Close();
                return;
            }
            ResultRefresh("开始同步......");
            System.Windows.Forms.Application.DoEvents();
            Rcount = data.Rows.Count;
            double t = (double)Rcount / (double)a;
            b = (int)Math.Ceiling(t);
            this.progressBar1.Maximum = Rcount;
            try
            {               
                for (int i = 0; i < b; i++)
                {
                    List<Dictionary<string,object>> sales = new List<Dictionary<string,object>>();
                    string strProductIds = string.Empty;
                    int k;
                    for (k = 0; k < a; k++)
                    {
                        if ((CurrentRows + k) >= this.Rcount)
                            break;

                        DataRow dr = data.Rows[CurrentRows + k];
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        dic["docno"] = XFrame.Util._c.IfNull(dr["xsdh"]).Trim();
                        dic["ordertype"] = XFrame.Util._c.IfNull(dr["orderType"]);
                        dic["custcode"] = XFrame.Util._c.IfNull(dr["khdm"]).Trim();
                        dic["ticketno"] = XFrame.Util._c.IfNull(dr["tax_number"]).Trim();
                        dic["invoiceamt"] = XFrame.Util._c.ToDecimal(dr["invoiceamt"]).ToString();
                        sales.Add(dic);
                        // Only xtlsh values that parse as long go into the syncState update, so a
                        // row whose xtlsh does not parse is sent to the service but not marked.
                        long productId;
                        if (long.TryParse(XFrame.Util._c.IfNull(dr["xtlsh"]).Trim(), out productId))
                            strProductIds += productId + ",";
                    }
                    if (sales.Count == 0)
                        break;
                    // UpdateSale either returns true or throws, so a rejected batch ends the whole
                    // loop in the catch block, and batches accepted before it stay marked as
                    // synced.
                    if (UpdateSale(sales))
                    {
                        SuccessCount += sales.Count;
                        string sqlUpdate = string.Format("update tab_hastax set syncState=1 where xtlsh in ({0})", strProductIds.TrimEnd(new char[]{','}));
                        currentDBHelper.Execute(sqlUpdate);
                    }
                   
                    this.CurrentRows += sales.Count;
                    this.progressBar1.Value = this.CurrentRows;
                    ResultRefresh(string.Format("同步进行中......    {0}/{1}",this.CurrentRows,this.Rcount));
                    System.Windows.Forms.Application.DoEvents();

                }
                ResultRefresh(string.Format("【同步结束】总数:{0},成功:{1},失败:{2}", this.Rcount, this.SuccessCount, this.CurrentRows - this.SuccessCount));

            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }
        protected void ResultRefresh(string txt)
        {
            // A background task Invokes the label change back onto the UI thread; the DoEvents
            // calls after ResultRefresh let the busy UI thread process it.
            Task.Factory.StartNew(() =>
            {
                this.Invoke(new MethodInvoker(()=>{
                    this.label1.Text = txt;
                }));
            });
        }
        public bool UpdateSale(List<Dictionary<string,object>> dics)
        {
            // Sends one batch as JSON in the bills parameter of a BarCodeAction.UpdateSaleTicketno
            // request, along with the current rent, chain and user; a response State of 1 counts
            // as success and any other state is raised as an exception carrying the service
            // message.
            Zenberex.BelreMex.Contract.Data.RequestPacket rp = new Zenberex.BelreMex.Contract.Data.RequestPacket("BarCodeAction.UpdateSaleTicketno");
            rp.SetParameter("rentid", AppUtil.CurrentRentId);
            rp.SetParameter("chainid", AppUtil.CurrentChainId);
            rp.SetParameter("usercode", AppUtil.CurrentUserCode);
            rp.SetParameter("bills", XFrame.Json.JsonUtil.ObjectToJson(dics));
            BarCode.Util.BelreMexERPServerCaller client = new BarCode.Util.BelreMexERPServerCaller(AppUtil.CurrentRentId, AppUtil.BarCodeSoaUrl);
            Zenberex.BelreMex.Contract.Data.ResponsePacket rep = client.Entrance(rp);
            if (rep.State == 1)
            {
                return true;
            }
            else
            {
                throw new Exception(rep.Message);
            }
        }
    }
}
