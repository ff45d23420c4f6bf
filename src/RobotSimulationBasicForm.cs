/*
 * Basic-mode main window. After a modal login, it copies the server URL and credentials into
 * Settings and binds the work queue list. It then lets the user create cases of a chosen type
 * through CaseForm, keep or stop queue-load creations, start and stop one RPA service simulation,
 * and open the activity log. mQueueManager, mQueueManagementList and both simulators are not
 * declared here, so they come from BaseForm; case creation reaches the manager on new threads.
 * mBasicQueueManagementList backs the creation list box. Closing shuts the simulators down and
 * ends the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Main window of the basic mode: signs in through RPASimulationLogin, then creates cases of
    /// the loaded case types, runs one robot service on a chosen work queue and opens the
    /// activity log.
    /// </summary>
    public class RobotSimulationBasicForm : BaseForm
    {
        /// <summary>
        /// Used only for the robot name prefix.
        /// </summary>
        private Random mRand = new Random();
        /// <summary>
        /// Holds the last started service; Stop Robots and FormClosing pass this same object to
        /// StopSimulation. It stays null until the first start.
        /// </summary>
        private RPAServiceInfo mRpaServiceInfo;

        /// <summary>
        /// Set before OnLoad copies them into Settings; the robot pair also goes into each
        /// RPAServiceInfo.
        /// </summary>
        public string ServerUrl { get; set; }
        public string RobotUsername { get; set; }
        public string RobotPassword { get; set; }
        public string QueueUsername { get; set; }
        public string QueuePassword { get; set; }

        /// <summary>
        /// Work queue names filled by the login; index 0 is the prompt entry.
        /// </summary>
        public List<string> Workbaskets { get; } = new List<string>();

        /// <summary>
        /// Case creations that keep the load of a queue, listed so they can be stopped.
        /// </summary>
        public BindingList<BasicQueueManagementItem> mBasicQueueManagementList = new BindingList<BasicQueueManagementItem>();

        /// <summary>
        /// Binding to a BindingList makes each Add or Remove on mBasicQueueManagementList show in
        /// the list box at once.
        /// </summary>
        public RobotSimulationBasicForm()
        {
            InitializeComponent();
            this.mRobotSimulator = new RobotSimulator(this);
            this.mRpaServiceSimulator = new RPAServiceSimulator(this);
            this.lstCaseCreation.DataSource = mBasicQueueManagementList;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            StyleHelper.Style(this);

            // The login's X ends the process, so only a successful login returns here.
            using (RPASimulationLogin login = new RPASimulationLogin(this))
            {
                if (login.ShowDialog(this) != DialogResult.OK)
                    Environment.Exit(0);
            }
            // Runs only after an OK login, so Settings gets the values the login left on this
            // form.
            Settings.RobotManagerUrl = ServerUrl;
            Settings.RobotUsername = RobotUsername;
            Settings.RobotPassword = RobotPassword;
            Settings.QueueUsername = QueueUsername;
            Settings.QueuePassword = QueuePassword;
            // Index 0 is the prompt entry, which btnStartRobots_Click rejects.
            this.cmbRobotQueue.DataSource = Workbaskets;
        }

        /// <summary>
        /// Items are added as objects, so btnCreateCases_Click gets the CaseData back from
        /// SelectedItem.
        /// </summary>
        public void AddCases(CaseData[] cases)
        {
            this.lstCaseTypes.Items.AddRange(cases);
        }

        /// <summary>
        /// With no count the load of the queue is kept between its minimum and maximum until it is
        /// stopped; with a count that many cases are created now. Either way robots working the
        /// case type use its process times and failure percentage.
        /// </summary>
        public void AddCaseCreationService(QueueManagementInfo info, int? count)
        {
            // Every info is recorded in the shared list, including one-off counts.
            mQueueManagementList.Add(info);
            if (count == null)
            {
                // Only load-keeping creations get a row in the creation list, so only they can be
                // stopped from there.
                new Thread(mQueueManager.AddQueueManagementInfo).Start(info);
                mBasicQueueManagementList.Add(new BasicQueueManagementItem { mQueueInfo = info });
            }
            else
            {
                new Thread(() => mQueueManager.AddCaseToQueue(info.CaseId, count.Value)).Start();
            }
        }

        private void btnCreateCases_Click(object sender, EventArgs e)
        {
            CaseData caseType = this.lstCaseTypes.SelectedItem as CaseData;
            if (caseType == null)
            {
                MessageBoxEx.Show(this, "Please select a case type.", "RPA Simulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The selected type's id and a 5 to 15 range are the starting values handed to
            // CaseForm together with this form.
            using (CaseForm caseForm = new CaseForm(new QueueManagementInfo { CaseId = caseType.Id, DesiredCaseCountMin = 5, DesiredCaseCountMax = 15 }, this))
            {
                caseForm.ShowDialog(this);
            }
        }

        private void btnStopCaseCreation_Click(object sender, EventArgs e)
        {
            BasicQueueManagementItem item = this.lstCaseCreation.SelectedItem as BasicQueueManagementItem;
            if (item == null)
                return;
            // The manager removal runs on its own thread like the add, while the row is removed at
            // once on the UI thread.
            new Thread(mQueueManager.RemoveQueueManagementInfo).Start(item.mQueueInfo);
            mBasicQueueManagementList.Remove(item);
        }

        private void btnStartRobots_Click(object sender, EventArgs e)
        {
            // Index 0 is the prompt, and -1 means nothing is selected; both are refused.
            if (this.cmbRobotQueue.SelectedIndex <= 0)
            {
                MessageBoxEx.Show(this, "Please select work queue.", "RPA Simulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Each start builds a new service with fixed 5 to 15 s processing and 10% failures.
            // The prefix is "A" plus a random 0 to 999, e.g. "A417".
            mRpaServiceInfo = new RPAServiceInfo
            {
                Parent = this,
                RobotCount = (int)this.numRobotCount.Value,
                WorkBasket = this.cmbRobotQueue.SelectedItem.ToString(),
                RegOpUsername = RobotUsername,
                RegOpPassword = RobotPassword,
                ServerUrl = ServerUrl,
                RobotNamePrefix = "A" + mRand.Next(0, 1000),
                ProcTimeMin = 5,
                ProcTimeMax = 15,
                FailurePercentage = 10
            };
            mRpaServiceSimulator.StartSimulator(mRpaServiceInfo);
            SetRobotsRunning(true);
        }

        private void btnStopRobots_Click(object sender, EventArgs e)
        {
            mRpaServiceSimulator.StopSimulation(mRpaServiceInfo);
            SetRobotsRunning(false);
        }

        /// <summary>
        /// While running, Start, the count and the queue are locked. The running service then keeps
        /// matching the controls, and only one service runs at a time.
        /// </summary>
        private void SetRobotsRunning(bool running)
        {
            this.btnStartRobots.Enabled = !running;
            this.numRobotCount.Enabled = !running;
            this.cmbRobotQueue.Enabled = !running;
            this.btnStopRobots.Enabled = running;
        }

        private void btnActivityLog_Click(object sender, EventArgs e)
        {
            new ActivityLog(this).Show();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void RobotSimulationBasicForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Settings.ReleaseCapture();
                Settings.SendMessage(this.Handle);
            }
        }

        /// <summary>
        /// Order: robot simulator, then queue manager, then the service, only if one was started
        /// and is still running.
        /// </summary>
        private void RobotSimulationBasicForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            mRobotSimulator.Shutdown();
            mQueueManager.Stop();
            if (mRpaServiceInfo != null && mRpaServiceInfo.IsRunning)
                mRpaServiceSimulator.StopSimulation(mRpaServiceInfo);
        }

        private void RobotSimulationBasicForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the process so the simulators' worker threads cannot keep it alive.
            Environment.Exit(0);
        }

        #region Designer Code
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnMinimize;
        private System.Windows.Forms.Label lblCaseTypes;
        private System.Windows.Forms.ListBox lstCaseTypes;
        private System.Windows.Forms.Button btnCreateCases;
        private System.Windows.Forms.Label lblCaseCreation;
        private System.Windows.Forms.ListBox lstCaseCreation;
        private System.Windows.Forms.Button btnStopCaseCreation;
        private System.Windows.Forms.Label lblRobotCount;
        private System.Windows.Forms.NumericUpDown numRobotCount;
        private System.Windows.Forms.Label lblRobotQueue;
        private System.Windows.Forms.ComboBox cmbRobotQueue;
        private System.Windows.Forms.Button btnStartRobots;
        private System.Windows.Forms.Button btnStopRobots;
        private System.Windows.Forms.Button btnActivityLog;

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnMinimize = new System.Windows.Forms.Button();
            this.lblCaseTypes = new System.Windows.Forms.Label();
            this.lstCaseTypes = new System.Windows.Forms.ListBox();
            this.btnCreateCases = new System.Windows.Forms.Button();
            this.lblCaseCreation = new System.Windows.Forms.Label();
            this.lstCaseCreation = new System.Windows.Forms.ListBox();
            this.btnStopCaseCreation = new System.Windows.Forms.Button();
            this.lblRobotCount = new System.Windows.Forms.Label();
            this.numRobotCount = new System.Windows.Forms.NumericUpDown();
            this.lblRobotQueue = new System.Windows.Forms.Label();
            this.cmbRobotQueue = new System.Windows.Forms.ComboBox();
            this.btnStartRobots = new System.Windows.Forms.Button();
            this.btnStopRobots = new System.Windows.Forms.Button();
            this.btnActivityLog = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRobotCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(150, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "RPA Robot Simulator";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(624, 10);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(23, 23);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "X";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnMinimize
            // 
            this.btnMinimize.Location = new System.Drawing.Point(595, 10);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(23, 23);
            this.btnMinimize.TabIndex = 2;
            this.btnMinimize.Text = "-";
            this.btnMinimize.UseVisualStyleBackColor = true;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // lblCaseTypes
            // 
            this.lblCaseTypes.AutoSize = true;
            this.lblCaseTypes.Location = new System.Drawing.Point(12, 48);
            this.lblCaseTypes.Name = "lblCaseTypes";
            this.lblCaseTypes.Size = new System.Drawing.Size(60, 13);
            this.lblCaseTypes.TabIndex = 3;
            this.lblCaseTypes.Text = "Case types";
            // 
            // lstCaseTypes
            // 
            this.lstCaseTypes.Location = new System.Drawing.Point(15, 68);
            this.lstCaseTypes.Name = "lstCaseTypes";
            this.lstCaseTypes.Size = new System.Drawing.Size(300, 121);
            this.lstCaseTypes.TabIndex = 4;
            // 
            // btnCreateCases
            // 
            this.btnCreateCases.Location = new System.Drawing.Point(15, 197);
            this.btnCreateCases.Name = "btnCreateCases";
            this.btnCreateCases.Size = new System.Drawing.Size(140, 23);
            this.btnCreateCases.TabIndex = 5;
            this.btnCreateCases.Text = "Create Cases...";
            this.btnCreateCases.UseVisualStyleBackColor = true;
            this.btnCreateCases.Click += new System.EventHandler(this.btnCreateCases_Click);
            // 
            // lblCaseCreation
            // 
            this.lblCaseCreation.AutoSize = true;
            this.lblCaseCreation.Location = new System.Drawing.Point(344, 48);
            this.lblCaseCreation.Name = "lblCaseCreation";
            this.lblCaseCreation.Size = new System.Drawing.Size(115, 13);
            this.lblCaseCreation.TabIndex = 6;
            this.lblCaseCreation.Text = "Running case creation";
            // 
            // lstCaseCreation
            // 
            this.lstCaseCreation.Location = new System.Drawing.Point(347, 68);
            this.lstCaseCreation.Name = "lstCaseCreation";
            this.lstCaseCreation.Size = new System.Drawing.Size(300, 121);
            this.lstCaseCreation.TabIndex = 7;
            // 
            // btnStopCaseCreation
            // 
            this.btnStopCaseCreation.Location = new System.Drawing.Point(347, 197);
            this.btnStopCaseCreation.Name = "btnStopCaseCreation";
            this.btnStopCaseCreation.Size = new System.Drawing.Size(140, 23);
            this.btnStopCaseCreation.TabIndex = 8;
            this.btnStopCaseCreation.Text = "Stop Case Creation";
            this.btnStopCaseCreation.UseVisualStyleBackColor = true;
            this.btnStopCaseCreation.Click += new System.EventHandler(this.btnStopCaseCreation_Click);
            // 
            // lblRobotCount
            // 
            this.lblRobotCount.AutoSize = true;
            this.lblRobotCount.Location = new System.Drawing.Point(12, 245);
            this.lblRobotCount.Name = "lblRobotCount";
            this.lblRobotCount.Size = new System.Drawing.Size(63, 13);
            this.lblRobotCount.TabIndex = 9;
            this.lblRobotCount.Text = "Robot count";
            // 
            // numRobotCount
            // 
            this.numRobotCount.Location = new System.Drawing.Point(110, 243);
            this.numRobotCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRobotCount.Name = "numRobotCount";
            this.numRobotCount.Size = new System.Drawing.Size(60, 20);
            this.numRobotCount.TabIndex = 10;
            this.numRobotCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblRobotQueue
            // 
            this.lblRobotQueue.AutoSize = true;
            this.lblRobotQueue.Location = new System.Drawing.Point(12, 275);
            this.lblRobotQueue.Name = "lblRobotQueue";
            this.lblRobotQueue.Size = new System.Drawing.Size(64, 13);
            this.lblRobotQueue.TabIndex = 11;
            this.lblRobotQueue.Text = "Work queue";
            // 
            // cmbRobotQueue
            // 
            this.cmbRobotQueue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRobotQueue.Location = new System.Drawing.Point(110, 272);
            this.cmbRobotQueue.Name = "cmbRobotQueue";
            this.cmbRobotQueue.Size = new System.Drawing.Size(300, 21);
            this.cmbRobotQueue.TabIndex = 12;
            // 
            // btnStartRobots
            // 
            this.btnStartRobots.Location = new System.Drawing.Point(110, 305);
            this.btnStartRobots.Name = "btnStartRobots";
            this.btnStartRobots.Size = new System.Drawing.Size(120, 23);
            this.btnStartRobots.TabIndex = 13;
            this.btnStartRobots.Text = "Start Robots";
            this.btnStartRobots.UseVisualStyleBackColor = true;
            this.btnStartRobots.Click += new System.EventHandler(this.btnStartRobots_Click);
            // 
            // btnStopRobots
            // 
            this.btnStopRobots.Enabled = false;
            this.btnStopRobots.Location = new System.Drawing.Point(240, 305);
            this.btnStopRobots.Name = "btnStopRobots";
            this.btnStopRobots.Size = new System.Drawing.Size(120, 23);
            this.btnStopRobots.TabIndex = 14;
            this.btnStopRobots.Text = "Stop Robots";
            this.btnStopRobots.UseVisualStyleBackColor = true;
            this.btnStopRobots.Click += new System.EventHandler(this.btnStopRobots_Click);
            // 
            // btnActivityLog
            // 
            this.btnActivityLog.Location = new System.Drawing.Point(15, 350);
            this.btnActivityLog.Name = "btnActivityLog";
            this.btnActivityLog.Size = new System.Drawing.Size(140, 23);
            this.btnActivityLog.TabIndex = 15;
            this.btnActivityLog.Text = "Activity Log";
            this.btnActivityLog.UseVisualStyleBackColor = true;
            this.btnActivityLog.Click += new System.EventHandler(this.btnActivityLog_Click);
            // 
            // RobotSimulationBasicForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 390);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.lblCaseTypes);
            this.Controls.Add(this.lstCaseTypes);
            this.Controls.Add(this.btnCreateCases);
            this.Controls.Add(this.lblCaseCreation);
            this.Controls.Add(this.lstCaseCreation);
            this.Controls.Add(this.btnStopCaseCreation);
            this.Controls.Add(this.lblRobotCount);
            this.Controls.Add(this.numRobotCount);
            this.Controls.Add(this.lblRobotQueue);
            this.Controls.Add(this.cmbRobotQueue);
            this.Controls.Add(this.btnStartRobots);
            this.Controls.Add(this.btnStopRobots);
            this.Controls.Add(this.btnActivityLog);
            this.Name = "RobotSimulationBasicForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RPA Robot Simulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RobotSimulationBasicForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RobotSimulationBasicForm_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RobotSimulationBasicForm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.numRobotCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

    /// <summary>
    /// A case creation of the basic mode that keeps the load of a queue.
    /// </summary>
    public class BasicQueueManagementItem
    {
        public QueueManagementInfo mQueueInfo;

        /// <summary>
        /// List text, e.g. CaseId "BP-BankerPro-Work-DisputeCharge", queue "DisputeCharge" and
        /// range 5 to 15 give "BP-BankerPro-Work-DisputeCharge -&gt; DisputeCharge (5-15)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} -> {1} ({2}-{3})", mQueueInfo.CaseId, mQueueInfo.QueueName, mQueueInfo.DesiredCaseCountMin, mQueueInfo.DesiredCaseCountMax);
        }
    }
}
