/*
 * Runs RobotSimulator and the RPA service simulator against the Robot Manager server of the shared
 * fixture. Each test checks their exchange through the messages they raise, collected in a
 * MessageLog and awaited by text. Row fixes processing time to one second and switching time to
 * zero, so cases and package switches finish quickly. Orders posted with RobotManager.Order reach
 * a robot in its next heartbeat, which drives the stop, kill and package-switch tests. Tests stop
 * the rows and services they start, so their robots sign off before the next test uses the same
 * server.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace RpaRobotSimulator.Tests
{
    [Collection("RobotManager")]
    public class RobotTests
    {
        private readonly RobotManager mServer;
        /// <summary>
        /// xUnit builds a new instance for every test, so each test has its own log and messages
        /// from earlier tests never satisfy a WaitFor.
        /// </summary>
        private readonly MessageLog mLog = new MessageLog();

        public RobotTests(RobotManager server)
        {
            mServer = server;
            server.UseDefaults();
        }

        private RobotSimulator NewSimulator(BaseForm form)
        {
            RobotSimulator simulator = new RobotSimulator(form);
            // Subscribing before StartSimulation is called means no message of the run is missed.
            simulator.MessageGenerated += mLog.Add;
            return simulator;
        }

        private static RobotSimulationInfo Row(string prefix, string queue, int failurePercentage = 0, int robots = 1)
        {
            // ProcTimeMin and ProcTimeMax of 1 make each case take one second, which the "Time:
            // 01s" check relies on.
            return new RobotSimulationInfo { RobotCount = robots, RobotNamePrefix = prefix, WorkBasket = queue, ProcTimeMin = 1, ProcTimeMax = 1, FailurePercentage = failurePercentage, SwitchingTime = 0 };
        }

        [Theory]
        [InlineData(0)]
        [InlineData(100)]
        public void RobotWorksACaseForTheRowsTimeAndClosesItByTheFailurePercentage(int failurePercentage)
        {
            BaseForm form = new BaseForm();
            RobotSimulator simulator = NewSimulator(form);
            // One AddressChange case is queued before the robot starts, so it finds work when it
            // polls.
            Assert.True(form.QueueManager.AddCaseToQueue("BP-BankerPro-Work-AddressChange", 1));
            RobotSimulationInfo row = Row("WORK" + failurePercentage, "AddressChange", failurePercentage);

            simulator.StartSimulation(row);

            mLog.WaitFor("Registration Succeeded");
            Assert.Contains("Time: 01s Target", mLog.WaitFor("Started Case (ID: BP-BankerPro-Work-AddressChange"));
            string closed = mLog.WaitFor("Close Case Succeeded");
            // At 0 percent failure the case must close as Completed, and at 100 percent it never
            // does. Testing only the two ends keeps the outcome fixed.
            Assert.Equal(failurePercentage == 0, closed.Contains("[Completed]"));
            simulator.StopSimulation(row);
            // The robot name is the prefix followed by its two-digit index. For example, a failure
            // percentage of 100 gives prefix WORK100 and robot WORK10000.
            mLog.WaitFor("WORK" + failurePercentage + "00 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded");
        }

        [Fact]
        public void HeartbeatOrdersSwitchThePackageOrStopTheRobot()
        {
            RobotSimulator simulator = NewSimulator(new BaseForm());
            // Two robots are named BEAT00 and BEAT01, so each can receive its own order.
            RobotSimulationInfo row = Row("BEAT", "OrderNewCard", robots: 2);
            simulator.StartSimulation(row);
            mLog.WaitFor("Registration Succeeded", 2);

            mServer.Order("{\"robot\": \"BEAT00\", \"package_id\": \"P2\", \"config_id\": \"C2\"}");
            mServer.Order("{\"robot\": \"BEAT01\", \"command\": \"stop\"}");

            mLog.WaitFor("BEAT00 Heartbeat: 03s Poll: 05s -- New PackageId: P2, ConfigId: C2");
            // After switching package, BEAT00 registers again, so its Registration Succeeded
            // message appears twice.
            mLog.WaitFor("BEAT00 Heartbeat: 03s Poll: 05s -- Registration Succeeded", 2);
            mLog.WaitFor("BEAT01 Command Status for command [STOP] delivered.");
            mLog.WaitFor("BEAT01 -- Robot is terminated");
            simulator.StopSimulation(row);
        }

        [Fact]
        public void StoppingARowWhileAStoppedRobotWaitsToSignOffSignsOffEveryRobot()
        {
            RobotSimulator simulator = NewSimulator(new BaseForm());
            RobotSimulationInfo row = Row("WAIT", "OrderNewCard", robots: 2);
            // A 30-second switching time keeps WAIT00 waiting after its stop command long enough
            // for StopSimulation to arrive during that wait.
            row.SwitchingTime = 30;
            simulator.StartSimulation(row);
            mLog.WaitFor("Registration Succeeded", 2);
            mServer.Order("{\"robot\": \"WAIT00\", \"command\": \"stop\"}");
            mLog.WaitFor("Stop command received.");

            simulator.StopSimulation(row);

            // Both robots must sign off: WAIT00, which was waiting after its stop, as well as
            // WAIT01, which was still running.
            mLog.WaitFor("WAIT00 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded");
            mLog.WaitFor("WAIT01 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded");
        }

        [Fact]
        public void RobotRequestsCloseTheirConnections()
        {
            // /proc/net/tcp writes ports as four upper-case hex digits after a colon. For example,
            // port 8080 becomes ":1F90".
            string port = ":" + int.Parse(mServer.Url.Substring(mServer.Url.LastIndexOf(':') + 1)).ToString("X4");
            // Twenty requests are made in all. If connections were kept open, far more than five
            // would remain established.
            for (int i = 0; i < 10; i++)
            {
                RobotClient.HttpGet(mServer.Url + "/api/v1/casetypes", RobotManager.QUEUE_USER, "casepass");
                RobotClient.HttpPost(mServer.Url + "/api/v1/cases", "{}", RobotManager.QUEUE_USER, "casepass");
            }

            // Established connections from this machine to the stand-in's port (state 01).
            int open = File.ReadAllLines("/proc/net/tcp").Skip(1).Select(line => line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Count(fields => fields[2].EndsWith(port) && fields[3] == "01");
            Assert.InRange(open, 0, 5);
        }

        [Fact]
        public void RegistrationWithWrongCredentialsFailsAndAnEmptyQueueHasNoWork()
        {
            RobotSimulator simulator = NewSimulator(new BaseForm());
            // Settings is static, so the wrong password affects only robots started afterwards,
            // and it is restored before the second row starts.
            Settings.RobotPassword = "wrong";
            RobotSimulationInfo refused = Row("REFUSED", "OrderNewCard");
            simulator.StartSimulation(refused);
            mLog.WaitFor("REFUSED00 Registration Failed on POST");
            simulator.StopSimulation(refused);

            Settings.RobotPassword = "robotpass";
            // This queue name is never filled, so the robot's poll must report no work.
            RobotSimulationInfo idle = Row("IDLE", "Failed Robotic Assignments, never filled");
            simulator.StartSimulation(idle);
            mLog.WaitFor("IDLE00 Heartbeat: 03s Poll: 05s -- Polling No Work");
            simulator.StopSimulation(idle);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RobotServiceStartsItsRobotsAndCarriesOutStopAndKill(bool synchronous)
        {
            // The same scenario runs in both synchronous and asynchronous mode. The next test's
            // constructor resets the mode through UseDefaults.
            Settings.IsSynchronous = synchronous;
            using (MainForm form = Ui.Created(new MainForm()))
            {
                form.RobotSimulator.MessageGenerated += mLog.Add;
                form.RpaServiceSimulator.MessageGenerated += mLog.Add;
                string prefix = synchronous ? "SYNC" : "ASYNC";
                RPAServiceInfo service = new RPAServiceInfo { Parent = form, RobotCount = 2, RobotNamePrefix = prefix, WorkBasket = "OpenAccount", HeartbeatInterval = 1, RegOpUsername = RobotManager.ROBOT_USER, RegOpPassword = "robotpass" };

                form.RpaServiceSimulator.StartSimulator(service);

                mLog.WaitFor(prefix + "_RPASERVICEOPERATOR -- Registration Succeeded");
                mLog.WaitFor(prefix + "00 Heartbeat: 03s Poll: 05s -- Registration Succeeded");
                mLog.WaitFor(prefix + "01 Heartbeat: 03s Poll: 05s -- Registration Succeeded");
                mServer.Order("{\"robot\": \"" + prefix + "00\", \"command\": \"stop\"}");
                mServer.Order("{\"robot\": \"" + prefix + "01\", \"command\": \"kill\"}");
                mLog.WaitFor("Robot " + prefix + "00: [stop] command processed");
                mLog.WaitFor("Robot " + prefix + "01: [kill] command processed");
                mLog.WaitFor(prefix + "00 -- Robot is terminated");
                mLog.WaitFor(prefix + "01 -- Robot is terminated");
                // A stopped robot signs off exactly once, while a killed robot never signs off.
                Assert.Equal(1, mLog.Count(prefix + "00 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded"));
                Assert.Equal(0, mLog.Count(prefix + "01 Heartbeat: 03s Poll: 05s -- Robot Signoff Succeeded"));
                form.RpaServiceSimulator.StopSimulation(service);
            }
        }

        [Fact]
        public void RobotServiceStoppedWhileRegisteringEndsAndOneRestartedWithinAnIntervalHeartbeatsOnce()
        {
            using (MainForm form = Ui.Created(new MainForm()))
            {
                form.RpaServiceSimulator.MessageGenerated += mLog.Add;
                RPAServiceInfo refused = new RPAServiceInfo { Parent = form, RobotCount = 1, RobotNamePrefix = "REFUSEDSVC", WorkBasket = "OpenAccount", HeartbeatInterval = 2, RegOpUsername = RobotManager.ROBOT_USER, RegOpPassword = "wrong" };
                form.RpaServiceSimulator.StartSimulator(refused);
                mLog.WaitFor("REFUSEDSVC_RPASERVICEOPERATOR Robot: REFUSEDSVC -- Retrying again after 30 seconds");
                // StopSimulations must end the service while its operator waits to retry
                // registration, leaving it in state Stopped.
                form.RpaServiceSimulator.StopSimulations(new[] { refused });
                Assert.Equal(RPAServiceState.Stopped, refused.ServiceState);

                RPAServiceInfo service = new RPAServiceInfo { Parent = form, RobotCount = 1, RobotNamePrefix = "AGAIN", WorkBasket = "OpenAccount", HeartbeatInterval = 2, RegOpUsername = RobotManager.ROBOT_USER, RegOpPassword = "robotpass" };
                form.RpaServiceSimulator.StartSimulator(service);
                mLog.WaitFor("AGAIN_RPASERVICEOPERATOR -- Next heartbeat");
                // Stopping and at once restarting the same service within one heartbeat interval
                // must not leave the old heartbeat loop running beside the new one.
                form.RpaServiceSimulator.StopSimulation(service);
                form.RpaServiceSimulator.StartSimulator(service);
                mLog.WaitFor("AGAIN_RPASERVICEOPERATOR -- Registration Succeeded", 2);

                // One heartbeat every two seconds, not two. The wait keeps pumping the form's
                // messages, which the heartbeat's grid updates are invoked through.
                int before = mLog.Count("AGAIN_RPASERVICEOPERATOR -- Sending heartbeat");
                Ui.WaitUntil(() => false, 5);
                // At one heartbeat every two seconds, five seconds fits two or three heartbeats.
                // Four or more would mean two loops.
                Assert.InRange(mLog.Count("AGAIN_RPASERVICEOPERATOR -- Sending heartbeat") - before, 2, 3);
                form.RpaServiceSimulator.StopSimulation(service);
            }
        }
    }
}
