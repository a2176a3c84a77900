/*
 * A window that pings a fixed host once a second, up to 100 times. Each result is prepended to the
 * text box, so the newest line is on top. The timer is created on Load and disabled and disposed
 * when the form closes.
 */
using System;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows.Forms;

namespace Client.QPY.Forms {
    public class FrmPing : Form {
        private int index;//迭代次数

        private System.Timers.Timer t;//延迟每次发送时间
        private System.ComponentModel.IContainer components;
        private TextBox txtPing;

        public FrmPing() {
            InitializeComponent();
        }
        private void FrmPing_Load(object sender, EventArgs e) {
            t = new System.Timers.Timer(1000);
            // SynchronizingObject makes Elapsed run on the form's UI thread. Without it, the
            // handler would run on a thread-pool thread and touch txtPing across threads.
            t.SynchronizingObject = this;
            t.Elapsed += SetPingResult;
            t.AutoReset = true;
            t.Enabled = true;
        }

        private void SetPingResult(object sender, EventArgs e) {
            string host = "www.service.example";
            PingReply pres = FrmHelper.Ping(host);
            if(pres.Status == IPStatus.Success) {
                // Lines are numbered from "00" with two digits, so the first reply reads "00.来自
                // ...".
                txtPing.Text = string.Format("{4}.来自 {0} 的回复：字节={1} 时间={2} TTL={3}\r\n", host, pres.Buffer.Length, pres.RoundtripTime, pres.Options.Ttl, index.ToString("00")) + txtPing.Text.Trim();
            } else {
                txtPing.Text = string.Format("{0}.{1}", index.ToString("00"), pres.Status.ToString() + "\r\n") + txtPing.Text;
            }
            index++;
            // index runs from 0 to 99. After the 100th attempt, the timer that raised the event
            // turns itself off.
            if(index == 100) {
                System.Timers.Timer timer = sender as System.Timers.Timer;
                timer.Enabled = false;
            }
        }
        protected override void OnClosed(EventArgs e) {
            if(t != null) {
                t.Enabled = false;
                t.Dispose();
            }
            base.OnClosed(e);
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPing));
            this.txtPing = new TextBox();
            this.SuspendLayout();
            // 
            // txtPing
            // 
            this.txtPing.Dock = DockStyle.Fill;
            this.txtPing.Location = new System.Drawing.Point(0, 0);
            this.txtPing.Multiline = true;
            this.txtPing.Name = "txtPing";
            this.txtPing.ScrollBars = ScrollBars.Both;
            this.txtPing.Size = new System.Drawing.Size(357, 351);
            this.txtPing.TabIndex = 0;
            // 
            // FrmPing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 351);
            this.Controls.Add(this.txtPing);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPing";
            this.Text = "网络监测";
            this.Load += new EventHandler(this.FrmPing_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
