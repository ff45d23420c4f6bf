/*
 * Main window of a simulator that drives simulated robots, robot services and queue case creation
 * against a server, and logs their traffic. The constructor links every simulator's
 * MessageGenerated event to ProcessRobotMessage, the one filter in front of the activity log. It
 * then loads the default sim file, fills empty lists with template rows, and binds the three grids
 * to mRobotSimList, mQueueManagementList and mRpaServiceSimList. Ticking a grid's On/Off cell
 * starts or stops that row's simulation and locks or unlocks the row. Events raised on worker
 * threads reach the controls through Invoke. The settings tab writes straight into the static
 * Settings class, and closing the form stops every simulator before an optional save.
 */
namespace RpaRobotSimulator
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Net.Security;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Torrovio RPA Robot Simulator.
    /// </summary>
    public class MainForm : BaseForm
    {
        /// <summary>
        /// Source of the random digits in template robot name prefixes; Next(0, 1000) yields 0 to
        /// 999, so with format "000" the draw 7 becomes "A007".
        /// </summary>
        private Random mRand;

        /// <summary>
        /// The item added under Mono for the new row of a grid, until that row is edited.
        /// </summary>
        private object mAddedItem;

        /// <summary>
        /// Reads a scroll bar position. GetRtbRobotMessagesScrollPosY calls it with the log box
        /// handle cast to int and SB_VERT.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]

        private static extern int GetScrollPos(int hWnd, int nBar);

        /// <summary>
        /// Moves the scroll thumb only. SetRtbRobotMessagesScrollPosY pairs it with a posted
        /// WM_VSCROLL so the text scrolls as well.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        /// <summary>
        /// Posts the WM_VSCROLL that makes the log box scroll its content to the position given in
        /// the high word of wParam.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PostMessageA(IntPtr hWnd, int nBar, int wParam, int lParam);

        /// <summary>
        /// Called from MainForm_Shown to bring the window to the front once it first appears.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);


        private const int SB_HORZ = 0x0;
        /// <summary>
        /// Selects the vertical scroll bar in GetScrollPos and SetScrollPos.
        /// </summary>
        private const int SB_VERT = 0x1;
        private const int WM_HSCROLL = 0x114;
        /// <summary>
        /// Sent with SB_THUMBPOSITION in the low word of wParam and the target position in the high
        /// word.
        /// </summary>
        private const int WM_VSCROLL = 0x115;
        private const int SB_THUMBPOSITION = 4;

        private const int WM_SETREDRAW = 0x000B;
        private const int WM_USER = 0x0400;
        private const int EM_GETEVENTMASK = (WM_USER + 59);
        private const int EM_SETEVENTMASK = (WM_USER + 69);


        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        public MainForm()
        {
            // Process-wide setting: every later ServicePointManager-based connection, not only
            // this form's, may negotiate TLS 1.0, 1.1 or 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // Replaces certificate validation for the whole process. The callback accepts a server
            // certificate only when validation reported no policy errors, so any name mismatch or
            // chain problem makes the request fail.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
                (object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) =>
                { 
                    return sslPolicyErrors == SslPolicyErrors.None; 
                }
            );

            // Must come first, because LoadJsonFile, the template methods, RebindGrids and
            // LoadSettings all write to controls created here.
            InitializeComponent();
            this.mRand = new Random();

            // All three simulators report into the same handler, ProcessRobotMessage. It decides
            // by message type whether a line reaches the log.
            this.mRobotSimulator = new RobotSimulator(this);
            this.mRobotSimulator.MessageGenerated += new SendMessageHandler(this.ProcessRobotMessage);

            // The queue manager also reports current case counts, which feed the queue grid, and
            // add-case results, which feed the quick-add label. Its handlers are removed again in
            // MainForm_FormClosing.
            this.mQueueManager = new QueueManager();
            this.mQueueManager.MessageGenerated += new SendMessageHandler(this.ProcessRobotMessage);
            this.mQueueManager.QueueCaseCountReported += new UpdateCaseCountHandler(UpdateQueueCaseCount);
            this.mQueueManager.AddCaseFinished += new ReportAddCaseResultHandler(this.ReportAddCaseResult);

            // The service simulator receives the form, so it can call back through the
            // UpdateRowEditability, UpdateRPAGrid and UpdateToolTip overrides below.
            this.mRpaServiceSimulator = new RPAServiceSimulator(this);
            this.mRpaServiceSimulator.MessageGenerated += new SendMessageHandler(this.ProcessRobotMessage);

            // Load default Sim File.
            this.LoadJsonFile(this.mDefaultSimFile);

            // Check if robot simulatore count and rpa service simulator count is equal to 0, then load default robot configuration.
            if (this.mRobotSimList.Count == 0 && this.mRpaServiceSimList.Count == 0) this.OpenNewTemplate();
            // Checked on its own, so a loaded file with robot or service rows but no queue rows
            // still gets the five template queues. Robot and service templates are loaded only
            // when both of those lists are empty.
            if (this.mQueueManagementList.Count == 0)
            {
                this.OpenNewQueueManagementTemplate();
            }
            // Bound once the lists are filled: Mono's grid fails when a row is added to an empty
            // bound list, but not while it binds a filled one.
            this.RebindGrids(null);
            // Mono's grid ends the process when a row typed into its new row is committed, so
            // under Mono the item is added to the list as soon as the new row is entered.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Runs only under Mono, and attaches the same three handlers to each grid. They
                // add a list item when the placeholder row is entered and remove it again if it is
                // left unedited.
                foreach (DataGridView grid in new DataGridView[] { this.dataGridViewSimulationDetail, this.dataGridViewQueueManagement, this.dataGridViewRPA })
                {
                    grid.CellEnter += new DataGridViewCellEventHandler(this.dataGridView_CellEnter);
                    // The lambda captures this iteration's grid, as C# foreach variables are fresh
                    // per iteration. An edit in the row of the pending item clears mAddedItem, so
                    // dataGridView_RowLeave keeps that row.
                    grid.CellValueChanged += (sender, e) =>
                    {
                        // With no pending item, or one not in this grid's list, IndexOf gives -1
                        // and no real row matches, so only an edit in the added item's own row
                        // clears it.
                        if (e.RowIndex == ((IList)grid.DataSource).IndexOf(this.mAddedItem))
                            this.mAddedItem = null;
                    };
                    // RowLeave can fire between cells of one row under Mono, which is why the
                    // handler defers its check.
                    grid.RowLeave += new DataGridViewCellEventHandler(this.dataGridView_RowLeave);
                }
            }
            // Update robot amount label of configuration tab.
            this.UpdateAllRobotsCount();
            // Update robot amount for RPA Service Simulation
            this.UpdateAllRPAServiceCount();

            // Load settings from stored settings at current location.
            this.LoadSettings();

        }

        /// <summary>
        /// Runs on a worker thread started by btnSaveSettings_Click, so the controls are read and
        /// the message box is shown on the UI thread.
        /// </summary>
        private void SaveSettings()
        {
            // Invoke blocks this worker thread until Settings.SaveSettings has run on the UI
            // thread with the control values. Each version pair maps a checked V1 radio to the RM1
            // constant and anything else to RM5, or to RM6 for the profile endpoint.
            this.Invoke(new Action(() => Settings.SaveSettings(
                this.textBoxUrl.Text,
                this.textBoxUrlRpaService.Text,
                this.textBoxRobotUsername.Text,
                this.textBoxRobotPassword.Text,
                this.textBoxQueueUsername.Text,
                this.textBoxQueuePassword.Text,
                Settings.AuthenticationMode.ToString(),
                this.rbRegistrationV1.Checked ? Settings.SETTING_RM1_VERSION : Settings.SETTING_RM5_VERSION,
                this.rbHeartbeatV1.Checked ? Settings.SETTING_RM1_VERSION : Settings.SETTING_RM5_VERSION,
                this.rbSignoffV1.Checked ? Settings.SETTING_RM1_VERSION : Settings.SETTING_RM5_VERSION,
                this.rbProfileV1.Checked ? Settings.SETTING_RM1_VERSION : Settings.SETTING_RM6_VERSION)));
            // BeginInvoke queues the confirmation without waiting, so the worker thread ends right
            // after the save.
            this.BeginInvoke(new Action(() => MessageBoxEx.Show(this, "Settings saved successfully.", "Settings")));
        }

        // Load settings from session file
        private void LoadSettings()
        {
            // Setting Text raises the TextChanged handlers further down, which write the same
            // values back into Settings.
            this.textBoxUrl.Text = Settings.RobotManagerUrl;
            this.textBoxUrlRpaService.Text = Settings.RobotManagerUrlRpaService;
            this.textBoxRobotUsername.Text = Settings.RobotUsername;
            this.textBoxRobotPassword.Text = Settings.RobotPassword;
            this.textBoxQueueUsername.Text = Settings.QueueUsername;
            this.textBoxQueuePassword.Text = Settings.QueuePassword;
            // Setting Checked raises cbUseProxy_CheckedChanged when the value changes, and that
            // handler enables or disables the proxy button.
            this.cbUseProxy.Checked = Settings.Proxy.UseProxy;
            // Any mode other than Kerberos checks Basic. A change of Checked raises
            // radioBasicAuth_CheckedChanged, which stores Basic and recomputes the endpoints.
            switch (Settings.AuthenticationMode)
            {
                case ServerAuthMode.Basic: this.radioBasicAuth.Checked = true; break;
                case ServerAuthMode.Kerberos: this.radioKerberos.Checked = true; break;
                default:
                    this.radioBasicAuth.Checked = true;
                    break;
            }

            // Only the RM5 constant selects V5, and any other stored value selects V1. A radio
            // that becomes checked runs its CheckedChanged handler, which rewrites the setting and
            // calls Settings.SetEndpoints; a radio already checked raises nothing.
            switch (Settings.EndpointVersionRegistration)
            {
                case Settings.SETTING_RM5_VERSION:
                    rbRegistrationV5.Checked = true; break;
                default:
                    rbRegistrationV1.Checked = true; break;
            }

            switch (Settings.EndpointVersionSignoff)
            {
                case Settings.SETTING_RM5_VERSION:
                    rbSignoffV5.Checked = true; break;
                default:
                    rbSignoffV1.Checked = true; break;
            }

            switch (Settings.EndpointVersionHeartbeat)
            {
                case Settings.SETTING_RM5_VERSION:
                    rbHeartbeatV5.Checked = true; break;
                default:
                    rbHeartbeatV1.Checked = true; break;
            }

            // The profile endpoint pairs V1 with RM6 rather than RM5, matching the choice made in
            // SaveSettings.
            switch (Settings.EndpointVersionProfile)
            {
                case Settings.SETTING_RM6_VERSION:
                    rbProfileV6.Checked = true; break;
                default:
                    rbProfileV1.Checked = true; break;
            }
        }

        // Handle close event
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes stops the simulators and saves, No stops them without saving, and Cancel leaves
            // everything as it is.
            DialogResult result = MessageBoxEx.Show(this, "Do you want to save all simulation profiles?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (result == DialogResult.Cancel)
            {
                // Cancelling keeps the form open, with every simulation still running and every
                // event handler still attached.
                e.Cancel = true;
            }
            else
            {
                // Handlers are removed before each shutdown call, so messages raised while
                // stopping no longer reach ProcessRobotMessage. A new delegate removes the old one
                // because delegates compare by target and method.
                if (mRobotSimulator != null)
                {
                    this.mRobotSimulator.MessageGenerated -= new SendMessageHandler(this.ProcessRobotMessage);
                    this.mRobotSimulator.Shutdown();
                }
                if (mQueueManager != null)
                {
                    this.mQueueManager.MessageGenerated -= new SendMessageHandler(this.ProcessRobotMessage);
                    this.mQueueManager.AddCaseFinished -= new ReportAddCaseResultHandler(this.ReportAddCaseResult);
                    this.mQueueManager.QueueCaseCountReported -= new UpdateCaseCountHandler(UpdateQueueCaseCount);
                    this.mQueueManager.Stop();
                }
                if (mRpaServiceSimulator != null)
                {
                    this.mRpaServiceSimulator.MessageGenerated -= new SendMessageHandler(this.ProcessRobotMessage);
                    // Receives the whole service list, running or not, as allOffRPAService_Click
                    // does.
                    this.mRpaServiceSimulator.StopSimulations(this.mRpaServiceSimList.ToArray());
                }
                // Saves only after every simulator has been told to stop, into mDefaultSimFile,
                // the same file the constructor loads at start.
                if (result == DialogResult.Yes)
                {
                    this.SaveJsonFile(this.mDefaultSimFile);
                }
            }
        }

        /// <summary>
        /// Open new template for robot simulation.
        /// </summary>
        private void OpenNewTemplate()
        {
            // Replaces both lists with fixed rows; callers rebind the grids around it. Robot
            // prefixes pad the random number to three digits, so 7 becomes "A007", while service
            // prefixes use it as is, so 7 becomes "A7".
            mRobotSimList.Clear();
            mRobotSimList.Add(new RobotSimulationInfo { RobotCount = 1, RobotNamePrefix = "A" + mRand.Next(0, 1000).ToString("000"), WorkBasket = "Credit card applications", ProcTimeMin = 5, ProcTimeMax = 15, FailurePercentage = 0 });
            mRobotSimList.Add(new RobotSimulationInfo { RobotCount = 1, RobotNamePrefix = "B" + mRand.Next(0, 1000).ToString("000"), WorkBasket = "Banking", ProcTimeMin = 5, ProcTimeMax = 15, FailurePercentage = 10 });
            mRobotSimList.Add(new RobotSimulationInfo { RobotCount = 1, RobotNamePrefix = "C" + mRand.Next(0, 1000).ToString("000"), WorkBasket = "Customer Service", ProcTimeMin = 5, ProcTimeMax = 15, FailurePercentage = 15 });
            mRobotSimList.Add(new RobotSimulationInfo { RobotCount = 1, RobotNamePrefix = "R" + mRand.Next(0, 1000).ToString("000"), WorkBasket = "Rewards", ProcTimeMin = 5, ProcTimeMax = 15, FailurePercentage = 20 });

            mRpaServiceSimList.Clear();
            // Each service row starts stopped with an empty service name and Parent set to this
            // form. The start paths set Parent again before running.
            mRpaServiceSimList.Add(new RPAServiceInfo { Parent = this, RobotCount = 1, RPAServiceName = "", WorkBasket = "Banking", RobotNamePrefix = "A" + mRand.Next(0, 1000), HeartbeatInterval = 30, ProcTimeMin = 5, ProcTimeMax = 15, FailurePercentage = 10, IsRunning = false });
            mRpaServiceSimList.Add(new RPAServiceInfo { Parent = this, RobotCount = 1, RPAServiceName = "", WorkBasket = "Customer Service", RobotNamePrefix = "B" + mRand.Next(0, 1000), HeartbeatInterval = 30, ProcTimeMin = 5, ProcTimeMax = 15, FailurePercentage = 15, IsRunning = false });
            mRpaServiceSimList.Add(new RPAServiceInfo { Parent = this, RobotCount = 1, RPAServiceName = "", WorkBasket = "Rewards", RobotNamePrefix = "C" + mRand.Next(0, 1000), HeartbeatInterval = 30, ProcTimeMin = 5, ProcTimeMax = 15, FailurePercentage = 20, IsRunning = false });
        }

        /// <summary>
        ///  Open new template for case creation shortcut in QueueManager.
        /// </summary>
        private void OpenNewQueueManagementTemplate()
        {
            // Five template queues, each asking for 5 to 15 cases, with a case ID built from the
            // queue name.
            mQueueManagementList.Clear();
            mQueueManagementList.Add(new QueueManagementInfo { QueueName = "AddressChange", DesiredCaseCountMin = 5, DesiredCaseCountMax = 15, CaseId = "BP-BankerPro-Work-AddressChange" });
            mQueueManagementList.Add(new QueueManagementInfo { QueueName = "OpenAccount", DesiredCaseCountMin = 5, DesiredCaseCountMax = 15, CaseId = "BP-BankerPro-Work-OpenAccount" });
            mQueueManagementList.Add(new QueueManagementInfo { QueueName = "OrderChecks", DesiredCaseCountMin = 5, DesiredCaseCountMax = 15, CaseId = "BP-BankerPro-Work-OrderChecks" });
            mQueueManagementList.Add(new QueueManagementInfo { QueueName = "DisputeCharge", DesiredCaseCountMin = 5, DesiredCaseCountMax = 15, CaseId = "BP-BankerPro-Work-DisputeCharge" });
            mQueueManagementList.Add(new QueueManagementInfo { QueueName = "OrderNewCard", DesiredCaseCountMin = 5, DesiredCaseCountMax = 15, CaseId = "BP-BankerPro-Work-OrderNewCard" });
            
        }

        /// <summary>
        /// Process robot message send from robot simulator.
        /// </summary>
        private void ProcessRobotMessage(string message, RobotMessageType type)
        {
            // Heartbeat, polling, work and queue-management messages are dropped while their log
            // box is unchecked. Any other type is always logged.
            switch (type)
            {
                case RobotMessageType.Heartbeat:
                    if (!this.cbLogHeartbeat.Checked) return;
                    break;
                case RobotMessageType.Polling:
                    if (!this.cbLogPolling.Checked) return;
                    break;
                case RobotMessageType.Work:
                    if (!this.cbLogWork.Checked) return;
                    break;
                case RobotMessageType.QueueManagement:
                    if (!this.cbLogQueueManagement.Checked) return;
                    break;
            }
            // Simulator events arrive on worker threads, so the RichTextBox is updated through
            // the form's Invoke: under Mono a box whose tab was never shown answers false itself.
            if (this.InvokeRequired)
                this.Invoke(new Action(() => UpdateActivityRichTextBoxLog(message)));
            else
                UpdateActivityRichTextBoxLog(message);
        }

        /// <summary>
        /// Write message to robot activity log rich text box.
        /// </summary>
        /// <param name="msg">Message.</param>
        private void UpdateActivityRichTextBoxLog(string msg)
        {
            // Keeps the vertical scroll position read before the insert, so it can be restored
            // when auto scroll is off; it stays 0 otherwise.
            int index = 0;

            if (cbLogAutoScroll.Checked)
            {
                // The caret goes to the end so the SelectedRtf assignment below appends to the log
                // instead of replacing a user's selection.
                this.rtbRobotMessages.SelectionStart = this.rtbRobotMessages.TextLength;
            }
            else
            {
                // Read before inserting, because the insert moves the view to the caret.
                index = GetRtbRobotMessagesScrollPosY();
                this.rtbRobotMessages.SelectionStart = this.rtbRobotMessages.TextLength;
            }

            // Set color and font style. Under Mono setting the font lays the whole text out again,
            // so there it is set only while the box is empty.
            bool mono = Type.GetType("Mono.Runtime") != null;
            // On Windows the font is reset for every message. Under Mono it is set once, while the
            // box is still empty, e.g. after Clear.
            if (!mono || this.rtbRobotMessages.TextLength == 0)
                this.rtbRobotMessages.Font = new Font("Arial", 8, FontStyle.Regular);
            // Applies to the text inserted next, so every message is black whatever colour
            // precedes it.
            this.rtbRobotMessages.SelectionColor = Color.Black;
            // The message is wrapped in an RTF group, so RTF control words inside msg such as
            // \line take effect, while the surrounding log is kept.
            if (!mono)
                this.rtbRobotMessages.SelectedRtf = "{\\rtf1\\ansi " + msg + "}";
            else
            {
                // Mono inserts RTF holding a \line slowly, so the pieces between them are inserted
                // one by one and the breaks are added as text; empty pieces are skipped.
                string[] pieces = msg.Split(new[] { "\\line" }, StringSplitOptions.None);
                // Splitting "a\\lineb" gives "a" and "b": "a" is inserted, then a newline, then
                // "b". A message ending in \line leaves an empty last piece, so only the newline
                // is added.
                for (int i = 0; i < pieces.Length; i++)
                {
                    if (i > 0)
                    {
                        // The newline goes in as plain text, and the caret is moved past it so the
                        // next piece lands after the break.
                        this.rtbRobotMessages.AppendText("\n");
                        this.rtbRobotMessages.SelectionStart = this.rtbRobotMessages.TextLength;
                    }
                    if (pieces[i].Length > 0)
                        this.rtbRobotMessages.SelectedRtf = "{\\rtf1\\ansi " + pieces[i] + "}";
                }
            }

            // Scroll to bottom of text area
            if (cbLogAutoScroll.Checked)
            {
                // Shows the newest message at the bottom.
                this.rtbRobotMessages.ScrollToCaret();
            }
            else
            {
                // Puts the view back where it was before the insert, so a user reading older lines
                // is not pulled down.
                SetRtbRobotMessagesScrollPosY(index);
            }
        }

        /// <summary>
        /// Calculate total amount of robots and show it on robot simulation tab.
        /// </summary>
        private void UpdateAllRobotsCount()
        {
            // Sums RobotCount over the rows. The four template rows of one robot each show "4
            // Robot(s)".
            if (this.mRobotSimList == null) return;

            int totalRobots = 0;
            foreach (RobotSimulationInfo robotSimInfo in this.mRobotSimList)
            {
                totalRobots += robotSimInfo.RobotCount;
            }
            this.labelRobotCount.Text = totalRobots + " Robot(s)";
        }

        /// <summary>
        /// Disable edit of one row of a target DataGridView control.
        /// </summary>
        /// <param name="control">Control.</param>
        /// <param name="rowIndex">Index of rows for editing.</param>
        /// <param name="columnNumberToEnableEditing">Columns that still need edit.</param>
        private void UpdateRowEditabilityRobotConfig(DataGridView control, bool enabled, int rowIndex, params int[] columnNumberToEnableEditing)
        {
            // A locked row is read-only except for the listed columns, so a running row can still
            // be switched off. The cells are locked one by one: under Mono a read-only row keeps
            // all its cells read-only.
            foreach (DataGridViewCell cell in control.Rows[rowIndex].Cells)
            {
                // Cells of read-only columns are skipped, so a column's own read-only setting
                // stays in force. Locking leaves every listed column writable; unlocking makes
                // every editable column writable whatever is listed.
                if (!cell.OwningColumn.ReadOnly)
                    cell.ReadOnly = !enabled && !columnNumberToEnableEditing.Contains(cell.ColumnIndex);
            }
        }

        /// <summary>
        /// Under Mono, adds an item to the bound list when the current cell enters the new row,
        /// with the grid's own new row switched off meanwhile, and makes the added row's cell
        /// current.
        /// </summary>
        private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only when the current cell moves into the grid's placeholder row; entering any
            // other row returns at once.
            DataGridView grid = (DataGridView)sender;
            if (e.RowIndex != grid.NewRowIndex)
                return;
            IList list = (IList)grid.DataSource;
            // The placeholder row is turned off while the item is added and on again afterwards,
            // so the item shows as an ordinary row with a fresh placeholder below it.
            grid.AllowUserToAddRows = false;
            // Builds a default instance of the list's element type, such as a RobotSimulationInfo
            // with default field values. The type needs a public parameterless constructor.
            this.mAddedItem = Activator.CreateInstance(ListBindingHelper.GetListItemType(list));
            // IList.Add returns the index the item took, which is the row it is shown in.
            int rowIndex = list.Add(this.mAddedItem);
            grid.AllowUserToAddRows = true;
            // Moves focus into the added row at the same column. The CellEnter this raises is for
            // a normal row, so the handler returns early.
            grid.CurrentCell = grid.Rows[rowIndex].Cells[e.ColumnIndex];
        }

        /// <summary>
        /// Under Mono, removes the added item again when its row is left without an edit, as the
        /// grid does on Windows.
        /// </summary>
        private void dataGridView_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Returns at once when no added item is pending, for example after its row was edited.
            if (this.mAddedItem == null)
                return;
            DataGridView grid = (DataGridView)sender;
            // Deferred, as Mono raises RowLeave between the cells of one row too.
            this.BeginInvoke((MethodInvoker)(() =>
            {
                // Runs after the current cell has settled. Example: an item added at row 4 is
                // removed when focus lands on row 2 unedited, but kept while focus stays in row 4.
                IList list = (IList)grid.DataSource;
                int rowIndex = list.IndexOf(this.mAddedItem);
                if (rowIndex != -1 && rowIndex != grid.CurrentCellAddress.Y)
                {
                    list.RemoveAt(rowIndex);
                    this.mAddedItem = null;
                }
            }));
        }

        /// <summary>
        /// Unbinds the grids while the lists are refilled, then binds them again.
        /// </summary>
        private void RebindGrids(Action refill)
        {
            // All three grids are unbound before any list changes and bound again only after the
            // refill.
            this.dataGridViewSimulationDetail.DataSource = null;
            this.dataGridViewQueueManagement.DataSource = null;
            this.dataGridViewRPA.DataSource = null;
            // The constructor passes null, so nothing is refilled and the grids are only bound.
            refill?.Invoke();
            // Bind data grid of Robot to robotSimInfoList.
            this.dataGridViewSimulationDetail.DataSource = mRobotSimList;
            this.dataGridViewQueueManagement.DataSource = mQueueManagementList;
            this.dataGridViewRPA.DataSource = mRpaServiceSimList;
        }

        #region tsBtnFile Event

        /// <summary>
        /// Clicked at open new template.
        /// </summary>
        private void tsmiOpenTemplate_Click(object sender, EventArgs e)
        {
            // The template methods refill the lists while the grids are unbound.
            this.RebindGrids(this.OpenNewTemplate);
        }

        /// <summary>
        /// Clicked at open file.
        /// </summary>
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.InitialDirectory = Directory.GetCurrentDirectory();
            fileDlg.Filter = "sim files (*.sim)|*.sim";
            fileDlg.RestoreDirectory = true;

            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                // The file is read inside the refill, so the grids bind only to the loaded lists.
                this.RebindGrids(() => this.LoadJsonFile(fileDlg.FileName));
            }
        }

        /// <summary>
        /// Clicked at open empty.
        /// </summary>
        private void tsmiOpenEmpty_Click(object sender, EventArgs e)
        {
            // Only the robot simulation list is emptied; the queue and service lists keep their
            // rows, and the grids stay bound.
            mRobotSimList.Clear();
        }

        /// <summary>
        /// Clicked at save file.
        /// </summary>
        private void tsmiSave_Click(object sender, EventArgs e)
        {
            // Writes to the default sim file without a dialog, the file the constructor reads at
            // start.
            this.SaveJsonFile(this.mDefaultSimFile);
        }

        /// <summary>
        /// Clicked at save file as.
        /// </summary>
        private void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.InitialDirectory = Directory.GetCurrentDirectory();
            fileDlg.Filter = "sim files (*.sim)|*.sim";
            fileDlg.RestoreDirectory = true;

            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                // Writes to the chosen path; mDefaultSimFile stays as it was.
                this.SaveJsonFile(fileDlg.FileName);
            }
        }

        /// <summary>
        /// Clicked at exit.
        /// </summary>
        private void tsmiExit_Click(object sender, EventArgs e)
        {
            // Environment.Exit ends the process directly, without the save prompt in
            // MainForm_FormClosing.
            Environment.Exit(0);
        }
        #endregion


        #region btnExit Event
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Same as the File menu's Exit: the process ends without the save prompt.
            Environment.Exit(0);
        }
        // Clear all messages in robot messages rich text box.
        private void btnClearAllMsg_Click(object sender, EventArgs e)
        {
            // Empties the log. The next message then sets the font under Mono again, as the box is
            // empty.
            this.rtbRobotMessages.Clear();
        }

        // Copy all message in robot message rich text box to clip board.
        private void btnCopyAll_Click(object sender, EventArgs e)
        {
            // SetText refuses an empty text, as the log has before its first message or after Clear.
            if (!string.IsNullOrEmpty(rtbRobotMessages.Text))
                Clipboard.SetText(rtbRobotMessages.Text);
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
        #endregion

        #region btnAllOn and btnAllOff Event

        /// <summary>
        /// Only rows that pass IsReady are switched on and locked. rowIndex follows the list
        /// position, as the grid is bound to the list.
        /// </summary>
        private void btnAllOn_Click(object sender, EventArgs e)
        {
            int rowIndex = 0;

            foreach (RobotSimulationInfo robotSimInfo in mRobotSimList)
            {
                if (robotSimInfo.IsReady())
                {
                    robotSimInfo.IsRunning = true;
                    // Locks the row except the On/Off column, so a running row can still be
                    // switched off on its own.
                    UpdateRowEditabilityRobotConfig(this.dataGridViewSimulationDetail, false, rowIndex, this.isRunningDataGridViewCheckBoxColumn.Index);
                }
                rowIndex++;
            }

            // Start all robot simulation.
            this.mRobotSimulator.StartSimulations(this.mRobotSimList.Where(info => info.IsRunning).ToArray());
            // IsRunning was changed on the objects, not through the grid, so the grid is redrawn
            // to show the ticks.
            this.dataGridViewSimulationDetail.Refresh();
        }

        /// <summary>
        /// Turns off and unlocks every row, ready or not, then hands the whole list to
        /// StopSimulations.
        /// </summary>
        private void btnAllOff_Click(object sender, EventArgs e)
        {
            int rowIndex = 0;
            foreach (RobotSimulationInfo robotSimInfo in mRobotSimList)
            {
                robotSimInfo.IsRunning = false;
                UpdateRowEditabilityRobotConfig(this.dataGridViewSimulationDetail, true, rowIndex, this.isRunningDataGridViewCheckBoxColumn.Index);
                ++rowIndex;
            }
            // Stop all robot simulation.
            this.mRobotSimulator.StopSimulations(this.mRobotSimList.ToArray());
            this.dataGridViewSimulationDetail.Refresh();
        }
        #endregion

        #region dataGridViewSimulationDetail Events

        /// <summary>
        /// RowIndex -1 is the header row. Only an On/Off change in a data row starts or stops a
        /// simulation.
        /// </summary>
        private void dataGridViewSimulationDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // When value of On/Off checkbox column changed by manual operation.
            if (e.ColumnIndex == this.isRunningDataGridViewCheckBoxColumn.Index && e.RowIndex != -1)
            {
                // The row index doubles as the list index, as the grid is bound to mRobotSimList.
                RobotSimulationInfo info = this.mRobotSimList[e.RowIndex];

                // A row that is not ready is set back to off. The message counts rows from 1, so
                // row index 2 reads "Row Number: 3".
                if (!info.IsReady())
                {
                    info.IsRunning = false;
                    MessageBoxEx.Show(this, "Please fill all required fields before starting simulation.\nRow Number: " + (e.RowIndex + 1));
                    return;
                }
                else
                {
                    if (info.IsRunning) // Start robot simulation.
                    {
                        this.UpdateRowEditabilityRobotConfig(this.dataGridViewSimulationDetail, false, e.RowIndex, this.isRunningDataGridViewCheckBoxColumn.Index);
                        // Locks the row except its On/Off cell before the simulation starts.
                        this.mRobotSimulator.StartSimulation(info, 0);
                    }
                    else // Stop robot simlation.
                    {
                        this.UpdateRowEditabilityRobotConfig(this.dataGridViewSimulationDetail, true, e.RowIndex, this.isRunningDataGridViewCheckBoxColumn.Index);
                        this.mRobotSimulator.StopSimulation(info);
                    }
                }
            }

            // Check if total robots number changed and update labe; of robot simulation tab.
            this.UpdateAllRobotsCount();
        }

        /// <summary>
        /// Deal with mouse up event of dataGridViewSimulationDetail.
        /// </summary>
        private void dataGridViewSimulationDetail_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // EndEdit commits a click on an On/Off box at once, so CellValueChanged fires now
            // instead of when the cell loses focus.
            if (e.ColumnIndex == this.isRunningDataGridViewCheckBoxColumn.Index && e.RowIndex != -1)
                this.dataGridViewSimulationDetail.EndEdit();
        }

        /// <summary>
        /// Deal with data rows add event of dataGridViewSimulationDetail.
        /// </summary>
        private void dataGridViewSimulationDetail_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Adding or removing rows changes the total, so it is recounted.
            this.UpdateAllRobotsCount();
        }

        /// <summary>
        /// Deal with data rows remove event of dataGridViewSimulationDetail.
        /// </summary>
        private void dataGridViewSimulationDetail_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.UpdateAllRobotsCount();
        }

        #endregion

        #region Queue Management Controls

        #region dataGridViewQueueManagement Events

        /// <summary>
        /// Same order as the robot grid: check readiness, then lock or unlock the row. Adding or
        /// removing the queue runs on a new thread, so the UI stays responsive while QueueManager
        /// works.
        /// </summary>
        private void dataGridViewQueueManagement_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == this.isRunningDataGridViewCheckBoxColumnQueueMng.Index && e.RowIndex != -1)
            {
                QueueManagementInfo info = this.mQueueManagementList[e.RowIndex];
                // A row that is not ready is set back to off, and the message names its row
                // counting from 1.
                if (!info.IsReady())
                {
                    info.IsRunning = false;
                    MessageBoxEx.Show(this, "Please fill all required fields before starting simulation.\nRow Number: " + (e.RowIndex + 1));
                }
                else
                {
                    if (info.IsRunning)
                    {
                        UpdateRowEditabilityRobotConfig(this.dataGridViewQueueManagement, false, e.RowIndex, this.isRunningDataGridViewCheckBoxColumnQueueMng.Index);
                        // Each switch-on starts a separate thread, passing info as its start
                        // object.
                        Thread queueThread = new Thread(this.mQueueManager.AddQueueManagementInfo);
                        queueThread.Start(info);
                    }
                    else
                    {
                        UpdateRowEditabilityRobotConfig(this.dataGridViewQueueManagement, true, e.RowIndex, this.isRunningDataGridViewCheckBoxColumnQueueMng.Index);
                        // A switch-off likewise gets its own thread to remove the queue.
                        Thread queueThread = new Thread(this.mQueueManager.RemoveQueueManagementInfo);
                        queueThread.Start(info);
                    }
                }
            }
        }

        /// <summary>
        /// Commits the On/Off click at once, as in the robot grid.
        /// </summary>
        private void dataGridViewQueueManagement_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == this.isRunningDataGridViewCheckBoxColumnQueueMng.Index && e.RowIndex != -1)
                this.dataGridViewQueueManagement.EndEdit();
        }

        #endregion

        /// <summary>
        /// Update queue case count in queue management data table.
        /// </summary>
        /// <param name="queueName">Queue name.</param>
        /// <param name="curCount">Current case count.</param>
        private void UpdateQueueCaseCount(string queueName, int curCount)
        {
            // Counts are reported from QueueManager threads, so the whole update is marshalled to
            // the grid's thread, where the user edits the bound list.
            if (this.dataGridViewQueueManagement.InvokeRequired)
            {
                // Re-enters the method on the grid's thread; the return keeps the worker thread
                // from touching the list.
                this.dataGridViewQueueManagement.Invoke((MethodInvoker)(() => this.UpdateQueueCaseCount(queueName, curCount)));
                return;
            }
            foreach (QueueManagementInfo info in mQueueManagementList)
            {
                // The first queue whose name matches exactly, case-sensitive, takes the count.
                // With no match only the refresh runs.
                if (info.QueueName.Equals(queueName))
                {
                    info.CurrentCaseCount = curCount;
                    break;
                }
            }
            // The count was set on the object, so the grid is redrawn to show it.
            this.dataGridViewQueueManagement.Refresh();
        }

        #region Add Case Button Events

        // Event handler for add one case button in quick add panel.
        private void btnAddOne_Click(object sender, EventArgs e)
        {
            // Empty or whitespace-only input is refused. The trimmed text of the box labelled Case
            // ID becomes the thread's start object.
            if (string.IsNullOrWhiteSpace(textBoxQueueName.Text))
            {
                MessageBoxEx.Show(this, "Queue Name Cannot Be Empty");
                return;
            }
            Thread addCaseThread = new Thread(this.mQueueManager.AddOneCase);
            addCaseThread.Start(this.textBoxQueueName.Text.Trim());
            // The label shows progress until ReportAddCaseResult replaces it with the result.
            this.labelAddCaseResult.Text = "Adding 1 Case";
        }

        // Event handler for add five cases button in quick add panel.
        private void btnAddFive_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(textBoxQueueName.Text))
            {
                MessageBoxEx.Show(this, "Queue Name Cannot Be Empty");
                return;
            }
            // Same as btnAddOne_Click, but calls AddFiveCase.
            Thread addCaseThread = new Thread(this.mQueueManager.AddFiveCase);
            addCaseThread.Start(this.textBoxQueueName.Text.Trim());
            this.labelAddCaseResult.Text = "Adding 5 Cases";
        }

        /// <summary>
        /// Handler for report add case event sent from queue manager.
        /// </summary>
        /// <param name="message">add case result.</param>
        private void ReportAddCaseResult(string message)
        {
            // Invoke marshals the label update to the UI thread. The 2-second hide then runs on
            // the thread that raised AddCaseFinished, holding that thread until the label is
            // cleared.
            labelAddCaseResult.Invoke((MethodInvoker)(() =>
            {
                labelAddCaseResult.Text = message;
            }));
            this.HideAddCaseResultLabel();
        }

        /// <summary>
        /// Hide add case result in quick add panel after 2000 millisecond.
        /// </summary>
        private void HideAddCaseResultLabel()
        {
            // Blocks the calling thread for 2000 ms before clearing the label on the UI thread.
            Thread.Sleep(2000);
            labelAddCaseResult.Invoke((MethodInvoker)(() =>
            {
                labelAddCaseResult.Text = "";
            }));
        }

        #endregion

        #endregion

        /// <summary>
        /// Save settings button clicked.
        /// </summary>
        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            // SaveSettings runs on this new thread and reaches the controls through Invoke.
            Thread saveThread = new Thread(this.SaveSettings);
            saveThread.Start();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Styling is applied after the base load handling has run.
            StyleHelper.Style(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Styling stops before the base class raises Closed.
            StyleHelper.StopStyling(this);
            base.OnClosed(e);
        }

        /// <summary>
        /// The base handles the message first, so message.Result holds the normal hit-test answer.
        /// Only a borderless form turns a client-area hit into a caption hit, which lets the user
        /// drag the window by its empty client area.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            const int WM_NCHITTEST = 0x0084;
            const int HTCLIENT = 0x1;
            const int HTCAPTION = 0x2;

            base.WndProc(ref message);

            if (this.FormBorderStyle != FormBorderStyle.None) return;

            if (message.Msg == WM_NCHITTEST && (int)message.Result == HTCLIENT) message.Result = (IntPtr)HTCAPTION;
        }

        /////////////////////////////////////////////////////////////////////////////////

        #region RPA SIM TAB events

        private void dataGridViewRPA_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // When value of On/Off checkbox column changed by manual operation.
            if (e.ColumnIndex == this.colOnOff.Index && e.RowIndex != -1)
            {
                // Checks run in order: readiness, then a stop in progress, then whether the tick
                // matches the service state. Only then does the service start or stop.
                RPAServiceInfo rpaInfo = this.mRpaServiceSimList[e.RowIndex];

                // Robot service id, service name, work basket and number of robots needs to be specified.
                if (!rpaInfo.IsReady())
                {
                    rpaInfo.IsRunning = false;
                    MessageBoxEx.Show(this, "Please fill all required fields before starting simulation.\nRow Number: " + (e.RowIndex + 1));
                    // RefreshEdit redraws the cell from the object, so the box shows off again
                    // after IsRunning was reset.
                    this.dataGridViewRPA.RefreshEdit();
                    return;
                }

                // Simulation cannot be started when a service is undergoing shutdown.
                if (rpaInfo.ServiceState == RPAServiceState.Stopping)
                {
                    // A start requested while the service is stopping is refused and the box is
                    // reset.
                    rpaInfo.IsRunning = false;
                    MessageBoxEx.Show(this, "Service is currently busy with stop operation.");
                    this.dataGridViewRPA.RefreshEdit();
                    return;
                }

                // If the requested service is already stopped and user action requested stop state then there's nothing to do.
                // If the requested service is already running and the user requested run operation we have nothing to do.
                if ( ( (rpaInfo.ServiceState == RPAServiceState.Stopped) && (rpaInfo.IsRunning == false) ) ||
                    ( (rpaInfo.ServiceState != RPAServiceState.Stopped) && (rpaInfo.IsRunning == true) ) )
                {
                    // IsRunning already holds the new tick. A Stopped service now unticked, or any
                    // state other than Stopped now ticked, gets this message and no action.
                    MessageBoxEx.Show(this, "Internal error condition.");
                    this.dataGridViewRPA.RefreshEdit();
                    return;
                }

                // Locks the row except On/Off and Application Status, so both can still change
                // while the service runs.
                if (rpaInfo.IsRunning) // Start robot simulation.
                {
                    // Update data grid.
                    UpdateRowEditabilityRobotConfig(this.dataGridViewRPA, false, e.RowIndex, this.colOnOff.Index, this.colApplicationStatus.Index);

                    // Update RPA service info row index, server url and parent.
                    if (string.IsNullOrEmpty(rpaInfo.RegOpUsername) || string.IsNullOrEmpty(rpaInfo.RegOpPassword))
                    {
                        // Either grid credential being empty replaces both with the robot
                        // credentials from the settings tab.
                        rpaInfo.RegOpUsername = this.textBoxRobotUsername.Text;
                        rpaInfo.RegOpPassword = this.textBoxRobotPassword.Text;
                    }

                    // The server URL always comes from the Server Url box at start time.
                    rpaInfo.ServerUrl = this.textBoxUrl.Text;
                    // The row index and this form are stored on the info; the overrides
                    // UpdateRowEditability and UpdateToolTip take a row index.
                    rpaInfo.RowIndex = e.RowIndex;
                    rpaInfo.Parent = this;

                    // Start RPA Service
                    this.mRpaServiceSimulator.StartSimulator(rpaInfo);
                }
                else // Stop robot simlation.
                {
                    // Stop rpa service
                    this.mRpaServiceSimulator.StopSimulation(rpaInfo);
                    // The row is unlocked after StopSimulation returns.
                    this.UpdateRowEditabilityRobotConfig(this.dataGridViewRPA, true, e.RowIndex, this.colOnOff.Index, this.colApplicationStatus.Index);
                }
                // Check if total robots number changed and update the label on RPA Service tab.
                this.UpdateAllRPAServiceCount();
            }

            // Application status column change event.
            if (e.ColumnIndex == this.colApplicationStatus.Index && e.RowIndex != -1)
            {
                // An Application Status change is forwarded whether or not the service is running.
                RPAServiceInfo rpaInfo = this.mRpaServiceSimList[e.RowIndex];
                // Update application status based on value in data grid.
                this.mRpaServiceSimulator.UpdateApplicationStatus(rpaInfo);
            }
        }

        #endregion

        /// <summary>
        /// Update/Lock row configuration on user changes
        /// </summary>
        public override void UpdateRowEditability(int rowIndex)
        {
            // Marshals to the grid's thread and skips a disposed grid. Unlocking makes every
            // editable column writable, so the listed exempt columns make no difference here.
            if (!this.dataGridViewRPA.IsDisposed)
                this.dataGridViewRPA.Invoke((MethodInvoker)(() => {
                    UpdateRowEditabilityRobotConfig(this.dataGridViewRPA, true, rowIndex, this.colOnOff.Index, this.colApplicationStatus.Index);
                }));
        }

        /// <summary>
        /// Commit data grid on onclick of cell.
        /// </summary>
        private void dataGridViewRPA_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ends the edit of a checkbox click right away, so CellValueChanged fires once without
            // waiting for the cell to lose focus.
            this.dataGridViewRPA.EndEdit();
        }

        /// <summary>
        /// Switch on all robots in simulation.
        /// </summary>
        private void allOnRPAService_Click(object sender, EventArgs e)
        {
            // Like btnAllOn_Click, but each ready row also gets credentials, the server URL, its
            // row index and this form before it is locked.
            int rowIndex = 0;

            foreach (RPAServiceInfo simInfo in mRpaServiceSimList)
            {
                if (simInfo.IsReady())
                {
                    simInfo.IsRunning = true;
                    // Update RPA Service details like registration operator username and password and server URL for RPA Service.
                    if (string.IsNullOrEmpty(simInfo.RegOpUsername) || string.IsNullOrEmpty(simInfo.RegOpPassword))
                    {
                        simInfo.RegOpUsername = this.textBoxRobotUsername.Text;
                        simInfo.RegOpPassword = this.textBoxRobotPassword.Text;
                    }
                    simInfo.ServerUrl = this.textBoxUrl.Text;
                    simInfo.RowIndex = rowIndex;
                    simInfo.Parent = this;

                    // Update data grid.
                    UpdateRowEditabilityRobotConfig(this.dataGridViewRPA, false, rowIndex, this.colOnOff.Index, this.colApplicationStatus.Index);
                }
                ++rowIndex;
            }

            // Start all rpa service simulations.
            this.mRpaServiceSimulator.StartSimulations(this.mRpaServiceSimList.Where(info => info.IsRunning).ToArray());
            // IsRunning was set on the objects, so the grid is redrawn to show the ticks.
            this.dataGridViewRPA.Refresh();
        }

        /// <summary>
        /// Switch off all robots in simulation.
        /// </summary>
        private void allOffRPAService_Click(object sender, EventArgs e)
        {
            // Stop all rpa service simulations.
            this.mRpaServiceSimulator.StopSimulations(this.mRpaServiceSimList.ToArray());
        }

        /// <summary>
        /// Deal with data rows added event of dataGridViewRPA.
        /// </summary>
        private void dataGridViewRPA_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Recounts after rows are added.
            this.UpdateAllRPAServiceCount();
        }

        /// <summary>
        /// Deal with data rows remove event of dataGridViewRPA.
        /// </summary>
        private void dataGridViewRPA_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Recounts after rows are removed.
            this.UpdateAllRPAServiceCount();
        }

        /// <summary>
        /// Calculate total amount of rpa service and show it on RPA Service tab.
        /// </summary>
        private void UpdateAllRPAServiceCount()
        {
            if (this.mRpaServiceSimList == null) return;
            // Counts rows, not RobotCount. Three service rows show "3 Robot(s)" whatever their
            // robot counts are, unlike UpdateAllRobotsCount.
            this.lblRPAServiceCount.Text = this.mRpaServiceSimList.Count + " Robot(s)";
        }

        /// <summary>
        /// Refresh Data grid.
        /// </summary>
        public override void UpdateRPAGrid()
        {
            // Marshals when called from a simulator thread. Update paints pending invalid areas,
            // then Refresh repaints the whole grid.
            if (this.dataGridViewRPA.InvokeRequired)
                this.dataGridViewRPA.Invoke((MethodInvoker)(() =>
                {
                    this.dataGridViewRPA.Update();
                    this.dataGridViewRPA.Refresh();
                }));
            else
            {
                this.dataGridViewRPA.Update();
                this.dataGridViewRPA.Refresh();
            }
        }

        /// <summary>
        /// Update tooltip data.
        /// </summary>
        public override void UpdateToolTip(int rowIndex, Dictionary<string, string> data)
        {
            // Row indexes past the end of the grid are ignored, for example when rows were removed
            // while a service still reports.
            if (rowIndex >= dataGridViewRPA.Rows.Count)
                return;

            StringBuilder toolTipBuilder = new StringBuilder();
            foreach (var kvp in data)
            {
                // Each pair is followed by ", ", and the final separator is trimmed below.
                toolTipBuilder.Append(kvp.Key + ": " + kvp.Value + ", ");
            }
            // The tooltip goes on the Robot Count column. For example, {a:1, b:2} gives
            // "a: 1, b: 2". The trim also strips any trailing commas or spaces inside the last value.
            dataGridViewRPA.Rows[rowIndex].Cells[this.colRobotCount.Index].ToolTipText = toolTipBuilder.ToString().TrimEnd(',', ' ');
        }

        /**********
         * Settings events
         */
        private void rbRegistrationV5_CheckedChanged(object sender, EventArgs e)
        {
            // Each endpoint radio stores its version in Settings, then SetEndpoints recomputes the
            // endpoints from all stored choices.
            Settings.EndpointVersionRegistration = Settings.SETTING_RM5_VERSION;
            Settings.SetEndpoints();
        }

        private void rbSignoffV5_CheckedChanged(object sender, EventArgs e)
        {
            Settings.EndpointVersionSignoff = Settings.SETTING_RM5_VERSION;
            Settings.SetEndpoints();
        }

        private void rbHeartbeatV5_CheckedChanged(object sender, EventArgs e)
        {
            Settings.EndpointVersionHeartbeat = Settings.SETTING_RM5_VERSION;
            Settings.SetEndpoints();
        }

        private void rbRegistrationV1_CheckedChanged(object sender, EventArgs e)
        {
            Settings.EndpointVersionRegistration = Settings.SETTING_RM1_VERSION;
            Settings.SetEndpoints();
        }

        private void rbSignoffV1_CheckedChanged(object sender, EventArgs e)
        {
            Settings.EndpointVersionSignoff = Settings.SETTING_RM1_VERSION;
            Settings.SetEndpoints();
        }

        private void rbHeartbeatV1_CheckedChanged(object sender, EventArgs e)
        {
            Settings.EndpointVersionHeartbeat = Settings.SETTING_RM1_VERSION;
            Settings.SetEndpoints();
        }

        private void textBoxUrl_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke updates Settings at once; only SaveSettings writes the settings out.
            Settings.RobotManagerUrl = textBoxUrl.Text;
        }

        private void textBoxRobotUsername_TextChanged(object sender, EventArgs e)
        {
            Settings.RobotUsername = textBoxRobotUsername.Text;
        }

        private void textBoxRobotPassword_TextChanged(object sender, EventArgs e)
        {
            Settings.RobotPassword = textBoxRobotPassword.Text;
        }

        private void textBoxQueueUsername_TextChanged(object sender, EventArgs e)
        {
            Settings.QueueUsername = textBoxQueueUsername.Text;
        }

        private void textBoxQueuePassword_TextChanged(object sender, EventArgs e)
        {
            Settings.QueuePassword = textBoxQueuePassword.Text;
        }

        private void radioBasicAuth_CheckedChanged(object sender, EventArgs e)
        {
            // The auth mode feeds SetEndpoints like the version choices do.
            Settings.AuthenticationMode = ServerAuthMode.Basic;
            Settings.SetEndpoints();
        }

        private void radioKerberos_CheckedChanged(object sender, EventArgs e)
        {
            Settings.AuthenticationMode = ServerAuthMode.Kerberos;
            Settings.SetEndpoints();
        }

        private void rbProfileV1_CheckedChanged(object sender, EventArgs e)
        {
            Settings.EndpointVersionProfile = Settings.SETTING_RM1_VERSION;
            Settings.SetEndpoints();
        }

        private void rbProfileV6_CheckedChanged(object sender, EventArgs e)
        {
            Settings.EndpointVersionProfile = Settings.SETTING_RM6_VERSION;
            Settings.SetEndpoints();
        }

        private void synchronousProcess_CheckedChanged(object sender, EventArgs e)
        {
            // Settings.IsSynchronous is set each time the box changes; the designer starts the box
            // checked.
            Settings.IsSynchronous = this.cbSynchronousProcess.Checked;
        }

        /// <summary>
        /// Use proxy button clicked.
        /// </summary>
        private void btnProxy_Click(object sender, EventArgs e)
        {
            // Each click opens a new, modeless proxy form.
            NetworkProxyForm proxyForm = new NetworkProxyForm();
            proxyForm.Show();
        }

        /// <summary>
        /// Use proxy check box changed.
        /// </summary>
        private void cbUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            // Enable/Disable proxy config button
            if (this.cbUseProxy.Checked)
            {
                // The proxy button is usable only while proxy use is on. LoadSettings sets this
                // box at start, which runs this handler when the value changes.
                this.btnProxy.Enabled = true;
                Settings.Proxy.UseProxy = true;
            }
            else
            {
                this.btnProxy.Enabled = false;
                Settings.Proxy.UseProxy = false;
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Environment.Exit ends the process, including worker threads started by this form,
            // once the form has closed.
            Environment.Exit(0);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Brings the window to the front when it first appears.
            SetForegroundWindow(this.Handle);
        }

        private int GetRtbRobotMessagesScrollPosY()
        {
            // Returns the vertical thumb position of the log box.
            return GetScrollPos((int)this.rtbRobotMessages.Handle, SB_VERT);
        }

        private void SetRtbRobotMessagesScrollPosY(int y)
        {
            // The thumb is moved first, then WM_VSCROLL scrolls the text to match. For y = 5,
            // wParam is 4 + 5 × 65536 = 327684.
            SetScrollPos(this.rtbRobotMessages.Handle, SB_VERT, y, true);
            PostMessageA(this.rtbRobotMessages.Handle, WM_VSCROLL, SB_THUMBPOSITION + 0x10000 * y, 0);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the three binding sources, which are disposed with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds every control, column and event link of the form. The grids start on typed
        /// binding sources, which RebindGrids later replaces with the lists. AutoGenerateColumns is
        /// off, so each grid shows only its listed columns, bound by DataPropertyName. The log
        /// filter boxes and Synchronous Processing start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.dataGridViewSimulationDetail = new System.Windows.Forms.DataGridView();
            this.robotCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.robotNamePrefixDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.workBasketDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.procTimeMinDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.procTimeMaxDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.failurePercentageDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startupPackageDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startupConfigDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.switchingTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isRunningDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.robotSimulationInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.tsBtnFile = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenEmpty = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.labelRobotCount = new System.Windows.Forms.Label();
            this.labelRobotMessages = new System.Windows.Forms.Label();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabRPAPage = new System.Windows.Forms.TabPage();
            this.cbSynchronousProcess = new System.Windows.Forms.CheckBox();
            this.lblRPAServiceCount = new System.Windows.Forms.Label();
            this.allOffRPAService = new System.Windows.Forms.Button();
            this.allOnRPAService = new System.Windows.Forms.Button();
            this.dataGridViewRPA = new System.Windows.Forms.DataGridView();
            this.colRpaServiceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRobotNamePrefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRobotCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWorkBasket = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHeartbeatInterval = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProcessTimeMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProcessTimeMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFailurePercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRegOpUsername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRegOpPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colApplicationStatus = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colOnOff = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.rpaSimulationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabPageConfig = new System.Windows.Forms.TabPage();
            this.btnAllOff = new System.Windows.Forms.Button();
            this.btnAllOn = new System.Windows.Forms.Button();
            this.tabPageQueueManager = new System.Windows.Forms.TabPage();
            this.labelAddCaseResult = new System.Windows.Forms.Label();
            this.btnAddFive = new System.Windows.Forms.Button();
            this.btnAddOne = new System.Windows.Forms.Button();
            this.labelQueueName = new System.Windows.Forms.Label();
            this.textBoxQueueName = new System.Windows.Forms.TextBox();
            this.labelQuickAdd = new System.Windows.Forms.Label();
            this.dataGridViewQueueManagement = new System.Windows.Forms.DataGridView();
            this.caseIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.queueNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.desiredCaseCountMinDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.desiredCaseCountMaxDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currentCaseCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isRunningDataGridViewCheckBoxColumnQueueMng = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.queueManagementInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.cbLogAutoScroll = new System.Windows.Forms.CheckBox();
            this.rtbRobotMessages = new System.Windows.Forms.RichTextBox();
            this.cbLogQueueManagement = new System.Windows.Forms.CheckBox();
            this.cbLogWork = new System.Windows.Forms.CheckBox();
            this.cbLogPolling = new System.Windows.Forms.CheckBox();
            this.cbLogHeartbeat = new System.Windows.Forms.CheckBox();
            this.btnCopyAll = new System.Windows.Forms.Button();
            this.btnClearAllMsg = new System.Windows.Forms.Button();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.textBoxUrlRpaService = new System.Windows.Forms.TextBox();
            this.lblRpaServiceUrl = new System.Windows.Forms.Label();
            this.cbUseProxy = new System.Windows.Forms.CheckBox();
            this.btnProxy = new System.Windows.Forms.Button();
            this.grpAuthMode = new System.Windows.Forms.GroupBox();
            this.radioKerberos = new System.Windows.Forms.RadioButton();
            this.radioBasicAuth = new System.Windows.Forms.RadioButton();
            this.btnSaveSettings = new System.Windows.Forms.Button();
            this.gnHeartbeat = new System.Windows.Forms.GroupBox();
            this.rbHeartbeatV5 = new System.Windows.Forms.RadioButton();
            this.rbHeartbeatV1 = new System.Windows.Forms.RadioButton();
            this.gbSignoff = new System.Windows.Forms.GroupBox();
            this.rbSignoffV5 = new System.Windows.Forms.RadioButton();
            this.rbSignoffV1 = new System.Windows.Forms.RadioButton();
            this.gbRegistration = new System.Windows.Forms.GroupBox();
            this.rbRegistrationV1 = new System.Windows.Forms.RadioButton();
            this.rbRegistrationV5 = new System.Windows.Forms.RadioButton();
            this.lblAPIVersions = new System.Windows.Forms.Label();
            this.textBoxQueuePassword = new System.Windows.Forms.TextBox();
            this.lblQueuePassword = new System.Windows.Forms.Label();
            this.textBoxQueueUsername = new System.Windows.Forms.TextBox();
            this.lblQueueUsername = new System.Windows.Forms.Label();
            this.textBoxRobotPassword = new System.Windows.Forms.TextBox();
            this.lblRobotPassword = new System.Windows.Forms.Label();
            this.textBoxRobotUsername = new System.Windows.Forms.TextBox();
            this.lblRobotUsername = new System.Windows.Forms.Label();
            this.textBoxUrl = new System.Windows.Forms.TextBox();
            this.lblCreds = new System.Windows.Forms.Label();
            this.lblUrl = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnMinimize = new System.Windows.Forms.Button();
            this.gbProfile = new System.Windows.Forms.GroupBox();
            this.rbProfileV1 = new System.Windows.Forms.RadioButton();
            this.rbProfileV6 = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSimulationDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.robotSimulationInfoBindingSource)).BeginInit();
            this.toolStripMain.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabRPAPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRPA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpaSimulationBindingSource)).BeginInit();
            this.tabPageConfig.SuspendLayout();
            this.tabPageQueueManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewQueueManagement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueManagementInfoBindingSource)).BeginInit();
            this.tabPageLog.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.grpAuthMode.SuspendLayout();
            this.gnHeartbeat.SuspendLayout();
            this.gbSignoff.SuspendLayout();
            this.gbRegistration.SuspendLayout();
            this.gbProfile.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewSimulationDetail
            // 
            this.dataGridViewSimulationDetail.AutoGenerateColumns = false;
            this.dataGridViewSimulationDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSimulationDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSimulationDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.robotCountDataGridViewTextBoxColumn,
            this.robotNamePrefixDataGridViewTextBoxColumn,
            this.workBasketDataGridViewTextBoxColumn,
            this.procTimeMinDataGridViewTextBoxColumn,
            this.procTimeMaxDataGridViewTextBoxColumn,
            this.failurePercentageDataGridViewTextBoxColumn,
            this.startupPackageDataGridViewTextBoxColumn,
            this.startupConfigDataGridViewTextBoxColumn,
            this.switchingTimeDataGridViewTextBoxColumn,
            this.isRunningDataGridViewCheckBoxColumn});
            this.dataGridViewSimulationDetail.DataSource = this.robotSimulationInfoBindingSource;
            this.dataGridViewSimulationDetail.Location = new System.Drawing.Point(7, 49);
            this.dataGridViewSimulationDetail.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridViewSimulationDetail.Name = "dataGridViewSimulationDetail";
            this.dataGridViewSimulationDetail.RowTemplate.Height = 24;
            this.dataGridViewSimulationDetail.Size = new System.Drawing.Size(1012, 372);
            this.dataGridViewSimulationDetail.TabIndex = 0;
            this.dataGridViewSimulationDetail.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSimulationDetail_CellMouseUp);
            this.dataGridViewSimulationDetail.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSimulationDetail_CellValueChanged);
            this.dataGridViewSimulationDetail.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewSimulationDetail_RowsAdded);
            this.dataGridViewSimulationDetail.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewSimulationDetail_RowsRemoved);
            // 
            // robotCountDataGridViewTextBoxColumn
            // 
            this.robotCountDataGridViewTextBoxColumn.DataPropertyName = "RobotCount";
            this.robotCountDataGridViewTextBoxColumn.HeaderText = "Robot Count";
            this.robotCountDataGridViewTextBoxColumn.Name = "robotCountDataGridViewTextBoxColumn";
            // 
            // robotNamePrefixDataGridViewTextBoxColumn
            // 
            this.robotNamePrefixDataGridViewTextBoxColumn.DataPropertyName = "RobotNamePrefix";
            this.robotNamePrefixDataGridViewTextBoxColumn.HeaderText = "Robot Name Prefix";
            this.robotNamePrefixDataGridViewTextBoxColumn.Name = "robotNamePrefixDataGridViewTextBoxColumn";
            // 
            // workBasketDataGridViewTextBoxColumn
            // 
            this.workBasketDataGridViewTextBoxColumn.DataPropertyName = "WorkBasket";
            this.workBasketDataGridViewTextBoxColumn.HeaderText = "Work Group";
            this.workBasketDataGridViewTextBoxColumn.Name = "workBasketDataGridViewTextBoxColumn";
            // 
            // procTimeMinDataGridViewTextBoxColumn
            // 
            this.procTimeMinDataGridViewTextBoxColumn.DataPropertyName = "ProcTimeMin";
            this.procTimeMinDataGridViewTextBoxColumn.HeaderText = "Processing Time Min (s)";
            this.procTimeMinDataGridViewTextBoxColumn.Name = "procTimeMinDataGridViewTextBoxColumn";
            // 
            // procTimeMaxDataGridViewTextBoxColumn
            // 
            this.procTimeMaxDataGridViewTextBoxColumn.DataPropertyName = "ProcTimeMax";
            this.procTimeMaxDataGridViewTextBoxColumn.HeaderText = "Processing Time Max (s)";
            this.procTimeMaxDataGridViewTextBoxColumn.Name = "procTimeMaxDataGridViewTextBoxColumn";
            // 
            // failurePercentageDataGridViewTextBoxColumn
            // 
            this.failurePercentageDataGridViewTextBoxColumn.DataPropertyName = "FailurePercentage";
            this.failurePercentageDataGridViewTextBoxColumn.HeaderText = "Failure Percentage (%)";
            this.failurePercentageDataGridViewTextBoxColumn.Name = "failurePercentageDataGridViewTextBoxColumn";
            // 
            // startupPackageDataGridViewTextBoxColumn
            // 
            this.startupPackageDataGridViewTextBoxColumn.DataPropertyName = "StartupPackage";
            this.startupPackageDataGridViewTextBoxColumn.HeaderText = "PackageID";
            this.startupPackageDataGridViewTextBoxColumn.Name = "startupPackageDataGridViewTextBoxColumn";
            this.startupPackageDataGridViewTextBoxColumn.ToolTipText = "[PackageID!Version]";
            // 
            // startupConfigDataGridViewTextBoxColumn
            // 
            this.startupConfigDataGridViewTextBoxColumn.DataPropertyName = "StartupConfig";
            this.startupConfigDataGridViewTextBoxColumn.HeaderText = "ConfigID";
            this.startupConfigDataGridViewTextBoxColumn.Name = "startupConfigDataGridViewTextBoxColumn";
            this.startupConfigDataGridViewTextBoxColumn.ToolTipText = "[Optional]";
            // 
            // switchingTimeDataGridViewTextBoxColumn
            // 
            this.switchingTimeDataGridViewTextBoxColumn.DataPropertyName = "SwitchingTime";
            this.switchingTimeDataGridViewTextBoxColumn.HeaderText = "Switching Time (s)";
            this.switchingTimeDataGridViewTextBoxColumn.Name = "switchingTimeDataGridViewTextBoxColumn";
            // 
            // isRunningDataGridViewCheckBoxColumn
            // 
            this.isRunningDataGridViewCheckBoxColumn.DataPropertyName = "IsRunning";
            this.isRunningDataGridViewCheckBoxColumn.HeaderText = "On/Off";
            this.isRunningDataGridViewCheckBoxColumn.Name = "isRunningDataGridViewCheckBoxColumn";
            // 
            // robotSimulationInfoBindingSource
            // 
            this.robotSimulationInfoBindingSource.DataSource = typeof(RobotSimulationInfo);
            // 
            // toolStripMain
            // 
            this.toolStripMain.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnFile});
            this.toolStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripMain.Location = new System.Drawing.Point(12, 9);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripMain.Size = new System.Drawing.Size(57, 27);
            this.toolStripMain.TabIndex = 1;
            // 
            // tsBtnFile
            // 
            this.tsBtnFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenFile,
            this.tsmiOpenEmpty,
            this.tsmiOpenTemplate,
            this.tsmiSave,
            this.tsmiSaveAs,
            this.tsmiExit});
            this.tsBtnFile.Image = ((System.Drawing.Image)(resources.GetObject("tsBtnFile.Image")));
            this.tsBtnFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnFile.Name = "tsBtnFile";
            this.tsBtnFile.Size = new System.Drawing.Size(46, 24);
            this.tsBtnFile.Text = "File";
            // 
            // tsmiOpenFile
            // 
            this.tsmiOpenFile.Name = "tsmiOpenFile";
            this.tsmiOpenFile.Size = new System.Drawing.Size(226, 26);
            this.tsmiOpenFile.Text = "Open File";
            this.tsmiOpenFile.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiOpenEmpty
            // 
            this.tsmiOpenEmpty.Name = "tsmiOpenEmpty";
            this.tsmiOpenEmpty.Size = new System.Drawing.Size(226, 26);
            this.tsmiOpenEmpty.Text = "Open Empty";
            this.tsmiOpenEmpty.Click += new System.EventHandler(this.tsmiOpenEmpty_Click);
            // 
            // tsmiOpenTemplate
            // 
            this.tsmiOpenTemplate.Name = "tsmiOpenTemplate";
            this.tsmiOpenTemplate.Size = new System.Drawing.Size(226, 26);
            this.tsmiOpenTemplate.Text = "Open Template";
            this.tsmiOpenTemplate.Click += new System.EventHandler(this.tsmiOpenTemplate_Click);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Size = new System.Drawing.Size(226, 26);
            this.tsmiSave.Text = "Save Simulation(s)";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Size = new System.Drawing.Size(226, 26);
            this.tsmiSaveAs.Text = "Save Simulation(s) As";
            this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(226, 26);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // labelRobotCount
            // 
            this.labelRobotCount.AutoSize = true;
            this.labelRobotCount.Location = new System.Drawing.Point(4, 431);
            this.labelRobotCount.Name = "labelRobotCount";
            this.labelRobotCount.Size = new System.Drawing.Size(75, 17);
            this.labelRobotCount.TabIndex = 4;
            this.labelRobotCount.Text = "0 Robot(s)";
            // 
            // labelRobotMessages
            // 
            this.labelRobotMessages.AutoSize = true;
            this.labelRobotMessages.Location = new System.Drawing.Point(3, 14);
            this.labelRobotMessages.Name = "labelRobotMessages";
            this.labelRobotMessages.Size = new System.Drawing.Size(118, 17);
            this.labelRobotMessages.TabIndex = 6;
            this.labelRobotMessages.Text = "Robot Messages:";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabRPAPage);
            this.tabControlMain.Controls.Add(this.tabPageConfig);
            this.tabControlMain.Controls.Add(this.tabPageQueueManager);
            this.tabControlMain.Controls.Add(this.tabPageLog);
            this.tabControlMain.Controls.Add(this.tabPageSettings);
            this.tabControlMain.Location = new System.Drawing.Point(12, 46);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(1039, 526);
            this.tabControlMain.TabIndex = 7;
            // 
            // tabRPAPage
            // 
            this.tabRPAPage.Controls.Add(this.cbSynchronousProcess);
            this.tabRPAPage.Controls.Add(this.lblRPAServiceCount);
            this.tabRPAPage.Controls.Add(this.allOffRPAService);
            this.tabRPAPage.Controls.Add(this.allOnRPAService);
            this.tabRPAPage.Controls.Add(this.dataGridViewRPA);
            this.tabRPAPage.Location = new System.Drawing.Point(4, 25);
            this.tabRPAPage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabRPAPage.Name = "tabRPAPage";
            this.tabRPAPage.Size = new System.Drawing.Size(1031, 497);
            this.tabRPAPage.TabIndex = 4;
            this.tabRPAPage.Text = "Robot Service";
            this.tabRPAPage.UseVisualStyleBackColor = true;
            // 
            // cbSynchronousProcess
            // 
            this.cbSynchronousProcess.AutoSize = true;
            this.cbSynchronousProcess.Checked = true;
            this.cbSynchronousProcess.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSynchronousProcess.Location = new System.Drawing.Point(733, 426);
            this.cbSynchronousProcess.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbSynchronousProcess.Name = "cbSynchronousProcess";
            this.cbSynchronousProcess.Size = new System.Drawing.Size(187, 21);
            this.cbSynchronousProcess.TabIndex = 10;
            this.cbSynchronousProcess.Text = "Synchronous Processing";
            this.cbSynchronousProcess.UseVisualStyleBackColor = true;
            this.cbSynchronousProcess.CheckedChanged += new System.EventHandler(this.synchronousProcess_CheckedChanged);
            // 
            // lblRPAServiceCount
            // 
            this.lblRPAServiceCount.AutoSize = true;
            this.lblRPAServiceCount.Location = new System.Drawing.Point(4, 431);
            this.lblRPAServiceCount.Name = "lblRPAServiceCount";
            this.lblRPAServiceCount.Size = new System.Drawing.Size(75, 17);
            this.lblRPAServiceCount.TabIndex = 9;
            this.lblRPAServiceCount.Text = "0 Robot(s)";
            // 
            // allOffRPAService
            // 
            this.allOffRPAService.Location = new System.Drawing.Point(944, 7);
            this.allOffRPAService.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.allOffRPAService.Name = "allOffRPAService";
            this.allOffRPAService.Size = new System.Drawing.Size(75, 32);
            this.allOffRPAService.TabIndex = 8;
            this.allOffRPAService.Text = "All Off";
            this.allOffRPAService.UseVisualStyleBackColor = true;
            this.allOffRPAService.Click += new System.EventHandler(this.allOffRPAService_Click);
            // 
            // allOnRPAService
            // 
            this.allOnRPAService.Location = new System.Drawing.Point(849, 7);
            this.allOnRPAService.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.allOnRPAService.Name = "allOnRPAService";
            this.allOnRPAService.Size = new System.Drawing.Size(75, 32);
            this.allOnRPAService.TabIndex = 7;
            this.allOnRPAService.Text = "All On";
            this.allOnRPAService.UseVisualStyleBackColor = true;
            this.allOnRPAService.Click += new System.EventHandler(this.allOnRPAService_Click);
            // 
            // dataGridViewRPA
            // 
            this.dataGridViewRPA.AutoGenerateColumns = false;
            this.dataGridViewRPA.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewRPA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewRPA.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRpaServiceName,
            this.colRobotNamePrefix,
            this.colRobotCount,
            this.colWorkBasket,
            this.colHeartbeatInterval,
            this.colProcessTimeMin,
            this.colProcessTimeMax,
            this.colFailurePercentage,
            this.colRegOpUsername,
            this.colRegOpPassword,
            this.colApplicationStatus,
            this.colOnOff});
            this.dataGridViewRPA.DataSource = this.rpaSimulationBindingSource;
            this.dataGridViewRPA.Location = new System.Drawing.Point(7, 49);
            this.dataGridViewRPA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridViewRPA.Name = "dataGridViewRPA";
            this.dataGridViewRPA.RowTemplate.Height = 24;
            this.dataGridViewRPA.Size = new System.Drawing.Size(1012, 372);
            this.dataGridViewRPA.TabIndex = 1;
            this.dataGridViewRPA.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRPA_CellContentClick);
            this.dataGridViewRPA.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRPA_CellValueChanged);
            this.dataGridViewRPA.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewRPA_RowsAdded);
            this.dataGridViewRPA.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewRPA_RowsRemoved);
            // 
            // colRpaServiceName
            // 
            this.colRpaServiceName.DataPropertyName = "RPAServiceName";
            this.colRpaServiceName.HeaderText = "RPA Service Name";
            this.colRpaServiceName.Name = "colRpaServiceName";
            // 
            // colRobotNamePrefix
            // 
            this.colRobotNamePrefix.DataPropertyName = "RobotNamePrefix";
            this.colRobotNamePrefix.HeaderText = "Robot Name Prefix";
            this.colRobotNamePrefix.Name = "colRobotNamePrefix";
            // 
            // colRobotCount
            // 
            this.colRobotCount.DataPropertyName = "RobotCount";
            this.colRobotCount.HeaderText = "Robot Count";
            this.colRobotCount.Name = "colRobotCount";
            // 
            // colWorkBasket
            // 
            this.colWorkBasket.DataPropertyName = "WorkBasket";
            this.colWorkBasket.HeaderText = "Work Group";
            this.colWorkBasket.Name = "colWorkBasket";
            // 
            // colHeartbeatInterval
            // 
            this.colHeartbeatInterval.DataPropertyName = "HeartbeatInterval";
            this.colHeartbeatInterval.HeaderText = "Heartbeat Interval (sec)";
            this.colHeartbeatInterval.Name = "colHeartbeatInterval";
            // 
            // colProcessTimeMin
            // 
            this.colProcessTimeMin.DataPropertyName = "ProcTimeMin";
            this.colProcessTimeMin.HeaderText = "Processing Time Min (s)";
            this.colProcessTimeMin.Name = "colProcessTimeMin";
            // 
            // colProcessTimeMax
            // 
            this.colProcessTimeMax.DataPropertyName = "ProcTimeMax";
            this.colProcessTimeMax.HeaderText = "Processing Time Max (s)";
            this.colProcessTimeMax.Name = "colProcessTimeMax";
            // 
            // colFailurePercentage
            // 
            this.colFailurePercentage.DataPropertyName = "FailurePercentage";
            this.colFailurePercentage.HeaderText = "Failure Percentage (%)";
            this.colFailurePercentage.Name = "colFailurePercentage";
            // 
            // colRegOpUsername
            // 
            this.colRegOpUsername.DataPropertyName = "RegOpUsername";
            this.colRegOpUsername.HeaderText = "User Name";
            this.colRegOpUsername.Name = "colRegOpUsername";
            // 
            // colRegOpPassword
            // 
            this.colRegOpPassword.DataPropertyName = "RegOpPassword";
            this.colRegOpPassword.HeaderText = "Password";
            this.colRegOpPassword.Name = "colRegOpPassword";
            // 
            // colApplicationStatus
            // 
            this.colApplicationStatus.DataPropertyName = "ApplicationStatus";
            this.colApplicationStatus.HeaderText = "Application Status";
            this.colApplicationStatus.Name = "colApplicationStatus";
            // 
            // colOnOff
            // 
            this.colOnOff.DataPropertyName = "IsRunning";
            this.colOnOff.HeaderText = "On/Off";
            this.colOnOff.Name = "colOnOff";
            this.colOnOff.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // rpaSimulationBindingSource
            // 
            this.rpaSimulationBindingSource.DataSource = typeof(RPAServiceInfo);
            // 
            // tabPageConfig
            // 
            this.tabPageConfig.Controls.Add(this.btnAllOff);
            this.tabPageConfig.Controls.Add(this.btnAllOn);
            this.tabPageConfig.Controls.Add(this.dataGridViewSimulationDetail);
            this.tabPageConfig.Controls.Add(this.labelRobotCount);
            this.tabPageConfig.Location = new System.Drawing.Point(4, 25);
            this.tabPageConfig.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageConfig.Name = "tabPageConfig";
            this.tabPageConfig.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageConfig.Size = new System.Drawing.Size(1031, 497);
            this.tabPageConfig.TabIndex = 0;
            this.tabPageConfig.Text = "Robot Simulation";
            this.tabPageConfig.UseVisualStyleBackColor = true;
            // 
            // btnAllOff
            // 
            this.btnAllOff.Location = new System.Drawing.Point(944, 7);
            this.btnAllOff.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAllOff.Name = "btnAllOff";
            this.btnAllOff.Size = new System.Drawing.Size(75, 32);
            this.btnAllOff.TabIndex = 6;
            this.btnAllOff.Text = "All Off";
            this.btnAllOff.UseVisualStyleBackColor = true;
            this.btnAllOff.Click += new System.EventHandler(this.btnAllOff_Click);
            // 
            // btnAllOn
            // 
            this.btnAllOn.Location = new System.Drawing.Point(849, 7);
            this.btnAllOn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAllOn.Name = "btnAllOn";
            this.btnAllOn.Size = new System.Drawing.Size(75, 32);
            this.btnAllOn.TabIndex = 5;
            this.btnAllOn.Text = "All On";
            this.btnAllOn.UseVisualStyleBackColor = true;
            this.btnAllOn.Click += new System.EventHandler(this.btnAllOn_Click);
            // 
            // tabPageQueueManager
            // 
            this.tabPageQueueManager.Controls.Add(this.labelAddCaseResult);
            this.tabPageQueueManager.Controls.Add(this.btnAddFive);
            this.tabPageQueueManager.Controls.Add(this.btnAddOne);
            this.tabPageQueueManager.Controls.Add(this.labelQueueName);
            this.tabPageQueueManager.Controls.Add(this.textBoxQueueName);
            this.tabPageQueueManager.Controls.Add(this.labelQuickAdd);
            this.tabPageQueueManager.Controls.Add(this.dataGridViewQueueManagement);
            this.tabPageQueueManager.Location = new System.Drawing.Point(4, 25);
            this.tabPageQueueManager.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageQueueManager.Name = "tabPageQueueManager";
            this.tabPageQueueManager.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageQueueManager.Size = new System.Drawing.Size(1031, 497);
            this.tabPageQueueManager.TabIndex = 2;
            this.tabPageQueueManager.Text = "Queue Management";
            this.tabPageQueueManager.UseVisualStyleBackColor = true;
            // 
            // labelAddCaseResult
            // 
            this.labelAddCaseResult.AutoSize = true;
            this.labelAddCaseResult.Location = new System.Drawing.Point(95, 431);
            this.labelAddCaseResult.Name = "labelAddCaseResult";
            this.labelAddCaseResult.Size = new System.Drawing.Size(0, 17);
            this.labelAddCaseResult.TabIndex = 6;
            // 
            // btnAddFive
            // 
            this.btnAddFive.Location = new System.Drawing.Point(245, 382);
            this.btnAddFive.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAddFive.Name = "btnAddFive";
            this.btnAddFive.Size = new System.Drawing.Size(127, 32);
            this.btnAddFive.TabIndex = 5;
            this.btnAddFive.Text = "Add 5 Cases";
            this.btnAddFive.UseVisualStyleBackColor = true;
            this.btnAddFive.Click += new System.EventHandler(this.btnAddFive_Click);
            // 
            // btnAddOne
            // 
            this.btnAddOne.Location = new System.Drawing.Point(99, 382);
            this.btnAddOne.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAddOne.Name = "btnAddOne";
            this.btnAddOne.Size = new System.Drawing.Size(127, 32);
            this.btnAddOne.TabIndex = 4;
            this.btnAddOne.Text = "Add 1 Case";
            this.btnAddOne.UseVisualStyleBackColor = true;
            this.btnAddOne.Click += new System.EventHandler(this.btnAddOne_Click);
            // 
            // labelQueueName
            // 
            this.labelQueueName.AutoSize = true;
            this.labelQueueName.Location = new System.Drawing.Point(7, 342);
            this.labelQueueName.Name = "labelQueueName";
            this.labelQueueName.Size = new System.Drawing.Size(61, 17);
            this.labelQueueName.TabIndex = 3;
            this.labelQueueName.Text = "Case ID:";
            // 
            // textBoxQueueName
            // 
            this.textBoxQueueName.Location = new System.Drawing.Point(99, 338);
            this.textBoxQueueName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxQueueName.Name = "textBoxQueueName";
            this.textBoxQueueName.Size = new System.Drawing.Size(275, 22);
            this.textBoxQueueName.TabIndex = 2;
            // 
            // labelQuickAdd
            // 
            this.labelQuickAdd.AutoSize = true;
            this.labelQuickAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelQuickAdd.Location = new System.Drawing.Point(5, 299);
            this.labelQuickAdd.Name = "labelQuickAdd";
            this.labelQuickAdd.Size = new System.Drawing.Size(184, 20);
            this.labelQuickAdd.TabIndex = 1;
            this.labelQuickAdd.Text = "Case Creation Shortcut";
            // 
            // dataGridViewQueueManagement
            // 
            this.dataGridViewQueueManagement.AutoGenerateColumns = false;
            this.dataGridViewQueueManagement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewQueueManagement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.caseIdDataGridViewTextBoxColumn,
            this.queueNameDataGridViewTextBoxColumn,
            this.desiredCaseCountMinDataGridViewTextBoxColumn,
            this.desiredCaseCountMaxDataGridViewTextBoxColumn,
            this.currentCaseCountDataGridViewTextBoxColumn,
            this.isRunningDataGridViewCheckBoxColumnQueueMng});
            this.dataGridViewQueueManagement.DataSource = this.queueManagementInfoBindingSource;
            this.dataGridViewQueueManagement.Location = new System.Drawing.Point(5, 25);
            this.dataGridViewQueueManagement.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridViewQueueManagement.Name = "dataGridViewQueueManagement";
            this.dataGridViewQueueManagement.RowTemplate.Height = 24;
            this.dataGridViewQueueManagement.Size = new System.Drawing.Size(1017, 251);
            this.dataGridViewQueueManagement.TabIndex = 0;
            this.dataGridViewQueueManagement.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewQueueManagement_CellMouseUp);
            this.dataGridViewQueueManagement.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewQueueManagement_CellValueChanged);
            // 
            // caseIdDataGridViewTextBoxColumn
            // 
            this.caseIdDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.caseIdDataGridViewTextBoxColumn.DataPropertyName = "CaseId";
            this.caseIdDataGridViewTextBoxColumn.HeaderText = "Case ID";
            this.caseIdDataGridViewTextBoxColumn.Name = "caseIdDataGridViewTextBoxColumn";
            // 
            // queueNameDataGridViewTextBoxColumn
            // 
            this.queueNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.queueNameDataGridViewTextBoxColumn.DataPropertyName = "QueueName";
            this.queueNameDataGridViewTextBoxColumn.HeaderText = "Workbasket ID";
            this.queueNameDataGridViewTextBoxColumn.Name = "queueNameDataGridViewTextBoxColumn";
            // 
            // desiredCaseCountMinDataGridViewTextBoxColumn
            // 
            this.desiredCaseCountMinDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.desiredCaseCountMinDataGridViewTextBoxColumn.DataPropertyName = "DesiredCaseCountMin";
            this.desiredCaseCountMinDataGridViewTextBoxColumn.HeaderText = "Case Count Min";
            this.desiredCaseCountMinDataGridViewTextBoxColumn.Name = "desiredCaseCountMinDataGridViewTextBoxColumn";
            this.desiredCaseCountMinDataGridViewTextBoxColumn.Width = 92;
            // 
            // desiredCaseCountMaxDataGridViewTextBoxColumn
            // 
            this.desiredCaseCountMaxDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.desiredCaseCountMaxDataGridViewTextBoxColumn.DataPropertyName = "DesiredCaseCountMax";
            this.desiredCaseCountMaxDataGridViewTextBoxColumn.HeaderText = "Case Count Max";
            this.desiredCaseCountMaxDataGridViewTextBoxColumn.Name = "desiredCaseCountMaxDataGridViewTextBoxColumn";
            this.desiredCaseCountMaxDataGridViewTextBoxColumn.Width = 95;
            // 
            // currentCaseCountDataGridViewTextBoxColumn
            // 
            this.currentCaseCountDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.currentCaseCountDataGridViewTextBoxColumn.DataPropertyName = "CurrentCaseCount";
            this.currentCaseCountDataGridViewTextBoxColumn.HeaderText = "Current Count";
            this.currentCaseCountDataGridViewTextBoxColumn.Name = "currentCaseCountDataGridViewTextBoxColumn";
            this.currentCaseCountDataGridViewTextBoxColumn.ReadOnly = true;
            this.currentCaseCountDataGridViewTextBoxColumn.Width = 115;
            // 
            // isRunningDataGridViewCheckBoxColumnQueueMng
            // 
            this.isRunningDataGridViewCheckBoxColumnQueueMng.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.isRunningDataGridViewCheckBoxColumnQueueMng.DataPropertyName = "IsRunning";
            this.isRunningDataGridViewCheckBoxColumnQueueMng.HeaderText = "On/Off";
            this.isRunningDataGridViewCheckBoxColumnQueueMng.Name = "isRunningDataGridViewCheckBoxColumnQueueMng";
            this.isRunningDataGridViewCheckBoxColumnQueueMng.Width = 56;
            // 
            // queueManagementInfoBindingSource
            // 
            this.queueManagementInfoBindingSource.DataSource = typeof(QueueManagementInfo);
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.cbLogAutoScroll);
            this.tabPageLog.Controls.Add(this.rtbRobotMessages);
            this.tabPageLog.Controls.Add(this.cbLogQueueManagement);
            this.tabPageLog.Controls.Add(this.cbLogWork);
            this.tabPageLog.Controls.Add(this.cbLogPolling);
            this.tabPageLog.Controls.Add(this.cbLogHeartbeat);
            this.tabPageLog.Controls.Add(this.btnCopyAll);
            this.tabPageLog.Controls.Add(this.btnClearAllMsg);
            this.tabPageLog.Controls.Add(this.labelRobotMessages);
            this.tabPageLog.Location = new System.Drawing.Point(4, 25);
            this.tabPageLog.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageLog.Size = new System.Drawing.Size(1031, 497);
            this.tabPageLog.TabIndex = 1;
            this.tabPageLog.Text = "Activity Log";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // cbLogAutoScroll
            // 
            this.cbLogAutoScroll.AutoSize = true;
            this.cbLogAutoScroll.Checked = true;
            this.cbLogAutoScroll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogAutoScroll.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.cbLogAutoScroll.Location = new System.Drawing.Point(493, 375);
            this.cbLogAutoScroll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbLogAutoScroll.Name = "cbLogAutoScroll";
            this.cbLogAutoScroll.Size = new System.Drawing.Size(98, 21);
            this.cbLogAutoScroll.TabIndex = 14;
            this.cbLogAutoScroll.Text = "Auto Scroll";
            this.cbLogAutoScroll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLogAutoScroll.UseVisualStyleBackColor = true;
            // 
            // rtbRobotMessages
            // 
            this.rtbRobotMessages.Location = new System.Drawing.Point(7, 49);
            this.rtbRobotMessages.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rtbRobotMessages.Name = "rtbRobotMessages";
            this.rtbRobotMessages.Size = new System.Drawing.Size(1013, 298);
            this.rtbRobotMessages.TabIndex = 13;
            this.rtbRobotMessages.Text = "";
            // 
            // cbLogQueueManagement
            // 
            this.cbLogQueueManagement.AutoSize = true;
            this.cbLogQueueManagement.Checked = true;
            this.cbLogQueueManagement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogQueueManagement.Location = new System.Drawing.Point(235, 458);
            this.cbLogQueueManagement.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbLogQueueManagement.Name = "cbLogQueueManagement";
            this.cbLogQueueManagement.Size = new System.Drawing.Size(187, 21);
            this.cbLogQueueManagement.TabIndex = 12;
            this.cbLogQueueManagement.Text = "Log Queue Management";
            this.cbLogQueueManagement.UseVisualStyleBackColor = true;
            // 
            // cbLogWork
            // 
            this.cbLogWork.AutoSize = true;
            this.cbLogWork.Checked = true;
            this.cbLogWork.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogWork.Location = new System.Drawing.Point(235, 430);
            this.cbLogWork.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbLogWork.Name = "cbLogWork";
            this.cbLogWork.Size = new System.Drawing.Size(159, 21);
            this.cbLogWork.TabIndex = 11;
            this.cbLogWork.Text = "Log Work Messages";
            this.cbLogWork.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLogWork.UseVisualStyleBackColor = true;
            // 
            // cbLogPolling
            // 
            this.cbLogPolling.AutoSize = true;
            this.cbLogPolling.Checked = true;
            this.cbLogPolling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogPolling.Location = new System.Drawing.Point(235, 402);
            this.cbLogPolling.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbLogPolling.Name = "cbLogPolling";
            this.cbLogPolling.Size = new System.Drawing.Size(168, 21);
            this.cbLogPolling.TabIndex = 10;
            this.cbLogPolling.Text = "Log Polling Messages";
            this.cbLogPolling.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLogPolling.UseVisualStyleBackColor = true;
            // 
            // cbLogHeartbeat
            // 
            this.cbLogHeartbeat.AutoSize = true;
            this.cbLogHeartbeat.Checked = true;
            this.cbLogHeartbeat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLogHeartbeat.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.cbLogHeartbeat.Location = new System.Drawing.Point(235, 375);
            this.cbLogHeartbeat.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbLogHeartbeat.Name = "cbLogHeartbeat";
            this.cbLogHeartbeat.Size = new System.Drawing.Size(189, 21);
            this.cbLogHeartbeat.TabIndex = 9;
            this.cbLogHeartbeat.Text = "Log Heartbeat Messages";
            this.cbLogHeartbeat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLogHeartbeat.UseVisualStyleBackColor = true;
            // 
            // btnCopyAll
            // 
            this.btnCopyAll.Location = new System.Drawing.Point(5, 414);
            this.btnCopyAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCopyAll.Name = "btnCopyAll";
            this.btnCopyAll.Size = new System.Drawing.Size(165, 28);
            this.btnCopyAll.TabIndex = 8;
            this.btnCopyAll.Text = "Copy All To Clipboard";
            this.btnCopyAll.UseVisualStyleBackColor = true;
            this.btnCopyAll.Click += new System.EventHandler(this.btnCopyAll_Click);
            // 
            // btnClearAllMsg
            // 
            this.btnClearAllMsg.Location = new System.Drawing.Point(5, 375);
            this.btnClearAllMsg.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClearAllMsg.Name = "btnClearAllMsg";
            this.btnClearAllMsg.Size = new System.Drawing.Size(165, 28);
            this.btnClearAllMsg.TabIndex = 7;
            this.btnClearAllMsg.Text = "Clear All Messages";
            this.btnClearAllMsg.UseVisualStyleBackColor = true;
            this.btnClearAllMsg.Click += new System.EventHandler(this.btnClearAllMsg_Click);
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.gbProfile);
            this.tabPageSettings.Controls.Add(this.textBoxUrlRpaService);
            this.tabPageSettings.Controls.Add(this.lblRpaServiceUrl);
            this.tabPageSettings.Controls.Add(this.cbUseProxy);
            this.tabPageSettings.Controls.Add(this.btnProxy);
            this.tabPageSettings.Controls.Add(this.grpAuthMode);
            this.tabPageSettings.Controls.Add(this.btnSaveSettings);
            this.tabPageSettings.Controls.Add(this.gnHeartbeat);
            this.tabPageSettings.Controls.Add(this.gbSignoff);
            this.tabPageSettings.Controls.Add(this.gbRegistration);
            this.tabPageSettings.Controls.Add(this.lblAPIVersions);
            this.tabPageSettings.Controls.Add(this.textBoxQueuePassword);
            this.tabPageSettings.Controls.Add(this.lblQueuePassword);
            this.tabPageSettings.Controls.Add(this.textBoxQueueUsername);
            this.tabPageSettings.Controls.Add(this.lblQueueUsername);
            this.tabPageSettings.Controls.Add(this.textBoxRobotPassword);
            this.tabPageSettings.Controls.Add(this.lblRobotPassword);
            this.tabPageSettings.Controls.Add(this.textBoxRobotUsername);
            this.tabPageSettings.Controls.Add(this.lblRobotUsername);
            this.tabPageSettings.Controls.Add(this.textBoxUrl);
            this.tabPageSettings.Controls.Add(this.lblCreds);
            this.tabPageSettings.Controls.Add(this.lblUrl);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 25);
            this.tabPageSettings.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabPageSettings.Size = new System.Drawing.Size(1031, 497);
            this.tabPageSettings.TabIndex = 3;
            this.tabPageSettings.Text = "Settings";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // textBoxUrlRpaService
            // 
            this.textBoxUrlRpaService.Location = new System.Drawing.Point(231, 58);
            this.textBoxUrlRpaService.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxUrlRpaService.Name = "textBoxUrlRpaService";
            this.textBoxUrlRpaService.Size = new System.Drawing.Size(747, 22);
            this.textBoxUrlRpaService.TabIndex = 28;
            // 
            // lblRpaServiceUrl
            // 
            this.lblRpaServiceUrl.AutoSize = true;
            this.lblRpaServiceUrl.Location = new System.Drawing.Point(33, 60);
            this.lblRpaServiceUrl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRpaServiceUrl.Name = "lblRpaServiceUrl";
            this.lblRpaServiceUrl.Size = new System.Drawing.Size(159, 17);
            this.lblRpaServiceUrl.TabIndex = 27;
            this.lblRpaServiceUrl.Text = "RPA Service Server Url:";
            // 
            // cbUseProxy
            // 
            this.cbUseProxy.AutoSize = true;
            this.cbUseProxy.Location = new System.Drawing.Point(168, 462);
            this.cbUseProxy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbUseProxy.Name = "cbUseProxy";
            this.cbUseProxy.Size = new System.Drawing.Size(18, 17);
            this.cbUseProxy.TabIndex = 26;
            this.cbUseProxy.UseVisualStyleBackColor = true;
            this.cbUseProxy.CheckedChanged += new System.EventHandler(this.cbUseProxy_CheckedChanged);
            // 
            // btnProxy
            // 
            this.btnProxy.Enabled = false;
            this.btnProxy.Location = new System.Drawing.Point(203, 454);
            this.btnProxy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.Size = new System.Drawing.Size(141, 28);
            this.btnProxy.TabIndex = 25;
            this.btnProxy.Text = "Use Proxy...";
            this.btnProxy.UseVisualStyleBackColor = true;
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            // 
            // grpAuthMode
            // 
            this.grpAuthMode.Controls.Add(this.radioKerberos);
            this.grpAuthMode.Controls.Add(this.radioBasicAuth);
            this.grpAuthMode.Location = new System.Drawing.Point(160, 158);
            this.grpAuthMode.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpAuthMode.Name = "grpAuthMode";
            this.grpAuthMode.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpAuthMode.Size = new System.Drawing.Size(819, 59);
            this.grpAuthMode.TabIndex = 24;
            this.grpAuthMode.TabStop = false;
            this.grpAuthMode.Text = "Authentication Mode";
            // 
            // radioKerberos
            // 
            this.radioKerberos.AutoSize = true;
            this.radioKerberos.Location = new System.Drawing.Point(196, 23);
            this.radioKerberos.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioKerberos.Name = "radioKerberos";
            this.radioKerberos.Size = new System.Drawing.Size(87, 21);
            this.radioKerberos.TabIndex = 1;
            this.radioKerberos.TabStop = true;
            this.radioKerberos.Text = "Kerberos";
            this.radioKerberos.UseVisualStyleBackColor = true;
            this.radioKerberos.CheckedChanged += new System.EventHandler(this.radioKerberos_CheckedChanged);
            // 
            // radioBasicAuth
            // 
            this.radioBasicAuth.AutoSize = true;
            this.radioBasicAuth.Location = new System.Drawing.Point(8, 23);
            this.radioBasicAuth.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioBasicAuth.Name = "radioBasicAuth";
            this.radioBasicAuth.Size = new System.Drawing.Size(63, 21);
            this.radioBasicAuth.TabIndex = 0;
            this.radioBasicAuth.TabStop = true;
            this.radioBasicAuth.Text = "Basic";
            this.radioBasicAuth.UseVisualStyleBackColor = true;
            this.radioBasicAuth.CheckedChanged += new System.EventHandler(this.radioBasicAuth_CheckedChanged);
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.Location = new System.Drawing.Point(812, 454);
            this.btnSaveSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.btnSaveSettings.Size = new System.Drawing.Size(167, 30);
            this.btnSaveSettings.TabIndex = 11;
            this.btnSaveSettings.Text = "Save Settings";
            this.btnSaveSettings.UseVisualStyleBackColor = true;
            this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
            // 
            // gnHeartbeat
            // 
            this.gnHeartbeat.Controls.Add(this.rbHeartbeatV5);
            this.gnHeartbeat.Controls.Add(this.rbHeartbeatV1);
            this.gnHeartbeat.Location = new System.Drawing.Point(590, 337);
            this.gnHeartbeat.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gnHeartbeat.Name = "gnHeartbeat";
            this.gnHeartbeat.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gnHeartbeat.Size = new System.Drawing.Size(390, 84);
            this.gnHeartbeat.TabIndex = 23;
            this.gnHeartbeat.TabStop = false;
            this.gnHeartbeat.Text = "Heartbeat";
            // 
            // rbHeartbeatV5
            // 
            this.rbHeartbeatV5.AutoSize = true;
            this.rbHeartbeatV5.Location = new System.Drawing.Point(9, 52);
            this.rbHeartbeatV5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbHeartbeatV5.Name = "rbHeartbeatV5";
            this.rbHeartbeatV5.Size = new System.Drawing.Size(295, 21);
            this.rbHeartbeatV5.TabIndex = 20;
            this.rbHeartbeatV5.TabStop = true;
            this.rbHeartbeatV5.Text = "/PRRestService/robotics/v1/heartbeat (v5)";
            this.rbHeartbeatV5.UseVisualStyleBackColor = true;
            this.rbHeartbeatV5.CheckedChanged += new System.EventHandler(this.rbHeartbeatV5_CheckedChanged);
            // 
            // rbHeartbeatV1
            // 
            this.rbHeartbeatV1.AutoSize = true;
            this.rbHeartbeatV1.Location = new System.Drawing.Point(8, 23);
            this.rbHeartbeatV1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbHeartbeatV1.Name = "rbHeartbeatV1";
            this.rbHeartbeatV1.Size = new System.Drawing.Size(141, 21);
            this.rbHeartbeatV1.TabIndex = 19;
            this.rbHeartbeatV1.TabStop = true;
            this.rbHeartbeatV1.Text = "/api/v1/cases (v1)";
            this.rbHeartbeatV1.UseVisualStyleBackColor = true;
            this.rbHeartbeatV1.CheckedChanged += new System.EventHandler(this.rbHeartbeatV1_CheckedChanged);
            // 
            // gbSignoff
            // 
            this.gbSignoff.Controls.Add(this.rbSignoffV5);
            this.gbSignoff.Controls.Add(this.rbSignoffV1);
            this.gbSignoff.Location = new System.Drawing.Point(160, 337);
            this.gbSignoff.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbSignoff.Name = "gbSignoff";
            this.gbSignoff.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbSignoff.Size = new System.Drawing.Size(390, 84);
            this.gbSignoff.TabIndex = 22;
            this.gbSignoff.TabStop = false;
            this.gbSignoff.Text = "Signoff";
            // 
            // rbSignoffV5
            // 
            this.rbSignoffV5.AutoSize = true;
            this.rbSignoffV5.Location = new System.Drawing.Point(8, 52);
            this.rbSignoffV5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbSignoffV5.Name = "rbSignoffV5";
            this.rbSignoffV5.Size = new System.Drawing.Size(276, 21);
            this.rbSignoffV5.TabIndex = 18;
            this.rbSignoffV5.TabStop = true;
            this.rbSignoffV5.Text = "/PRRestService/robotics/v1/signoff (v5)";
            this.rbSignoffV5.UseVisualStyleBackColor = true;
            this.rbSignoffV5.CheckedChanged += new System.EventHandler(this.rbSignoffV5_CheckedChanged);
            // 
            // rbSignoffV1
            // 
            this.rbSignoffV1.AutoSize = true;
            this.rbSignoffV1.Location = new System.Drawing.Point(8, 23);
            this.rbSignoffV1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbSignoffV1.Name = "rbSignoffV1";
            this.rbSignoffV1.Size = new System.Drawing.Size(141, 21);
            this.rbSignoffV1.TabIndex = 17;
            this.rbSignoffV1.TabStop = true;
            this.rbSignoffV1.Text = "/api/v1/cases (v1)";
            this.rbSignoffV1.UseVisualStyleBackColor = true;
            this.rbSignoffV1.CheckedChanged += new System.EventHandler(this.rbSignoffV1_CheckedChanged);
            // 
            // gbRegistration
            // 
            this.gbRegistration.Controls.Add(this.rbRegistrationV1);
            this.gbRegistration.Controls.Add(this.rbRegistrationV5);
            this.gbRegistration.Location = new System.Drawing.Point(160, 230);
            this.gbRegistration.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbRegistration.Name = "gbRegistration";
            this.gbRegistration.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbRegistration.Size = new System.Drawing.Size(390, 84);
            this.gbRegistration.TabIndex = 21;
            this.gbRegistration.TabStop = false;
            this.gbRegistration.Text = "Registration";
            // 
            // rbRegistrationV1
            // 
            this.rbRegistrationV1.AutoSize = true;
            this.rbRegistrationV1.Location = new System.Drawing.Point(8, 18);
            this.rbRegistrationV1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbRegistrationV1.Name = "rbRegistrationV1";
            this.rbRegistrationV1.Size = new System.Drawing.Size(141, 21);
            this.rbRegistrationV1.TabIndex = 15;
            this.rbRegistrationV1.TabStop = true;
            this.rbRegistrationV1.Text = "/api/v1/cases (v1)";
            this.rbRegistrationV1.UseVisualStyleBackColor = true;
            this.rbRegistrationV1.CheckedChanged += new System.EventHandler(this.rbRegistrationV1_CheckedChanged);
            // 
            // rbRegistrationV5
            // 
            this.rbRegistrationV5.AutoSize = true;
            this.rbRegistrationV5.Location = new System.Drawing.Point(8, 47);
            this.rbRegistrationV5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbRegistrationV5.Name = "rbRegistrationV5";
            this.rbRegistrationV5.Size = new System.Drawing.Size(282, 21);
            this.rbRegistrationV5.TabIndex = 16;
            this.rbRegistrationV5.TabStop = true;
            this.rbRegistrationV5.Text = "/PRRestService/robotics/v1/register (v5)";
            this.rbRegistrationV5.UseVisualStyleBackColor = true;
            this.rbRegistrationV5.CheckedChanged += new System.EventHandler(this.rbRegistrationV5_CheckedChanged);
            // 
            // lblAPIVersions
            // 
            this.lblAPIVersions.AutoSize = true;
            this.lblAPIVersions.Location = new System.Drawing.Point(33, 230);
            this.lblAPIVersions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAPIVersions.Name = "lblAPIVersions";
            this.lblAPIVersions.Size = new System.Drawing.Size(85, 17);
            this.lblAPIVersions.TabIndex = 11;
            this.lblAPIVersions.Text = "API Version:";
            // 
            // textBoxQueuePassword
            // 
            this.textBoxQueuePassword.Location = new System.Drawing.Point(739, 126);
            this.textBoxQueuePassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxQueuePassword.Name = "textBoxQueuePassword";
            this.textBoxQueuePassword.PasswordChar = '*';
            this.textBoxQueuePassword.Size = new System.Drawing.Size(239, 22);
            this.textBoxQueuePassword.TabIndex = 10;
            this.textBoxQueuePassword.TextChanged += new System.EventHandler(this.textBoxQueuePassword_TextChanged);
            // 
            // lblQueuePassword
            // 
            this.lblQueuePassword.AutoSize = true;
            this.lblQueuePassword.Location = new System.Drawing.Point(587, 128);
            this.lblQueuePassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQueuePassword.Name = "lblQueuePassword";
            this.lblQueuePassword.Size = new System.Drawing.Size(120, 17);
            this.lblQueuePassword.TabIndex = 9;
            this.lblQueuePassword.Text = "Queue Password:";
            // 
            // textBoxQueueUsername
            // 
            this.textBoxQueueUsername.Location = new System.Drawing.Point(311, 126);
            this.textBoxQueueUsername.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxQueueUsername.Name = "textBoxQueueUsername";
            this.textBoxQueueUsername.Size = new System.Drawing.Size(239, 22);
            this.textBoxQueueUsername.TabIndex = 8;
            this.textBoxQueueUsername.TextChanged += new System.EventHandler(this.textBoxQueueUsername_TextChanged);
            // 
            // lblQueueUsername
            // 
            this.lblQueueUsername.AutoSize = true;
            this.lblQueueUsername.Location = new System.Drawing.Point(157, 128);
            this.lblQueueUsername.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQueueUsername.Name = "lblQueueUsername";
            this.lblQueueUsername.Size = new System.Drawing.Size(124, 17);
            this.lblQueueUsername.TabIndex = 7;
            this.lblQueueUsername.Text = "Queue Username:";
            // 
            // textBoxRobotPassword
            // 
            this.textBoxRobotPassword.Location = new System.Drawing.Point(739, 96);
            this.textBoxRobotPassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxRobotPassword.Name = "textBoxRobotPassword";
            this.textBoxRobotPassword.PasswordChar = '*';
            this.textBoxRobotPassword.Size = new System.Drawing.Size(239, 22);
            this.textBoxRobotPassword.TabIndex = 6;
            this.textBoxRobotPassword.TextChanged += new System.EventHandler(this.textBoxRobotPassword_TextChanged);
            // 
            // lblRobotPassword
            // 
            this.lblRobotPassword.AutoSize = true;
            this.lblRobotPassword.Location = new System.Drawing.Point(587, 98);
            this.lblRobotPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRobotPassword.Name = "lblRobotPassword";
            this.lblRobotPassword.Size = new System.Drawing.Size(115, 17);
            this.lblRobotPassword.TabIndex = 5;
            this.lblRobotPassword.Text = "Robot Password:";
            // 
            // textBoxRobotUsername
            // 
            this.textBoxRobotUsername.Location = new System.Drawing.Point(311, 96);
            this.textBoxRobotUsername.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxRobotUsername.Name = "textBoxRobotUsername";
            this.textBoxRobotUsername.Size = new System.Drawing.Size(239, 22);
            this.textBoxRobotUsername.TabIndex = 4;
            this.textBoxRobotUsername.TextChanged += new System.EventHandler(this.textBoxRobotUsername_TextChanged);
            // 
            // lblRobotUsername
            // 
            this.lblRobotUsername.AutoSize = true;
            this.lblRobotUsername.Location = new System.Drawing.Point(157, 98);
            this.lblRobotUsername.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRobotUsername.Name = "lblRobotUsername";
            this.lblRobotUsername.Size = new System.Drawing.Size(119, 17);
            this.lblRobotUsername.TabIndex = 3;
            this.lblRobotUsername.Text = "Robot Username:";
            // 
            // textBoxUrl
            // 
            this.textBoxUrl.Location = new System.Drawing.Point(231, 22);
            this.textBoxUrl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxUrl.Name = "textBoxUrl";
            this.textBoxUrl.Size = new System.Drawing.Size(747, 22);
            this.textBoxUrl.TabIndex = 2;
            this.textBoxUrl.TextChanged += new System.EventHandler(this.textBoxUrl_TextChanged);
            // 
            // lblCreds
            // 
            this.lblCreds.AutoSize = true;
            this.lblCreds.Location = new System.Drawing.Point(33, 98);
            this.lblCreds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCreds.Name = "lblCreds";
            this.lblCreds.Size = new System.Drawing.Size(83, 17);
            this.lblCreds.TabIndex = 1;
            this.lblCreds.Text = "Credentials:";
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(33, 25);
            this.lblUrl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(76, 17);
            this.lblUrl.TabIndex = 0;
            this.lblUrl.Text = "Server Url:";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(1001, 14);
            this.btnExit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(29, 30);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "X";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(764, 20);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(146, 17);
            this.labelTitle.TabIndex = 9;
            this.labelTitle.Text = "Torrovio Robot Simulator";
            // 
            // btnMinimize
            // 
            this.btnMinimize.Location = new System.Drawing.Point(956, 14);
            this.btnMinimize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(29, 30);
            this.btnMinimize.TabIndex = 10;
            this.btnMinimize.Text = "_";
            this.btnMinimize.UseVisualStyleBackColor = true;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // gbProfile
            // 
            this.gbProfile.Controls.Add(this.rbProfileV1);
            this.gbProfile.Controls.Add(this.rbProfileV6);
            this.gbProfile.Location = new System.Drawing.Point(590, 230);
            this.gbProfile.Margin = new System.Windows.Forms.Padding(4);
            this.gbProfile.Name = "gbProfile";
            this.gbProfile.Padding = new System.Windows.Forms.Padding(4);
            this.gbProfile.Size = new System.Drawing.Size(390, 84);
            this.gbProfile.TabIndex = 22;
            this.gbProfile.TabStop = false;
            this.gbProfile.Text = "Profile";
            // 
            // rbProfileV1
            // 
            this.rbProfileV1.AutoSize = true;
            this.rbProfileV1.Location = new System.Drawing.Point(8, 18);
            this.rbProfileV1.Margin = new System.Windows.Forms.Padding(4);
            this.rbProfileV1.Name = "rbProfileV1";
            this.rbProfileV1.Size = new System.Drawing.Size(141, 21);
            this.rbProfileV1.TabIndex = 15;
            this.rbProfileV1.TabStop = true;
            this.rbProfileV1.Text = "/api/v1/cases (v1)";
            this.rbProfileV1.UseVisualStyleBackColor = true;
            this.rbProfileV1.CheckedChanged += new System.EventHandler(this.rbProfileV1_CheckedChanged);
            // 
            // rbProfileV6
            // 
            this.rbProfileV6.AutoSize = true;
            this.rbProfileV6.Location = new System.Drawing.Point(8, 47);
            this.rbProfileV6.Margin = new System.Windows.Forms.Padding(4);
            this.rbProfileV6.Name = "rbProfileV6";
            this.rbProfileV6.Size = new System.Drawing.Size(273, 21);
            this.rbProfileV6.TabIndex = 16;
            this.rbProfileV6.TabStop = true;
            this.rbProfileV6.Text = "/PRRestService/robotics/v1/profile (v6)";
            this.rbProfileV6.UseVisualStyleBackColor = true;
            this.rbProfileV6.CheckedChanged += new System.EventHandler(this.rbProfileV6_CheckedChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1063, 585);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.toolStripMain);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "MainForm";
            this.Text = "TorrovioWorld RoboSim";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSimulationDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.robotSimulationInfoBindingSource)).EndInit();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabRPAPage.ResumeLayout(false);
            this.tabRPAPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRPA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpaSimulationBindingSource)).EndInit();
            this.tabPageConfig.ResumeLayout(false);
            this.tabPageConfig.PerformLayout();
            this.tabPageQueueManager.ResumeLayout(false);
            this.tabPageQueueManager.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewQueueManagement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueManagementInfoBindingSource)).EndInit();
            this.tabPageLog.ResumeLayout(false);
            this.tabPageLog.PerformLayout();
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.grpAuthMode.ResumeLayout(false);
            this.grpAuthMode.PerformLayout();
            this.gnHeartbeat.ResumeLayout(false);
            this.gnHeartbeat.PerformLayout();
            this.gbSignoff.ResumeLayout(false);
            this.gbSignoff.PerformLayout();
            this.gbRegistration.ResumeLayout(false);
            this.gbRegistration.PerformLayout();
            this.gbProfile.ResumeLayout(false);
            this.gbProfile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Container for the binding sources, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Robot simulation grid; bound to mRobotSimList by RebindGrids, so row indexes equal list
        /// indexes.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewSimulationDetail;
        private System.Windows.Forms.BindingSource robotSimulationInfoBindingSource;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripDropDownButton tsBtnFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenTemplate;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.Label labelRobotCount;
        /// <summary>
        /// Activity log; only UpdateActivityRichTextBoxLog appends to it, always on the UI thread.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtbRobotMessages;
        private System.Windows.Forms.Label labelRobotMessages;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageConfig;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.CheckBox cbLogWork;
        private System.Windows.Forms.CheckBox cbLogPolling;
        private System.Windows.Forms.CheckBox cbLogHeartbeat;
        private System.Windows.Forms.Button btnCopyAll;
        private System.Windows.Forms.Button btnClearAllMsg;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenEmpty;
        private System.Windows.Forms.Button btnAllOff;
        private System.Windows.Forms.Button btnAllOn;
        private System.Windows.Forms.TabPage tabPageQueueManager;
        /// <summary>
        /// Queue grid; bound to mQueueManagementList and redrawn by UpdateQueueCaseCount.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewQueueManagement;
        private System.Windows.Forms.BindingSource queueManagementInfoBindingSource;
        private System.Windows.Forms.Button btnAddFive;
        private System.Windows.Forms.Button btnAddOne;
        private System.Windows.Forms.Label labelQueueName;
        /// <summary>
        /// Holds the case ID, labelled as such, that the quick-add buttons pass trimmed to
        /// QueueManager.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxQueueName;
        private System.Windows.Forms.Label labelQuickAdd;
        private System.Windows.Forms.Label labelAddCaseResult;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button btnMinimize;
        private System.Windows.Forms.DataGridViewTextBoxColumn caseIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn queueNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn desiredCaseCountMinDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn desiredCaseCountMaxDataGridViewTextBoxColumn;
        /// <summary>
        /// Read-only, so the per-cell locking skips it and QueueManager's reported counts only
        /// show.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn currentCaseCountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isRunningDataGridViewCheckBoxColumnQueueMng;
        private System.Windows.Forms.DataGridViewTextBoxColumn robotCountDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn robotNamePrefixDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn workBasketDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn procTimeMinDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn procTimeMaxDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn failurePercentageDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startupPackageDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startupConfigDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn switchingTimeDataGridViewTextBoxColumn;
        /// <summary>
        /// On/Off column of the robot grid; its changes start or stop a simulation and it stays
        /// writable while a row is locked.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn isRunningDataGridViewCheckBoxColumn;
        private System.Windows.Forms.TabPage tabPageSettings;
        private System.Windows.Forms.TextBox textBoxUrl;
        private System.Windows.Forms.Label lblCreds;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.TextBox textBoxQueuePassword;
        private System.Windows.Forms.Label lblQueuePassword;
        private System.Windows.Forms.TextBox textBoxQueueUsername;
        private System.Windows.Forms.Label lblQueueUsername;
        private System.Windows.Forms.TextBox textBoxRobotPassword;
        private System.Windows.Forms.Label lblRobotPassword;
        private System.Windows.Forms.TextBox textBoxRobotUsername;
        private System.Windows.Forms.Label lblRobotUsername;
        private System.Windows.Forms.RadioButton rbHeartbeatV5;
        private System.Windows.Forms.RadioButton rbHeartbeatV1;
        private System.Windows.Forms.RadioButton rbSignoffV5;
        private System.Windows.Forms.RadioButton rbSignoffV1;
        private System.Windows.Forms.RadioButton rbRegistrationV5;
        private System.Windows.Forms.RadioButton rbRegistrationV1;
        private System.Windows.Forms.Label lblAPIVersions;
        private System.Windows.Forms.GroupBox gnHeartbeat;
        private System.Windows.Forms.GroupBox gbSignoff;
        private System.Windows.Forms.GroupBox gbRegistration;
        private System.Windows.Forms.Button btnSaveSettings;
        private System.Windows.Forms.TabPage tabRPAPage;
        /// <summary>
        /// Service grid; bound to mRpaServiceSimList and reached from simulator threads through
        /// UpdateRowEditability, UpdateRPAGrid and UpdateToolTip.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewRPA;
        private System.Windows.Forms.BindingSource rpaSimulationBindingSource;
        private System.Windows.Forms.Button allOffRPAService;
        private System.Windows.Forms.Button allOnRPAService;
        private System.Windows.Forms.Label lblRPAServiceCount;
        private System.Windows.Forms.GroupBox grpAuthMode;
        private System.Windows.Forms.RadioButton radioKerberos;
        private System.Windows.Forms.RadioButton radioBasicAuth;
        /// <summary>
        /// Mirrors its state into Settings.IsSynchronous on every change.
        /// </summary>
        private System.Windows.Forms.CheckBox cbSynchronousProcess;
        private System.Windows.Forms.CheckBox cbLogQueueManagement;
        /// <summary>
        /// Drives Settings.Proxy.UseProxy and whether the proxy button is enabled.
        /// </summary>
        private System.Windows.Forms.CheckBox cbUseProxy;
        private System.Windows.Forms.Button btnProxy;
        private System.Windows.Forms.TextBox textBoxUrlRpaService;
        private System.Windows.Forms.Label lblRpaServiceUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRpaServiceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRobotNamePrefix;
        /// <summary>
        /// UpdateToolTip writes a service's key-value data into this column's cell tooltip.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colRobotCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWorkBasket;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHeartbeatInterval;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProcessTimeMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProcessTimeMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFailurePercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRegOpUsername;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRegOpPassword;
        /// <summary>
        /// Stays writable while a service row is locked; changes are forwarded to
        /// UpdateApplicationStatus.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colApplicationStatus;
        /// <summary>
        /// On/Off column of the service grid; its changes start or stop a service after the state
        /// checks.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colOnOff;
        /// <summary>
        /// Checked keeps the log at its newest line; unchecked keeps the reader's scroll position.
        /// </summary>
        private System.Windows.Forms.CheckBox cbLogAutoScroll;
        private System.Windows.Forms.GroupBox gbProfile;
        private System.Windows.Forms.RadioButton rbProfileV1;
        private System.Windows.Forms.RadioButton rbProfileV6;
    }
}
