/*
 * xUnit tests that drive the basic mode's real forms against a RobotManager server shared by the
 * "RobotManager" collection. Private controls and handlers are reached through the Ui helpers. The
 * tests cover the login, the case creation dialog, robots working cases with per-type process
 * times, and the activity log's filtering and 200-message limit. Login fills the dialog from its
 * Shown event. LoggedIn builds a main form that skips the dialog.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RpaRobotSimulator.Tests
{
    [Collection("RobotManager")]
    public class BasicModeTests
    {
        /// <summary>
        /// Case type id used for all case creation in these tests.
        /// </summary>
        private const string DISPUTE = "BP-BankerPro-Work-DisputeCharge";
        private readonly RobotManager mServer;
        /// <summary>
        /// Collects simulator messages so a test can wait for a given text with WaitFor.
        /// </summary>
        private readonly MessageLog mLog = new MessageLog();

        /// <summary>
        /// xUnit creates a new instance for each test, so the server is reset to its defaults
        /// before every test.
        /// </summary>
        public BasicModeTests(RobotManager server)
        {
            mServer = server;
            server.UseDefaults();
        }

        /// <summary>
        /// Fields are filled from Shown, inside the modal loop, and the login is then clicked. The
        /// following Close ends the dialog even when the login fails, so a refused login returns a
        /// non-OK result instead of blocking the test.
        /// </summary>
        private DialogResult Login(RobotSimulationBasicForm main, string url, string robotPassword)
        {
            using (RPASimulationLogin login = new RPASimulationLogin(main))
            {
                login.Shown += (s, e) =>
                {
                    Ui.Get<TextBox>(login, "txtServerUrl").Text = url;
                    Ui.Get<TextBox>(login, "txtLoginUser").Text = RobotManager.ROBOT_USER;
                    Ui.Get<TextBox>(login, "txtLoginPassword").Text = robotPassword;
                    Ui.Get<TextBox>(login, "txtCaseUser").Text = RobotManager.QUEUE_USER;
                    Ui.Get<TextBox>(login, "txtCasePassword").Text = "casepass";
                    Ui.Click(login, "btnLogin_Click");
                    login.Close();
                };
                return login.ShowDialog();
            }
        }

        /// <summary>
        /// The form is never shown, so OnLoad and its login do not run. The properties and queue
        /// list are set by hand, with the prompt at index 0 as the login leaves it.
        /// </summary>
        private static RobotSimulationBasicForm LoggedIn()
        {
            RobotSimulationBasicForm main = new RobotSimulationBasicForm { ServerUrl = Settings.RobotManagerUrl, RobotUsername = RobotManager.ROBOT_USER, RobotPassword = "robotpass" };
            main.Workbaskets.AddRange(new[] { "Please select work queue...", "DisputeCharge" });
            return main;
        }

        [Fact]
        public void LoginLoadsCaseTypesAndWorkQueuesAndStoresTheUrl()
        {
            // An empty url in the settings file lets the test prove that the login writes the
            // server URL there.
            File.WriteAllText(Settings.SETTING_FILE_PATH, "{\"url\": \"\", \"authentication_mode\": \"Basic\"}");
            RobotSimulationBasicForm main = new RobotSimulationBasicForm();

            // The trailing slash given here is absent from the stored URL checked next.
            Assert.Equal(DialogResult.OK, Login(main, mServer.Url + "/", "robotpass"));

            Assert.Equal(mServer.Url, Settings.RobotManagerUrl);
            Assert.Contains(mServer.Url, File.ReadAllText(Settings.SETTING_FILE_PATH));
            // The prompt comes first, followed by the server's queues in the server's order.
            Assert.Equal(new[] { "Please select work queue...", "AddressChange", "OpenAccount", "OrderChecks", "DisputeCharge", "OrderNewCard" }, main.Workbaskets);
            Assert.Equal(5, Ui.Get<ListBox>(main, "lstCaseTypes").Items.Count);
            File.Delete(Settings.SETTING_FILE_PATH);
        }

        [Fact]
        public void LoginRefusesWrongCredentialsAndMarksEmptyFields()
        {
            RobotSimulationBasicForm main = new RobotSimulationBasicForm();
            DialogResult result = DialogResult.None;

            // Every message box is answered and its text collected; the wrong password must
            // produce exactly one box, carrying the HTTP status.
            var boxes = Ui.AnswerMessageBoxes(() => result = Login(main, mServer.Url, "wrong"));

            Assert.NotEqual(DialogResult.OK, result);
            Assert.Contains("Status Code: 'Unauthorized'", boxes.Single());
            // This dialog is never shown; a URL of only a space must still be marked as a required
            // field.
            using (RPASimulationLogin login = new RPASimulationLogin(main))
            {
                Ui.Get<TextBox>(login, "txtServerUrl").Text = " ";
                Ui.Click(login, "btnLogin_Click");
                Assert.Equal("Required Field", Ui.Get<ErrorProvider>(login, "mErrField").GetError(Ui.Get<TextBox>(login, "txtServerUrl")));
            }
        }

        [Fact]
        public void CaseFormKeepsTheLoadOfItsQueueUntilStopped()
        {
            RobotSimulationBasicForm main = LoggedIn();
            // -2 is not a case count, so the wait cannot pass before a real report arrives.
            int lastCount = -2;
            main.QueueManager.QueueCaseCountReported += (queue, count) => lastCount = count;
            using (CaseForm form = new CaseForm(new QueueManagementInfo { CaseId = DISPUTE, DesiredCaseCountMin = 2, DesiredCaseCountMax = 3 }, main))
            {
                Ui.Get<ComboBox>(form, "cmbWorkQueue").SelectedIndex = 1;
                Ui.Click(form, "btnStartCaseCreation_Click");
            }

            // 3 is the maximum of the 2 to 3 range the creation must reach.
            Assert.True(Ui.WaitUntil(() => lastCount == 3), "count " + lastCount);
            Assert.Equal("DisputeCharge", main.QueueManagementList.Single().QueueName);
            Ui.Get<ListBox>(main, "lstCaseCreation").SelectedIndex = 0;
            Ui.Click(main, "btnStopCaseCreation_Click");
            Assert.Empty(main.mBasicQueueManagementList);
            // Closing is never triggered here, so the manager's threads are stopped by hand.
            main.QueueManager.Stop();
        }

        [Fact]
        public void CaseFormShowsWhatIsWrongWithItsFields()
        {
            RobotSimulationBasicForm main = LoggedIn();
            // A creation of the same case id is seeded so the last click reaches the duplicate
            // check.
            main.mBasicQueueManagementList.Add(new BasicQueueManagementItem { mQueueInfo = new QueueManagementInfo { CaseId = "Running-Type" } });
            using (CaseForm form = new CaseForm(new QueueManagementInfo { CaseId = "Running-Type", DesiredCaseCountMin = 5, DesiredCaseCountMax = 15 }, main))
            {
                ComboBox queue = Ui.Get<ComboBox>(form, "cmbWorkQueue");
                TextBox max = Ui.Get<TextBox>(form, "txtMaxCaseCount");
                // Clicks in order: no queue chosen; maximum 5 equal to minimum 5; text "many";
                // then a valid 15 that hits the running Running-Type.
                var boxes = Ui.AnswerMessageBoxes(() =>
                {
                    Ui.Click(form, "btnStartCaseCreation_Click");
                    queue.SelectedIndex = 1;
                    max.Text = "5";
                    Ui.Click(form, "btnStartCaseCreation_Click");
                    max.Text = "many";
                    Ui.Click(form, "btnStartCaseCreation_Click");
                    max.Text = "15";
                    Ui.Click(form, "btnStartCaseCreation_Click");
                });

                Assert.Equal(new[] { "Please select work queue.", "Maximum case count must be greater than Minimum case count", "Input string was not in a correct format.", "Case creation is already running for Running-Type" }, boxes);
                TextBox fail = Ui.Get<TextBox>(form, "txtFailPercent");
                fail.Text = "101";
                CancelEventArgs leaving = new CancelEventArgs();
                // The private Validating handler is invoked through reflection; 101 is outside the
                // allowed percentage, so it cancels leaving the box.
                form.GetType().GetMethod("txtFailPercent_Validating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { fail, leaving });
                Assert.True(leaving.Cancel);
            }
            // None of the four clicks may have started a creation.
            Assert.Empty(main.QueueManagementList);
        }

        // The robots' own limits are 5 to 15 s: a case type's maximum below them with no minimum
        // lowers the minimum too.
        [Theory]
        [InlineData(1, 2)]
        [InlineData(0, 3)]
        public void RobotsOfTheBasicModeWorkCasesWithTheCaseTypesProcessTimes(int minimum, int maximum)
        {
            RobotSimulationBasicForm main = LoggedIn();
            main.RobotSimulator.MessageGenerated += mLog.Add;
            main.RpaServiceSimulator.MessageGenerated += mLog.Add;
            using (CaseForm form = new CaseForm(new QueueManagementInfo { CaseId = DISPUTE }, main))
            {
                Ui.Get<ComboBox>(form, "cmbWorkQueue").SelectedIndex = 1;
                // One case is created at once instead of keeping a load, and a 100% failure rate
                // makes its close fail.
                Ui.Get<CheckBox>(form, "checkCaseLoad").Checked = false;
                Ui.Get<TextBox>(form, "txtCaseCount").Text = "1";
                Ui.Get<TextBox>(form, "txtMinProcess").Text = minimum.ToString();
                Ui.Get<TextBox>(form, "txtMaxProcess").Text = maximum.ToString();
                Ui.Get<TextBox>(form, "txtFailPercent").Text = "100";
                Ui.Click(form, "btnStartCaseCreation_Click");
            }
            ComboBox queue = Ui.Get<ComboBox>(main, "cmbRobotQueue");
            queue.DataSource = main.Workbaskets;
            queue.SelectedIndex = 1;

            Ui.Click(main, "btnStartRobots_Click");

            string started = mLog.WaitFor("Started Case (ID: " + DISPUTE);
            // The time printed when a case starts must fall in the case type's range, not the
            // robots' 5 to 15.
            Assert.InRange(int.Parse(started.Substring(started.IndexOf("Time: ") + 6, 2)), minimum, maximum);
            Assert.DoesNotContain("[Completed]", mLog.WaitFor("Close Case Succeeded"));
            Ui.Click(main, "btnStopRobots_Click");
            // Waiting for sign-off lets the robot threads finish before the next test.
            mLog.WaitFor("Robot Signoff Succeeded");
        }

        [Fact]
        public void ActivityLogShowsTheNewest200SimulatorMessagesThatPassItsFilters()
        {
            RobotSimulationBasicForm main = LoggedIn();
            ActivityLog log = new ActivityLog(main);
            log.Show();
            RichTextBox text = Ui.Get<RichTextBox>(log, "rtfActivityLog");
            // With the Work filter off, work-message must stay hidden while an error from the
            // queue manager still shows.
            Ui.Get<CheckBox>(log, "cbLogWork").Checked = false;

            main.RobotSimulator.SendMessage("work-message", RobotMessageType.Work);
            main.QueueManager.AddOneCase("No-Such-Type");

            Assert.True(Ui.WaitUntil(() => text.Text.Contains("Incorrect CaseId: No-Such-Type")), text.Text);
            Assert.DoesNotContain("work-message", text.Text);
            // 250 error messages in RTF bold. The log shows the newest first and keeps 200, so it
            // runs from 249 down to 050 (250 - 200 = 50).
            Thread simulator = new Thread(() =>
            {
                for (int i = 0; i < 250; i++)
                    main.RobotSimulator.SendMessage("\\b@message " + i.ToString("000") + "\\b0\\line", RobotMessageType.Error);
            });
            simulator.Start();
            Assert.True(Ui.WaitUntil(() => !simulator.IsAlive && text.Text.StartsWith("@message 249")), text.Text);
            string[] lines = text.Text.Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();
            Assert.Equal(200, lines.Length);
            Assert.Equal("@message 050", lines.Last());

            // Two threads at once, one repeating the same text: each message stays until it is
            // the oldest of the 200.
            Thread beats = new Thread(() =>
            {
                for (int i = 0; i < 150; i++)
                    main.RobotSimulator.SendMessage("\\b@beat\\b0\\line", RobotMessageType.Error);
            });
            simulator = new Thread(() =>
            {
                for (int i = 0; i < 150; i++)
                    main.RobotSimulator.SendMessage("\\b@work " + i.ToString("000") + "\\b0\\line", RobotMessageType.Error);
            });
            beats.Start();
            simulator.Start();
            // The wait also covers a pending rebuild of the text box.
            Assert.True(Ui.WaitUntil(() => !beats.IsAlive && !simulator.IsAlive && !Ui.Get<bool>(log, "mRebuildPending")));
            lines = text.Text.Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();
            string[] works = lines.Where(line => line != "@beat").ToArray();
            Assert.Equal(200, lines.Length);
            // Work messages must be one unbroken newest-first run ending at 149. For example, with
            // 60 beats left there are 140 works, 10 to 149 reversed.
            Assert.Equal(Enumerable.Range(150 - works.Length, works.Length).Reverse().Select(i => "@work " + i.ToString("000")), works);

            Ui.Click(log, "btnClearAllMsg_Click");
            Assert.Equal("", text.Text);
            Ui.Click(log, "btnCopyAll_Click");
            Ui.Click(log, "btnClose_Click");
            // A message after closing must not throw, as any exception fails the test.
            main.RobotSimulator.SendMessage("after-close", RobotMessageType.Error);
        }
    }
}
