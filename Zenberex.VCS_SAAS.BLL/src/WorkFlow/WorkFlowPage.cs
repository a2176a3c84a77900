/*
 * On the first, non-postback load, a page base class sets up its workflow buttons and hidden ids.
 * First it looks up the workflow template for the ModelId query value. If a template exists, it
 * looks up the workflow instance for the Mid value and then that instance's current node, and
 * enables or disables the send, check and log buttons from what it finds. Controls are found by
 * id, so a derived page must contain BtnSend, BtnCheck, BtnAudit and BtnLog, and TxtFlowID and
 * TxtNodeID whenever those paths run.
 */
using System;
using System.Web.UI.WebControls;
using Zenberex.VCS_SAAS.Interface;
using Zenberex.VCS_SAAS.Common;
using Zenberex.VCS_SAAS.Entity;
using Zenberex.VCS_SAAS.BLL.Common;
using Jd = XFrame;
using System.Data;


namespace Zenberex.VCS_SAAS.BLL.WorkFlow
{
    /// <summary>
    /// Pages that derive from this get their workflow buttons set up automatically when they first
    /// load.
    /// </summary>
    public class WorkFlowPage : BasePage
    {
        private BLLTempBaseInfo BllTempBaseInFo = new BLLTempBaseInfo();
        private BLLWorkFlowBase BllWorkFlowBase = new BLLWorkFlowBase();
        /// <summary>
        /// The "Mid" query value, or an empty string when it is absent.
        /// </summary>
        public string ObjectID
        {
            get { return Request.QueryString["Mid"] == null ? "" : Request.QueryString["Mid"].ToString(); }
        }
        /// <summary>
        /// The "ModelId" query value, or "0" when it is absent. It is converted to int before the
        /// instance and node lookups.
        /// </summary>
        public string SortID
        {
            get { return Request.QueryString["ModelId"] == null ? "0" : Request.QueryString["ModelId"].ToString(); }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs only on the first load, so button states changed later during postbacks are not
            // reset here.
            if (!IsPostBack)
            {
                CheckFlowIsExitByBillType();
            }
        }

        /// <summary>
        /// 根据单据类型判断相关 工作流 节点信息.
        /// </summary>
        public void CheckFlowIsExitByBillType()
        {
            DataTable odt = new DataTable();

            // A template for the model, looked up with flag 2, decides whether the page takes part
            // in a workflow at all.
            odt = BllTempBaseInFo.GetTempBaseInfoByID(SortID,2);
            Button BtnSend = (Button)FindControl("BtnSend");
            Button BtnCheck = (Button)FindControl("BtnCheck");
            Button BtnAudit = (Button)FindControl("BtnAudit");
            Button BtnLog=(Button)FindControl("BtnLog");
            if (odt.Rows.Count > 0)
            {
                // When a template exists, send and check are shown and audit is hidden. Audit is
                // not changed when there is no template.
                BtnSend.Visible = true;
                BtnCheck.Visible = true;
                BtnAudit.Visible = false;


                // Flag 1 looks up the workflow instance for this object. A row means the object
                // has already been sent.
                odt = BllWorkFlowBase.GetWFBaseInfoByID(ObjectID,1, XFrame.Util._c.ToInt(SortID));
                if (odt.Rows.Count > 0)
                {
                    TextBox txtFlowID = (TextBox)FindControl("TxtFlowID");
                    txtFlowID.Text = odt.Rows[0]["id"].ToString();

                    // An object that has already been sent cannot be sent again, and its log
                    // becomes visible.
                    BtnSend.Enabled = false;
                    BtnLog.Visible = true;


                    DataTable Nodeodt = new DataTable();
                    // Flag 2 fetches the current node. Its code goes into TxtNodeID. With no node,
                    // checking is disabled.
                    Nodeodt = BllWorkFlowBase.GetWFBaseInfoByID(ObjectID,2, XFrame.Util._c.ToInt(SortID));
                    
                    if (Nodeodt.Rows.Count > 0)
                    {
                        TextBox txtNodeID = (TextBox)FindControl("TxtNodeID");
                        txtNodeID.Text = Nodeodt.Rows[0]["code"].ToString();
                    }
                    else
                    {
                        BtnCheck.Enabled = false;
                    }

                    // A flow whose STATE is "5" has checking disabled, even when a node was found.
                    if (odt.Rows[0]["STATE"].ToString() == "5")
                    {
                        BtnCheck.Enabled = false;
                    }

                }
                else
                {
                    // An object that has not been sent yet cannot be checked.
                    BtnCheck.Enabled = false;

                }

            }
            else
            {
                // Without a template, send and check are hidden, and no instance or node lookup is
                // done.
                BtnSend.Visible = false;
                BtnCheck.Visible = false;

            }
        }
    }
}
