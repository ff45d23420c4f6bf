/*
 * Dialog that edits the proxy settings held in Settings.Proxy. The constructor copies the current
 * server and port into the text boxes. OK writes the trimmed text back and closes with
 * DialogResult.OK, and Cancel closes without touching Settings.
 */
using System;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Edits the proxy server and port in Settings.Proxy; Save Settings on the main form writes
    /// them to the settings file.
    /// </summary>
    public class NetworkProxyForm : Form
    {
        public NetworkProxyForm()
        {
            InitializeComponent();
            txtProxyServer.Text = Settings.Proxy.ProxyServer;
            txtProxyPort.Text = Settings.Proxy.Port;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            StyleHelper.Style(this);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the values in memory change here; both are stored trimmed but otherwise
            // unchecked, and the port stays a string.
            Settings.Proxy.ProxyServer = txtProxyServer.Text.Trim();
            Settings.Proxy.Port = txtProxyPort.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Designer Code
        private System.Windows.Forms.Label lblProxyServer;
        private System.Windows.Forms.TextBox txtProxyServer;
        private System.Windows.Forms.Label lblProxyPort;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// AcceptButton and CancelButton below make Enter act as OK and Esc act as Cancel.
        /// CenterParent opens the dialog over the form that shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProxyServer = new System.Windows.Forms.Label();
            this.txtProxyServer = new System.Windows.Forms.TextBox();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProxyServer
            // 
            this.lblProxyServer.AutoSize = true;
            this.lblProxyServer.Location = new System.Drawing.Point(12, 15);
            this.lblProxyServer.Name = "lblProxyServer";
            this.lblProxyServer.Size = new System.Drawing.Size(68, 13);
            this.lblProxyServer.TabIndex = 0;
            this.lblProxyServer.Text = "Proxy server";
            // 
            // txtProxyServer
            // 
            this.txtProxyServer.Location = new System.Drawing.Point(90, 12);
            this.txtProxyServer.Name = "txtProxyServer";
            this.txtProxyServer.Size = new System.Drawing.Size(220, 20);
            this.txtProxyServer.TabIndex = 1;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Location = new System.Drawing.Point(12, 45);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(26, 13);
            this.lblProxyPort.TabIndex = 2;
            this.lblProxyPort.Text = "Port";
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(90, 42);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(80, 20);
            this.txtProxyPort.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(154, 76);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(235, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NetworkProxyForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 111);
            this.Controls.Add(this.lblProxyServer);
            this.Controls.Add(this.txtProxyServer);
            this.Controls.Add(this.lblProxyPort);
            this.Controls.Add(this.txtProxyPort);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetworkProxyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Network Proxy";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
