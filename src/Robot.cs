using System;
using System.Diagnostics;
using System.Linq;

namespace RpaRobotSimulator
{
    public class ProxySettings
    {
        public bool UseProxy { get; set; }
        public string ProxyServer { get; set; }
        public string Port { get; set; }
        
    }

    /// <summary>
    /// Carries the credentials and service name passed with each request to the server.
    /// </summary>
    public class NetworkCredential
    {
        public string Username { get; set; }
        public string Password { get; set; }

        public string RPAServiceName { get; set; }
    }

    /// <summary>
    /// Representation of a robot that is ignorant of the HTTP layers.
    /// </summary>
    public class Robot
    {
        /// <summary>
        /// Sleep time in milliseconds
        /// </summary>
        private int WaitTimeMilliseconds { get; set; }

        /// <summary>
        /// Name of the robot
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Interval between heartbeats (in milliseconds)
        /// </summary>
        public int HeartbeatInterval { get; set; }

        /// <summary>
        /// Interval between work polling (in milliseconds).
        /// </summary>
        public int WorkPollInterval { get; set; }

        /// <summary>
        /// Maximum time to work on a case. Will wait for this time after starting to work on case.
        /// </summary>
        public int WorkingTimeBoundary { get; set; }

        /// <summary>
        /// Assignment ID returned after Get assignment call
        /// </summary>
        public string AssignmentId { get; set; }

        /// <summary>
        /// Case ID returned after Get case call
        /// </summary>
        public string CaseId { get; set; }

        public string Password { get; set; }

        public string AutomationId { get; set; }

        /// <summary>
        /// Next state of the robot/
        /// </summary>
        public RobotState NextState { get; set; }

        /// <summary>
        /// Indicates whether the robot has been created. Only on create will the robot register.
        /// - Create mode is `create_robot_if_not_exist`, in addition to Registration phase only upon start.
        /// </summary>
        public bool IsCreated { get; set; }

        /// <summary>
        /// Indicates whether the robot has been switching package. Only when switching package,
        /// we will send datapage_load to AR agent.
        /// </summary>
        public bool IsSwitchingPackage { get; set; }

        /// <summary>
        /// Package id successfully downloaded from the last polling work request
        /// </summary>
        public string PackageId { get; set; }

        /// <summary>
        /// Configuration id used for load from the server
        /// </summary>
        public string ConfigId { get; set; }

        /// <summary>
        /// Whether the simulation should be stopped
        /// </summary>
        public bool IsStop { get; set; }

        /// <summary>
        /// An indicator for the launch status of the application
        /// </summary>
        public bool ApplicationStatus { get; set; }

        /// <summary>
        /// Time elapsed since last heartbeat
        /// </summary>
        public Stopwatch HearbeatStopwatch { get; private set; }

        /// <summary>
        /// Time elapsed since last work polling
        /// </summary>
        public Stopwatch WorkPollStopwatch { get; private set; }

        /// <summary>
        /// Time elapsed since starting to work on a case
        /// </summary>
        public Stopwatch WorkingTimeStopwatch { get; private set; }

        /// <summary>
        /// Timer for when wait just occured
        /// </summary>
        public Stopwatch WaitStopWatch { get; private set; }

        /// <summary>
        /// Dispatch user for authentcation
        /// </summary>
        public string DispatchUser { get; set; }

        /// <summary>
        /// Dispatch user password for authentcation
        /// </summary>
        public string DispatcherPassword { get; set; }

        /// <summary>
        /// Processing Minimum time of work
        /// </summary>
        public int ProcessMinTime { get; set; }

        /// <summary>
        /// Processing Maximum time of work
        /// </summary>
        public int ProcessMaxTime { get; set; }

        /// <summary>
        /// Failure Percentage for work
        /// </summary>
        public int FailurePercent { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the robot.</param>
        public Robot(string name)
        {
            // All four stopwatches start stopped. HeartbeatReady and IsWaiting both report false
            // until the caller starts the matching stopwatch.
            Name                = name;
            HearbeatStopwatch        = new Stopwatch();
            WorkPollStopwatch   = new Stopwatch();
            WorkingTimeStopwatch = new Stopwatch();
            WaitStopWatch       = new Stopwatch();
            // The lifecycle always begins at Registration. Reset returns here too.
            NextState = RobotState.Registration;
        }

        /// <summary>
        /// Heartbeat interval in seconds
        /// </summary>
        /// <returns>String representation of heartbeat</returns>
        public string HeartbeatIntSec()
        {
            // Rounds the seconds to a whole number, padded to at least two digits: 30000 ms gives
            // "30", 5000 ms gives "05", and 120000 ms gives "120".
            return (HeartbeatInterval / 1000.0).ToString("00");
        }

        /// <summary>
        /// Work polling interval in seconds.
        /// </summary>
        /// <returns>String representation of work polling</returns>
        public string WorkPollingIntSec()
        {
            return (WorkPollInterval / 1000.0).ToString("00");
        }

        /// <summary>
        /// Indicates whether it is time to heartbeat.
        /// </summary>
        /// <returns>True if sufficient time has passed, False otherwise.</returns>

        public bool HeartbeatReady()
        {
            // A stopped heartbeat stopwatch never reports ready, so a robot whose heartbeat has
            // not been started never heartbeats.
            if (!HearbeatStopwatch.IsRunning) return false;
            // The comparison is strict. With a 30000 ms interval it becomes ready only at 30001 ms
            // elapsed.
            return HearbeatStopwatch.ElapsedMilliseconds > HeartbeatInterval;
        }

        /// <summary>
        /// Wait the robot for seconds specified in settings.json
        /// </summary>
        public void StartWait(int waitTimeMilliseconds)
        {
            // Restart zeroes the stopwatch and runs it, so calling StartWait while a wait is
            // already running begins a new full wait.
            WaitStopWatch.Restart();
            WaitTimeMilliseconds = waitTimeMilliseconds;
        }

        /// <summary>
        /// Check if robot is still waiting
        /// </summary>
        public bool IsWaiting()
        {
            if (!WaitStopWatch.IsRunning) return false;
            // The wait ends at exactly the requested time (>=). A wait of 0 ms ends on the first
            // check.
            if (WaitStopWatch.ElapsedMilliseconds >= WaitTimeMilliseconds)
            {
                // Stopping the stopwatch here makes every later IsWaiting call return false until
                // StartWait is called again.
                WaitStopWatch.Reset();
                WaitTimeMilliseconds = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reset the stopwatches and returns robot to registration.
        /// </summary>

        public void Reset()
        {
            // Only the timers, the state and the two flags are cleared. AssignmentId, CaseId,
            // PackageId, ConfigId and IsStop keep their values.
            HearbeatStopwatch.Reset();
            WorkPollStopwatch.Reset();
            WorkingTimeStopwatch.Reset();
            WaitStopWatch.Reset();
            NextState = RobotState.Registration;
            // Clearing IsCreated makes the next Registration pass count as a fresh creation.
            IsCreated = false;
            IsSwitchingPackage = false;
        }
    }
}
