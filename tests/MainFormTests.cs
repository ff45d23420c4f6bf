/*
 * Drives MainForm the way a user would, reaching its private fields and handlers through the Ui
 * helpers. It runs against the Robot Manager server that the shared RobotManager collection
 * fixture starts. The tests cover saving and reloading the profile file, the grids' new-row
 * handling, the log tab's filters and thread marshalling, and switching robot and service rows on
 * and off. Each constructor resets the static Settings and deletes default_profile.sim, so every
 * test begins from the template rows. Tests whose simulators update controls from other threads
 * first create all handles with Ui.Created, then poll the log text with Ui.WaitUntil, which pumps
 * form messages meanwhile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RpaRobotSimulator.Tests
{
    /// <summary>
    /// Joining this collection shares one RobotManager instance with the other test classes.
    /// Because the assembly disables parallel tests, they use that server and the static Settings
    /// one at a time.
    /// </summary>
    [Collection("RobotManager")]
    public class MainFormTests
    {
        public MainFormTests(RobotManager server)
        {
            // Settings are static, so a password, endpoint or synchronous mode changed by an
            // earlier test would otherwise carry over into this one.
            server.UseDefaults();
            // A profile saved by an earlier test would otherwise be loaded by the next new
            // MainForm() here.
            File.Delete("default_profile.sim");
        }

        [Fact]
        public void SavedSimulationsAreLoadedAtTheNextStart()
        {
            // Disposing the first form before the second is built means the second form can only
            // know "SAVED" and "SavedQueue" through the file that the save wrote.
            using (MainForm form = new MainForm())
            {
                Ui.Get<BindingList<RobotSimulationInfo>>(form, "mRobotSimList")[0].RobotNamePrefix = "SAVED";
                form.QueueManagementList[0].QueueName = "SavedQueue";
                Ui.Click(form, "tsmiSave_Click");
            }

            using (MainForm next = new MainForm())
            {
                Assert.Equal("SAVED", Ui.Get<BindingList<RobotSimulationInfo>>(next, "mRobotSimList")[0].RobotNamePrefix);
                Assert.Equal("SavedQueue", next.QueueManagementList[0].QueueName);
                // The three template service rows come back after the reload, which the later test
                // relies on when it removes two of them.
                Assert.Equal(3, Ui.Get<BindingList<RPAServiceInfo>>(next, "mRpaServiceSimList").Count);
                // Clearing the services and saving again writes a profile with robot rows and an
                // empty service list, the case the third form checks.
                Ui.Get<BindingList<RPAServiceInfo>>(next, "mRpaServiceSimList").Clear();
                Ui.Click(next, "tsmiSave_Click");
            }

            // A file with robot rows but no service rows keeps its robot rows.
            using (MainForm next = new MainForm())
            {
                Assert.Equal("SAVED", Ui.Get<BindingList<RobotSimulationInfo>>(next, "mRobotSimList")[0].RobotNamePrefix);
                Assert.Empty(Ui.Get<BindingList<RPAServiceInfo>>(next, "mRpaServiceSimList"));
            }
            // The saved "SAVED" profile is removed so that no later form in this class starts from
            // it.
            File.Delete("default_profile.sim");
        }

        /// <summary>
        /// Switches on the first Robot Simulation row and the first Robot Service row and waits
        /// until the row's robot and the service's robot have registered.
        /// </summary>
        private static RichTextBox SwitchOnFirstRows(MainForm form)
        {
            RichTextBox log = Ui.Get<RichTextBox>(form, "rtbRobotMessages");
            ClickCheckBox(Ui.Get<DataGridView>(form, "dataGridViewSimulationDetail"), 0, "isRunningDataGridViewCheckBoxColumn");
            ClickCheckBox(Ui.Get<DataGridView>(form, "dataGridViewRPA"), 0, "colOnOff");
            // This waits for three things: RUN00 from the robot row registered, SVC00 from the
            // service registered, and the service operator announcing its next heartbeat. The
            // fixed prefixes mean only callers that renamed the first rows to RUN and SVC can use
            // this helper.
            Assert.True(Ui.WaitUntil(() => log.Text.Contains("RUN00 Heartbeat: 03s Poll: 05s -- Registration Succeeded") && log.Text.Contains("SVC00 Heartbeat: 03s Poll: 05s -- Registration Succeeded") && log.Text.Contains("SVC_RPASERVICEOPERATOR -- Next heartbeat")), log.Text);
            return log;
        }

        [Fact]
        public void RowsSavedWhileRunningRunAgainAndAllOnKeepsOneRobotOfEachName()
        {
            // Ui.Created gives every control a handle on this thread, so the simulator threads'
            // log updates are marshalled here and run while WaitUntil pumps.
            using (MainForm form = Ui.Created(new MainForm()))
            {
                Ui.Get<BindingList<RobotSimulationInfo>>(form, "mRobotSimList")[0].RobotNamePrefix = "RUN";
                BindingList<RPAServiceInfo> services = Ui.Get<BindingList<RPAServiceInfo>>(form, "mRpaServiceSimList");
                services[0].RobotNamePrefix = "SVC";
                // Index 2 is removed before index 1 so the second removal still points at the
                // intended row. Of the three template services, only the first, renamed SVC,
                // remains.
                services.RemoveAt(2);
                services.RemoveAt(1);
                RichTextBox log = SwitchOnFirstRows(form);
                // The profile is saved while both rows run. Both are then switched off and must
                // sign off before the form is disposed, so the second form begins with no robot of
                // these names still registered.
                Ui.Click(form, "tsmiSave_Click");
                ClickCheckBox(Ui.Get<DataGridView>(form, "dataGridViewSimulationDetail"), 0, "isRunningDataGridViewCheckBoxColumn");
                ClickCheckBox(Ui.Get<DataGridView>(form, "dataGridViewRPA"), 0, "colOnOff");
                Assert.True(Ui.WaitUntil(() => log.Text.Contains("RUN00 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded") && log.Text.Contains("SVC00 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded")), log.Text);
            }

            using (MainForm next = Ui.Created(new MainForm()))
            {
                RichTextBox log = SwitchOnFirstRows(next);
                // All On is pressed while the only service already runs. Afterwards the service
                // must still own exactly one robot, SVC00.
                Ui.Click(next, "allOnRPAService_Click");

                RPAServiceInfo service = Ui.Get<BindingList<RPAServiceInfo>>(next, "mRpaServiceSimList").Single();
                Assert.Equal(new[] { "SVC00" }, service.Robots.Select(robot => robot.Name));
                // Splitting on the message yields one more piece than it has occurrences, so a
                // Length of 3 means two operator registrations appear in this form's log.
                Assert.True(Ui.WaitUntil(() => log.Text.Split(new[] { "SVC_RPASERVICEOPERATOR -- Registration Succeeded" }, StringSplitOptions.None).Length == 3), log.Text);
                // All Off stops the service and the checkbox click stops the robot row. Both must
                // sign off before the profile file is deleted.
                Ui.Click(next, "allOffRPAService_Click");
                ClickCheckBox(Ui.Get<DataGridView>(next, "dataGridViewSimulationDetail"), 0, "isRunningDataGridViewCheckBoxColumn");
                Assert.True(Ui.WaitUntil(() => log.Text.Contains("RUN00 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded") && log.Text.Contains("SVC00 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded")), log.Text);
            }
            File.Delete("default_profile.sim");
        }

        [Fact]
        public void OpenEmptyThenOpenTemplateRefillsTheGrid()
        {
            using (MainForm form = new MainForm())
            {
                // Open Empty leaves the robot list with no items. Open Template must then fill the
                // grid again.
                Ui.Click(form, "tsmiOpenEmpty_Click");
                Assert.Empty(Ui.Get<BindingList<RobotSimulationInfo>>(form, "mRobotSimList"));

                Ui.Click(form, "tsmiOpenTemplate_Click");

                // The grid shows one extra new row at the bottom, so Rows.Count minus one is the
                // four template robot rows.
                Assert.Equal(4, Ui.Get<DataGridView>(form, "dataGridViewSimulationDetail").Rows.Count - 1);
            }
        }

        [Fact]
        public void ActivityLogTabShowsMessagesThatPassItsFilters()
        {
            using (MainForm form = new MainForm())
            {
                // With the heartbeat filter unchecked, messages of type Heartbeat are dropped from
                // the tab while Work messages still pass.
                Ui.Get<CheckBox>(form, "cbLogHeartbeat").Checked = false;

                form.RobotSimulator.SendMessage("beat-message", RobotMessageType.Heartbeat);
                form.RobotSimulator.SendMessage("work-message", RobotMessageType.Work);

                string text = Ui.Get<RichTextBox>(form, "rtbRobotMessages").Text;
                Assert.DoesNotContain("beat-message", text);
                Assert.Contains("work-message", text);
                Ui.Click(form, "btnClearAllMsg_Click");
                Assert.Equal("", Ui.Get<RichTextBox>(form, "rtbRobotMessages").Text);
                // Copy All on an empty log passes as long as it completes without throwing.
                Ui.Click(form, "btnCopyAll_Click");
            }
        }

        [Fact]
        public void SimulatorMessagesReachTheLogTabOnTheFormsThreadBeforeTheTabWasShown()
        {
            using (MainForm form = new MainForm())
            {
                // Reading Handle creates only the form's own window. The log box stays without a
                // handle, like a control on a tab that was never shown.
                IntPtr handle = form.Handle;
                RichTextBox log = Ui.Get<RichTextBox>(form, "rtbRobotMessages");
                List<int> writers = new List<int>();
                // This records the thread of every change to the box's text, so the test can check
                // which thread wrote it.
                log.TextChanged += (s, e) => writers.Add(Thread.CurrentThread.ManagedThreadId);
                Thread simulator = new Thread(() =>
                {
                    // The messages carry RTF markup: \b and \b0 switch bold on and off, and \line
                    // ends a line. That is why the plain Text compared below has no markup and a
                    // newline after each message.
                    form.RobotSimulator.SendMessage("\\b@09:00:00 Robot: \\b0 first\\line", RobotMessageType.Work);
                    form.RobotSimulator.SendMessage("\\b@09:00:01 Robot: \\b0 second\\line", RobotMessageType.Work);
                });
                simulator.Start();

                // WaitUntil pumps this thread's messages, so any updates the simulator thread
                // posted through the form run here before and while the thread finishes.
                Assert.True(Ui.WaitUntil(() => !simulator.IsAlive));
                Assert.False(log.IsHandleCreated);
                // The box still has no handle, yet every text change ran on the test thread. So
                // the writes were marshalled through the form, not through the box.
                Assert.All(writers, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
                Assert.Equal("@09:00:00 Robot: first\n@09:00:01 Robot: second\n", log.Text);
            }
        }

        /// <summary>
        /// A user's click on a checkbox cell: the cell becomes current, then the grid raises the
        /// content click and the mouse-up.
        /// </summary>
        private static void ClickCheckBox(DataGridView grid, int row, string column)
        {
            int columnIndex = grid.Columns[column].Index;
            grid.CurrentCell = grid.Rows[row].Cells[columnIndex];
            // OnCellContentClick and OnCellMouseUp are protected, so they are raised through
            // reflection, in the same order a real left click produces, with the cell already
            // current.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(columnIndex, row) });
            typeof(DataGridView).GetMethod("OnCellMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(columnIndex, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
        }

        [Fact]
        public void TypingIntoTheNewRowOfEachGridAddsOneItemAndANewRowLeftUneditedAddsNone()
        {
            using (MainForm form = Ui.Created(new MainForm()))
            {
                foreach (string name in new[] { "dataGridViewSimulationDetail", "dataGridViewQueueManagement", "dataGridViewRPA" })
                {
                    DataGridView grid = Ui.Get<DataGridView>(form, name);
                    // DataSource is the form's binding list, so its Count shows whether editing
                    // the new row created a real item.
                    IList list = (IList)grid.DataSource;
                    int count = list.Count;

                    // Entering the new row and leaving it without typing must not add an item. The
                    // two-second wait gives any pending add time to show up.
                    grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    Assert.True(Ui.WaitUntil(() => list.Count == count, 2), name);

                    // Typing "7" into the new row's first cell and committing the edit, then
                    // moving away, should turn that row into one item.
                    grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
                    Assert.True(grid.BeginEdit(true), name);
                    grid.EditingControl.Text = "7";
                    Assert.True(grid.EndEdit(), name);
                    grid.CurrentCell = grid.Rows[0].Cells[0];

                    // The typed row takes index count, and the grid then shows count items plus a
                    // fresh new row. For example, four items grow to five and the grid shows six
                    // rows.
                    Assert.True(Ui.WaitUntil(() => list.Count == count + 1 && grid.Rows[count].Cells[0].Value.ToString() == "7", 2), name);
                    Assert.Equal(count + 2, grid.Rows.Count);
                }
            }
        }

        [Fact]
        public void RunningRowsAreLockedButSwitchedOffByTheirCheckbox()
        {
            using (MainForm form = Ui.Created(new MainForm()))
            {
                RichTextBox log = Ui.Get<RichTextBox>(form, "rtbRobotMessages");
                DataGridView robots = Ui.Get<DataGridView>(form, "dataGridViewSimulationDetail");
                Ui.Get<BindingList<RobotSimulationInfo>>(form, "mRobotSimList")[0].RobotNamePrefix = "LOCKED";
                // Once the row's robot registers, its cells are read-only so a running row cannot
                // be edited. A second click on the checkbox must still stop it and unlock the
                // cells.
                ClickCheckBox(robots, 0, "isRunningDataGridViewCheckBoxColumn");
                Assert.True(Ui.WaitUntil(() => log.Text.Contains("LOCKED00 Heartbeat: 03s Poll: 05s -- Registration Succeeded")), log.Text);
                Assert.True(robots.Rows[0].Cells[0].ReadOnly);
                ClickCheckBox(robots, 0, "isRunningDataGridViewCheckBoxColumn");
                Assert.True(Ui.WaitUntil(() => log.Text.Contains("LOCKED00 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded")), log.Text);
                Assert.False(robots.Rows[0].Cells[0].ReadOnly);

                DataGridView services = Ui.Get<DataGridView>(form, "dataGridViewRPA");
                Ui.Get<BindingList<RPAServiceInfo>>(form, "mRpaServiceSimList")[0].RobotNamePrefix = "LOCKSVC";
                // AnswerMessageBoxes closes every message box the clicks raise and returns their
                // texts. Assert.Empty requires that switching the service on and off shows none.
                Assert.Empty(Ui.AnswerMessageBoxes(() =>
                {
                    ClickCheckBox(services, 0, "colOnOff");
                    // The current cell moves to another row while the service starts, as a user
                    // clicking elsewhere would. The later checkbox click on row 0 must still stop
                    // it.
                    services.CurrentCell = services.Rows[1].Cells[0];
                    Assert.True(Ui.WaitUntil(() => log.Text.Contains("LOCKSVC00 Heartbeat: 03s Poll: 05s -- Registration Succeeded")), log.Text);
                    ClickCheckBox(services, 0, "colOnOff");
                    Assert.True(Ui.WaitUntil(() => log.Text.Contains("LOCKSVC00 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded")), log.Text);
                }));
            }
        }
    }
}
