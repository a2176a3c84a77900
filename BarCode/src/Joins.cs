/*
 * Adapts the Client.QPY print forms and business class to this program's startup.
 * StartArgs.ToFrmArgs maps positional command-line arguments to an FrmArgs carrying a key
 * dictionary. TokenLogin refreshes the arguments' rent id after a token check. StyleList and
 * PrintBill post their base load with BeginInvoke, so it runs after the form shows. PrintBill
 * closes without running the base load when the token check fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Client.QPY;
using XFrame.Util;

namespace BarCode
{
    /// <summary>
    /// 打印相关操作：即 Client.QPY 的 Client.QPY.BLL.BLLPrint
    /// </summary>
    public class BLLPrint : Client.QPY.BLL.BLLPrint
    {
        /// <summary>
        /// BarCode 的窗体以 BarCode 的登录(AppUtil.Current*)为准；Client.QPY 的打印调用读 Client.QPY.AppUtil，取同样的值
        /// </summary>
        public BLLPrint()
        {
            // Each new instance copies the current values, so create it after login has set them.
            Client.QPY.AppUtil.RentId = AppUtil.CurrentRentId;
            Client.QPY.AppUtil.ChainId = AppUtil.CurrentChainId;
            Client.QPY.AppUtil.PrintSoaUrl = AppUtil.BarCodeSoaUrl;
        }
    }

    /// <summary>
    /// 补打条码(KC)、制作货架标签(XX)：即 FrmStkCode
    /// </summary>
    public class frmKCBarCodeBill : FrmStkCode
    {
    }

    /// <summary>
    /// 打印样式管理(6 个参数且第 4 个为 edit，或 9 个参数)：Client.QPY 的样式列表
    /// </summary>
    public class StyleList : Client.QPY.Forms.StyleList
    {
        public StyleList(string[] args) : base(StartArgs.ToFrmArgs(args))
        {
        }

        /// <summary>
        /// 登录校验、取样式在窗体显示之后：校验失败时的 Close() 若在显示前，Mono 先释放窗体，Application.Run 随后出错或不结束
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                // TokenLogin runs before base.OnLoad, so the base load sees the refreshed rent id.
                StartArgs.TokenLogin(CurrentFrmArgs);
                base.OnLoad(e);
            }));
        }
    }

    /// <summary>
    /// 打印单据(6 个参数，第 4 个为样式id)：Client.QPY 的打印窗体，打开前先以 token 登录
    /// </summary>
    public class PrintBill : Client.QPY.Forms.PrintBill
    {
        public PrintBill(string[] args) : base(StartArgs.ToFrmArgs(args))
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            //1.校验Token信息(取得租户的打印服务地址)
            StartArgs.TokenLogin(CurrentFrmArgs);
            // The token is checked twice: once through TokenLogin with this program's BLLBarCode,
            // and again here with Client.QPY's. Only this second result, where zero means failure,
            // decides whether the form closes.
            if (new Client.QPY.BLL.BLLBarCode().CheckUserByToken(CurrentFrmArgs) == 0)
            {
                MessageBox.Show("登录失败，请重试？");
                // 窗体载入完才关闭(Mono 在载入中关闭会先释放窗体，Application.Run 随后出错)
                BeginInvoke(new MethodInvoker(Close));
                // Returning here skips base.OnLoad, so nothing is fetched or printed.
                return;
            }
            // 取数、打印在窗体显示之后(同 StyleList)
            BeginInvoke(new MethodInvoker(() => base.OnLoad(e)));
        }
    }

    /// <summary>
    /// 按位置传入的启动参数转为 Client.QPY 窗体的参数(FrmArgs)
    /// </summary>
    public static class StartArgs
    {
        /// <summary>
        /// 6 个参数：token、单据类型、单据id、样式id(或 edit)、参数是否加密、连锁id；
        /// 多于 7 个(9 个，客户对账)：单据类型、单据id、样式id、模板类型、参数id、(不用)、连锁id、token、用户。
        /// 参数中没有租户，先取本程序配置的租户(Rent)，窗体载入时 token 登录后取 token 的(TokenLogin)；6 个参数时用户取配置的用户(Code)
        /// </summary>
        public static FrmArgs ToFrmArgs(string[] args)
        {
            Dictionary<string, string> keys = new Dictionary<string, string>();
            FrmArgs frmArgs = new FrmArgs { CurrentRentId = AppUtil.CurrentRentId, KeyValues = keys };
            // The branch for more than seven arguments reads up to args[8], so it needs nine. The
            // other branch reads up to args[5], so it needs six.
            if (args.Length > 7)
            {
                keys["flagid"] = args[0];
                keys["orderid"] = args[1];
                keys["rdlcid"] = args[2];
                keys["printflag"] = args[3];
                keys["parameterid"] = args[4];
                keys["chainid"] = args[6];
                keys["token"] = args[7];
                keys["usercode"] = args[8];
                frmArgs.CurrentChainId = _c.ToInt(args[6]);
                frmArgs.CurrentToken = args[7];
                frmArgs.CurrentErpUserId = _c.ToInt(args[8]);
            }
            else
            {
                keys["flagid"] = args[1];
                keys["orderid"] = args[2];
                // For {"tok","12","345","edit","0","7"}, flagid is 12, orderid 345, isencrypt 0,
                // the token "tok", and no rdlcid is set. "EDIT " also matches, because the value
                // is trimmed and case is ignored.
                if (!"edit".Equals(args[3].Trim(), StringComparison.CurrentCultureIgnoreCase))
                    keys["rdlcid"] = args[3];
                keys["isencrypt"] = args[4];
                frmArgs.CurrentChainId = _c.ToInt(args[5]);
                frmArgs.CurrentToken = args[0];
                // With six arguments, the user id comes from the configured user code, not from
                // the arguments.
                frmArgs.CurrentErpUserId = _c.ToInt(AppUtil.CurrentUserCode);
            }
            return frmArgs;
        }

        /// <summary>
        /// 以 token 登录(同 BarCode 的 PrintBill)：当前租户、用户、服务地址取 token 的，租户也交给 Client.QPY 的窗体参数
        /// </summary>
        public static void TokenLogin(FrmArgs args)
        {
            // When the check returns zero, the rent id set by ToFrmArgs stays unchanged.
            if (new BLLBarCode().CheckUserByToken(args.CurrentToken, args.CurrentChainId.ToString()) != 0)
                args.CurrentRentId = AppUtil.CurrentRentId;
        }
    }
}
