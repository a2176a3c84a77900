/*
 * Main menu window that logs the user in when it is built, binds the chain selector, and can open
 * a bill-printing form right away when started with launch parameters. The three constructors
 * cover an interactive login dialog, a token with a chain id, and a token with a bill id, bill
 * type and chain id; each sets _canRun only on a successful login and then calls
 * InitializeChainBind. AppUtil.CurrentChainId is the shared state: InitializeChainBind sets its
 * default, PrintMenu_Load selects it in the dropdown, and ddlChain_SelectedIndexChanged overwrites
 * it. ShowBill maps a bill code to one of the barcode forms and shows it modally.
 */
using System;
using System.Data;
using System.Windows.Forms;
using XFrame.Util;
using XFrame.Win;
using XFrame.Win.Util;
using XFrame.Json;

namespace BarCode
{
    public partial class PrintMenu : XFrame.Win.Forms.FrmMain
    {
        #region 构造函数
        #region 是否可以运行加入在线
        /// <summary>
        /// Becomes true only after a successful login in one of the constructors and is exposed
        /// read-only through CanRun.
        /// </summary>
        private bool _canRun = false;
        public bool CanRun
        {
            get { return _canRun; }
        }
        /// <summary>
        /// ShowBill and PrintMenu_Load treat the window as started for a specific bill only when
        /// _token, _billId and _billType are all non-empty, which only the four-argument
        /// constructor can set.
        /// </summary>
        private string _token = null;
        private string _billId = null;
        private string _billType = null;
        public PrintMenu()
        {
            FrmLogin frmLogin = new FrmLogin();
            if (frmLogin.ShowDialog() == DialogResult.OK)
            {
                _canRun = true;
            }
            InitializeComponent();
            InitializeChainBind();               
        }
        public PrintMenu(string token, string chainid)
        {
            _token = token.Trim();
            if (!string.IsNullOrEmpty(_token) && !string.IsNullOrEmpty(chainid))
            {
                // When _c.ToInt of chainid gives zero, the chain id is passed through
                // Coder.Decrypt before the token check.
                if (XFrame.Util._c.ToInt(chainid) == 0)
                    chainid = XFrame.Util.Coder.Decrypt(chainid.Trim());
                BLLBarCode bll = new BLLBarCode();
                // A zero result from CheckUserByToken is treated as a failed login.
                int chainToken = bll.CheckUserByToken(_token, chainid.Trim());
                if (chainToken != 0)
                {
                    _canRun = true;
                }
                else
                {
                    MessageBox.Show("登录失败，请重试？");
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show("启动失败！");
                return;
            }            
            InitializeComponent();
            InitializeChainBind();                
         }
        public PrintMenu(string token, string mid, string billType, string chainId)
        {
            _token = token;
            _billId = mid;
            _billType = billType;
            if ((!string.IsNullOrEmpty(_token) && !string.IsNullOrEmpty(_billId)) && !string.IsNullOrEmpty(_billType))
            {
                BLLBarCode bll = new BLLBarCode();
                int chainToken = bll.CheckUserByToken(_token, chainId);
                if (chainToken != 0)
                {
                    _canRun = true;
                }
                else
                {
                    MessageBox.Show("登录失败，请重试？");
                    this.Close();
                }                
            }
            InitializeComponent();
            InitializeChainBind();               
        }
        #endregion
        #endregion

        private void InitializeChainBind()
        {
            BLLBarCode bll = new BLLBarCode();
            DataTable dt = bll.GetBindsChainInFo(AppUtil.CurrentUserCode);
            // With no bound chains the current chain is reset to 0, and the dropdown is neither
            // bound nor added to the top panel.
            if (dt == null || dt.Rows.Count == 0)
            {
                AppUtil.CurrentChainId = 0;
                return;
            }
            DataView dv = dt.DefaultView;
            this.ddlChain.DataSource = dv.Table;
            ddlChain.DisplayMember = "chainname";
            ddlChain.ValueMember = "chainid";
            ddlChain.FlatStyle = FlatStyle.Popup;                 
            // An already chosen chain is kept; otherwise the first bound chain becomes current.
            if (AppUtil.CurrentChainId <= 0)
            {
                AppUtil.CurrentChainId = XFrame.Util._c.ToInt(dt.Rows[0]["chainid"]);
            }
            this.pnlMainTop.Controls.Add(ddlChain);
            // Mono 在建立绑定(BindingContext)时选中第一项并触发 SelectedIndexChanged，改掉当前连锁：先建立绑定，再选回当前连锁
            int chainId = AppUtil.CurrentChainId;
            ddlChain.BindingContext = this.BindingContext;
            XFrame.Win.Util.IOUtil.SetValue(this.ddlChain, chainId);
        }

        private void ShowBill(string title, string code, string billMid="")
        {
            Form frm = null;
            // Codes are compared upper-cased: KC and XX open frmKCBarCodeBill, ST and TP open
            // their own forms, and any other code opens frmBarCodeByBill. Each branch except KC/XX
            // sets IsOnline when all three launch parameters are present.
            switch (code.ToUpper())
            {             
                case "KC":
                case "XX":
                    frm = new frmKCBarCodeBill()
                    {
                        BillType = new BillType() { Title = title, Code = code, Mid = billMid }
                    };
                    break;
                case "ST":
                    frm = new frmBarCodeByST()
                    {
                        CurrentBillType = new BillType() { Title = title, Code = code, Mid = billMid }
                    };
                    if (!string.IsNullOrEmpty(_token) && !string.IsNullOrEmpty(_billId) && !string.IsNullOrEmpty(_billType))
                        (frm as frmBarCodeByST).IsOnline = true;
                    break;
                case "TP":
                    frm = new frmBarCodeByTP()
                    {
                        CurrentBillType = new BillType() { Title = title, Code = code, Mid = billMid }
                    };
                    if (!string.IsNullOrEmpty(_token) && !string.IsNullOrEmpty(_billId) && !string.IsNullOrEmpty(_billType))
                        (frm as frmBarCodeByTP).IsOnline = true;
                    break;
                default:
                    frm = new frmBarCodeByBill()
                    {
                        CurrentBillType = new BillType() { Title = title, Code = code, Mid = billMid }
                    };
                    if (!string.IsNullOrEmpty(_token) && !string.IsNullOrEmpty(_billId) && !string.IsNullOrEmpty(_billType))
                        (frm as frmBarCodeByBill).IsOnline = true;
                    break;
            }


            // Shown modally, so the menu waits until the bill form is closed.
            frm.ShowDialog();
        }

        private void PrintMenu_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            // Reselects the current chain after loading and uses its name as the window title.
            XFrame.Win.Util.IOUtil.SetValue(this.ddlChain, AppUtil.CurrentChainId);
            this.Text = ddlChain.Text;
            if ((!string.IsNullOrEmpty(_token) && !string.IsNullOrEmpty(_billId)) && !string.IsNullOrEmpty(_billType))
            {
                // _billType is matched case-sensitively; for example SS calls ShowBill with the
                // sales-order title, which falls into ShowBill's default branch and opens
                // frmBarCodeByBill with IsOnline set. An unknown type opens nothing.
                switch (_billType)
                {
                    case "PP":
                        ShowBill("采购入库单", "PP", _billId);
                        break;
                    case "ST":
                        ShowBill("销售退货单", "ST", _billId);
                        break;
                    case "TP":
                        ShowBill("退货待处理", "TP", _billId);
                        break;
                    case "SK":
                        ShowBill("盘点调整单", "SK", _billId);
                        break;
                    case "SE":
                        ShowBill("盘点清单", "SE", _billId);
                        break;
                    case "OI":
                        ShowBill("其它入库单", "OI", _billId);
                        break;
                    case "KC":
                        ShowBill("补打条码", "KC", _billId);
                        break;
                    case "XX":
                        ShowBill("制作货架标签", "XX", _billId);
                        break;
                    case "OO":
                        ShowBill("其他出库单", "OO", _billId);
                        break;
                    case "SS":
                        ShowBill("销售单", "SS", _billId);
                        break;
                    case "ET":
                        ShowBill("税控", "ET", _billId);
                        break;
                    default:
                        break;
                }            
            }     

        }

        private void ddlChain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Open child windows are closed first because they were opened for the previous chain.
            foreach (Form frmChilld in this.MdiChildren)
            {
                frmChilld.Close();
            }
            // The current chain and the title change only when _c.ToInt of the selected value is
            // above zero.
            if (XFrame.Util._c.ToInt(ddlChain.SelectedValue) > 0)
            {
                AppUtil.CurrentChainId = XFrame.Util._c.ToInt(ddlChain.SelectedValue);
                this.Text = ddlChain.Text;
            }            
        }

       
    }
    /// <summary>
    /// Pairs a display text with a value object.
    /// </summary>
    public class ValueItem
    {
        public string DisplayText{get;set;}
        public object ObjValue { get; set; }
    }
}
