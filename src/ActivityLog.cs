/*
 * Shows a live, newest-first log of messages raised by the robot simulator, queue manager and RPA
 * service simulator in a borderless window. Each source's MessageGenerated event is subscribed in
 * the constructor and dropped in OnClosed. The handler filters a message by its type against the
 * checkboxes, then, under a lock, prepends its text to a capped cache and to one string that
 * serves as the RTF body. A flag keeps further rebuilds from being posted while one is queued on
 * the UI thread, and each rebuild redraws the whole box from that string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    public class ActivityLog : Form
    {
        /// <summary>
        /// Cap on cached messages: once 200 are held, each new one first drops the oldest, so the
        /// count stays at 200.
        /// </summary>
        private const int LOG_THRESHOLD = 200;
        /// <summary>
        /// Messages newest first (index 0), in the same order as in mLog; the last entry tells how
        /// many characters the oldest message takes at the end of mLog.
        /// </summary>
        private List<String> mLogCache = new List<String>();
        /// <summary>
        /// Concatenated message text, newest first, used as the RTF body; null until the first
        /// message arrives.
        /// </summary>
        private string mLog;
        /// <summary>
        /// Guards mLogCache and mLog, which simulator threads and the UI thread change.
        /// </summary>
        private readonly object mLogLock = new object();
        /// <summary>
        /// Set while a rebuild of the box waits on the UI thread; it shows every message cached
        /// before it runs, so no second one is posted meanwhile.
        /// </summary>
        private volatile bool mRebuildPending;
        /// <summary>
        /// Owner form whose simulators this window subscribes to and later unsubscribes from.
        /// </summary>
        private RobotSimulationBasicForm mParentForm;

        /// <summary>
        /// Sources that are null on the parent at construction are not subscribed, so a simulator
        /// assigned later does not feed this log.
        /// </summary>
        public ActivityLog(RobotSimulationBasicForm form)
        {
            InitializeComponent();
            mParentForm = form;

            this.SetStyle(ControlStyles.ResizeRedraw, true);

            if (mParentForm.RobotSimulator != null)
                mParentForm.RobotSimulator.MessageGenerated += MSimulator_MessageGenerated;
            if (mParentForm.QueueManager != null)
                mParentForm.QueueManager.MessageGenerated += MSimulator_MessageGenerated;
            if (mParentForm.RpaServiceSimulator != null)
                mParentForm.RpaServiceSimulator.MessageGenerated += MSimulator_MessageGenerated;
        }

        /// <summary>
        /// The window has no border, so non-client hit tests are answered here. A point in the top
        /// 32 pixels reports the caption code, which lets the user drag the window by that strip.
        /// The bottom-right 16-by-16 corner answers a separate fixed hit-test code. Other messages
        /// and points go to the default handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int HTCAPTION = 0x2;
            const int WM_NCHITTEST = 0x0084;
            if (WM_NCHITTEST == m.Msg)
            {
                // LParam packs the screen point; Point(int) takes X from the low 16 bits and Y
                // from the high 16, and the unchecked cast narrows a 64-bit value without
                // throwing.
                Point p = new Point(unchecked((int)m.LParam.ToInt64()));
                p = PointToClient(p);

                if (p.Y < 32)
                {
                    m.Result = (IntPtr)HTCAPTION;
                    return;
                }

                if (p.X >= ClientSize.Width - 16 && p.Y >= ClientSize.Height - 16)
                {
                    m.Result = (IntPtr)17;
                    return;
                }
            }

            base.WndProc(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            StyleHelper.Style(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Unsubscribing stops sources that outlive this window from calling into a closed
            // form; the null checks mirror the constructor's.
            base.OnClosed(e);
            if (mParentForm.RobotSimulator != null)
                mParentForm.RobotSimulator.MessageGenerated -= MSimulator_MessageGenerated;
            if (mParentForm.QueueManager != null)
                mParentForm.QueueManager.MessageGenerated -= MSimulator_MessageGenerated;
            if (mParentForm.RpaServiceSimulator != null)
                mParentForm.RpaServiceSimulator.MessageGenerated -= MSimulator_MessageGenerated;
        }

        /// <summary>
        /// Runs on whatever thread raised the event. A message whose type has an unchecked box is
        /// dropped; types other than the four listed are logged unconditionally.
        /// </summary>
        private void MSimulator_MessageGenerated(string message, RobotMessageType type)
        {
            switch (type)
            {
                case RobotMessageType.Heartbeat:
                    if (!cbLogHeartbeat.Checked)
                        return;
                    break;
                case RobotMessageType.Polling:
                    if (!cbLogPolling.Checked)
                        return;
                    break;
                case RobotMessageType.Work:
                    if (!cbLogWork.Checked)
                        return;
                    break;
                case RobotMessageType.QueueManagement:
                    if (!cbLogQueueManagement.Checked)
                        return;
                    break;
            }

            UpdateActivityRichTextBoxLog(message);
        }

        private void UpdateActivityRichTextBoxLog(string message)
        {
            lock (mLogLock)
            {
                // Count > 199 means the cache already holds 200; for example, with 200 held, the
                // last entry is removed before the new one goes in at index 0.
                if (mLogCache.Count > LOG_THRESHOLD - 1)
                {
                    string oldestMessage = mLogCache[mLogCache.Count - 1];
                    // The oldest text ends the log, so only that copy is cut off; identical newer
                    // messages stay.
                    mLog = mLog.Substring(0, mLog.Length - oldestMessage.Length);
                    mLogCache.RemoveAt(mLogCache.Count - 1);
                }

                mLogCache.Insert(0, message);

                // The log is kept as one string and the whole RTF body is rebuilt from it; message
                // text goes in raw, so RTF control characters in it are interpreted.
                mLog = string.IsNullOrEmpty(mLog) ? message : message + mLog;
            }
            // The flag is read and set outside the lock; a rebuild that is already queued reads
            // mLog when it runs, so it picks up this message too.
            if (mRebuildPending)
                return;
            mRebuildPending = true;
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Runs on the UI thread through BeginInvoke, as the RichTextBox requires. The flag is
            // cleared first, so a message arriving during the rebuild queues another.
            Action rebuild = () =>
            {
                mRebuildPending = false;
                // Under Mono setting the font lays the whole text out again and blanks the box.
                if (!mono || rtfActivityLog.TextLength == 0)
                    rtfActivityLog.Font = new Font("Arial", 8, FontStyle.Regular);
                rtfActivityLog.SelectionColor = Color.Black;
                rtfActivityLog.Rtf = "{\\rtf1\\ansi " + mLog + " }";
            };
            // Under Mono the box stays blank while it is rebuilt, so there the rebuilds are
            // spaced a second apart to let it be seen in between.
            if (mono)
                Task.Delay(1000).ContinueWith(task => this.BeginInvoke(rebuild));
            else
                this.BeginInvoke(rebuild);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ActivityLog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Settings.ReleaseCapture();
                Settings.SendMessage(this.Handle);
            }
        }

        private void btnClearAllMsg_Click(object sender, EventArgs e)
        {
            // The cache is emptied with mLog, so that it holds just the messages of the log.
            rtfActivityLog.Clear();
            lock (mLogLock)
            {
                mLog = string.Empty;
                mLogCache.Clear();
            }
        }

        private void btnCopyAll_Click(object sender, EventArgs e)
        {
            // SetText refuses an empty text, as the log has before its first message or after Clear.
            if (!string.IsNullOrEmpty(rtfActivityLog.Text))
                Clipboard.SetText(rtfActivityLog.Text);
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        #region Designer Code
        private System.Windows.Forms.CheckBox cbLogQueueManagement;
        private System.Windows.Forms.CheckBox cbLogWork;
        private System.Windows.Forms.CheckBox cbLogPolling;
        private System.Windows.Forms.CheckBox cbLogHeartbeat;
        private System.Windows.Forms.Button btnCopyAll;
        private System.Windows.Forms.Button btnClearAllMsg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnMinimize;
        private System.Windows.Forms.RichTextBox rtfActivityLog;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All four filter boxes start checked, so every message type is logged until the user
        /// unchecks one. With FormBorderStyle None, the window can be moved only through the
        /// WndProc hit-testing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityLog));
            this.cbLogQueueManagement = new System.Windows.Forms.CheckBox();
            this.cbLogWork = new System.Windows.Forms.CheckBox();
            this.cbLogPolling = new System.Windows.Forms.CheckBox();
            this.cbLogHeartbeat = new System.Windows.Forms.CheckBox();
            this.btnCopyAll = new System.Windows.Forms.Button();
            this.btnClearAllMsg = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnMinimize = new System.Windows.Forms.Button();
            this.rtfActivityLog = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // cbLogQueueManagement
            // 
            this.cbLogQueueManagement.AutoSize = true;
            this.cbLogQueueManagement.Checked = true;
            this.cbLogQueueManagement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogQueueManagement.Location = new System.Drawing.Point(184, 390);
            this.cbLogQueueManagement.Name = "cbLogQueueManagement";
            this.cbLogQueueManagement.Size = new System.Drawing.Size(141, 17);
            this.cbLogQueueManagement.TabIndex = 16;
            this.cbLogQueueManagement.Text = "Log queue management";
            this.cbLogQueueManagement.UseVisualStyleBackColor = true;
            // 
            // cbLogWork
            // 
            this.cbLogWork.AutoSize = true;
            this.cbLogWork.Checked = true;
            this.cbLogWork.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogWork.Location = new System.Drawing.Point(184, 368);
            this.cbLogWork.Margin = new System.Windows.Forms.Padding(2);
            this.cbLogWork.Name = "cbLogWork";
            this.cbLogWork.Size = new System.Drawing.Size(120, 17);
            this.cbLogWork.TabIndex = 15;
            this.cbLogWork.Text = "Log work messages";
            this.cbLogWork.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLogWork.UseVisualStyleBackColor = true;
            // 
            // cbLogPolling
            // 
            this.cbLogPolling.AutoSize = true;
            this.cbLogPolling.Checked = true;
            this.cbLogPolling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogPolling.Location = new System.Drawing.Point(184, 346);
            this.cbLogPolling.Margin = new System.Windows.Forms.Padding(2);
            this.cbLogPolling.Name = "cbLogPolling";
            this.cbLogPolling.Size = new System.Drawing.Size(127, 17);
            this.cbLogPolling.TabIndex = 14;
            this.cbLogPolling.Text = "Log polling messages";
            this.cbLogPolling.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLogPolling.UseVisualStyleBackColor = true;
            // 
            // cbLogHeartbeat
            // 
            this.cbLogHeartbeat.AutoSize = true;
            this.cbLogHeartbeat.Checked = true;
            this.cbLogHeartbeat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogHeartbeat.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.cbLogHeartbeat.Location = new System.Drawing.Point(184, 324);
            this.cbLogHeartbeat.Margin = new System.Windows.Forms.Padding(2);
            this.cbLogHeartbeat.Name = "cbLogHeartbeat";
            this.cbLogHeartbeat.Size = new System.Drawing.Size(142, 17);
            this.cbLogHeartbeat.TabIndex = 13;
            this.cbLogHeartbeat.Text = "Log heartbeat messages";
            this.cbLogHeartbeat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLogHeartbeat.UseVisualStyleBackColor = true;
            // 
            // btnCopyAll
            // 
            this.btnCopyAll.Location = new System.Drawing.Point(15, 355);
            this.btnCopyAll.Margin = new System.Windows.Forms.Padding(2);
            this.btnCopyAll.Name = "btnCopyAll";
            this.btnCopyAll.Size = new System.Drawing.Size(121, 23);
            this.btnCopyAll.TabIndex = 18;
            this.btnCopyAll.Text = "Copy All To Clipboard";
            this.btnCopyAll.UseVisualStyleBackColor = true;
            this.btnCopyAll.Click += new System.EventHandler(this.btnCopyAll_Click);
            // 
            // btnClearAllMsg
            // 
            this.btnClearAllMsg.Location = new System.Drawing.Point(15, 324);
            this.btnClearAllMsg.Margin = new System.Windows.Forms.Padding(2);
            this.btnClearAllMsg.Name = "btnClearAllMsg";
            this.btnClearAllMsg.Size = new System.Drawing.Size(121, 23);
            this.btnClearAllMsg.TabIndex = 17;
            this.btnClearAllMsg.Text = "Clear All Messages";
            this.btnClearAllMsg.UseVisualStyleBackColor = true;
            this.btnClearAllMsg.Click += new System.EventHandler(this.btnClearAllMsg_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "Activity log";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(558, 19);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(23, 23);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMinimize
            // 
            this.btnMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMinimize.Location = new System.Drawing.Point(529, 19);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(23, 23);
            this.btnMinimize.TabIndex = 22;
            this.btnMinimize.Text = "-";
            this.btnMinimize.UseVisualStyleBackColor = true;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // rtfActivityLog
            // 
            this.rtfActivityLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.rtfActivityLog.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.rtfActivityLog.Location = new System.Drawing.Point(15, 52);
            this.rtfActivityLog.Name = "rtfActivityLog";
            this.rtfActivityLog.ReadOnly = true;
            this.rtfActivityLog.Size = new System.Drawing.Size(566, 262);
            this.rtfActivityLog.TabIndex = 0;
            this.rtfActivityLog.Text = "";
            // 
            // ActivityLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 424);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rtfActivityLog);
            this.Controls.Add(this.btnCopyAll);
            this.Controls.Add(this.btnClearAllMsg);
            this.Controls.Add(this.cbLogQueueManagement);
            this.Controls.Add(this.cbLogWork);
            this.Controls.Add(this.cbLogPolling);
            this.Controls.Add(this.cbLogHeartbeat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ActivityLog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Activity Log";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ActivityLog_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
