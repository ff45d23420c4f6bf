/*
 * Simulates a group of robots that talk to a robot manager over HTTP, moving each robot through a
 * state machine: registration, polling for an assignment, fetching the case, reporting a result
 * and signing off, with heartbeats sent on their own timer. StartLoopThroughRobots drives every
 * robot in turn on one thread, once a second, while StartRobotAsync gives each robot a thread
 * running the same step loop. The robot list, the volatile running flag cleared by
 * StopLoopThroughRobots, and the Random locked wherever it is drawn from are shared by those
 * threads. Status and error text goes out as RTF fragments through MessageGenerated. The HTTP
 * helpers return string arrays whose first element is the status code, or empty after an
 * exception, and callers treat empty or 300 and above as failure.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;

namespace RpaRobotSimulator
{
    public class RobotSession
    {
        /// <summary>
        /// Form whose QueueManagementList is searched in Torrovio_GetCase for per-case process
        /// times and failure rate.
        /// </summary>
        private BaseForm mParent;
        /// <summary>
        /// Volatile because StopLoopThroughRobots writes it from one thread while the step loops
        /// read it on others. Both constructors set it true, so the loops run until a stop is
        /// requested.
        /// </summary>
        private volatile bool mIsRunning = false;
        /// <summary>
        /// Supplies the work basket sent at registration and the switching time used for waits; the
        /// first constructor leaves it unset, so Info must be assigned before any robot registers
        /// or waits.
        /// </summary>
        private RobotSimulationInfo mInfo;
        /// <summary>
        /// Worker threads keyed by robot name; filled by StartRobotAsync and emptied by
        /// DisposeRobotWorker. Dictionary.Add throws on a name that is already present.
        /// </summary>
        private Dictionary<String, Thread> mRobotWorkers = new System.Collections.Generic.Dictionary<String, Thread>();
        /// <summary>
        /// Robots this session drives. Loops iterate over copies of it, since RemoveRobot can take
        /// a robot out while a pass is running.
        /// </summary>
        private List<Robot> mRobotList;
        private Random mRand;
        /// <summary>
        /// RTF line-break control word; appended to the end of most messages so each shows on its
        /// own line.
        /// </summary>
        private const string NEWLINE = @"\line";

        /// <summary>
        /// Assigning Info after construction creates no robots; only the three-argument constructor
        /// builds robots from it.
        /// </summary>
        public RobotSimulationInfo Info
        {
            get { return mInfo; }
            set { mInfo = value; }
        }

        public List<Robot> RobotList
        {
            get { return mRobotList; }
        }

        /// <summary>
        /// Carries every status and error message with a RobotMessageType category. It is raised
        /// synchronously, so handlers run on whichever thread ran the robot step.
        /// </summary>
        public event SendMessageHandler MessageGenerated;

        /// <summary>
        /// Builds an empty session with no simulation info; robots come in later through AddRobot.
        /// </summary>
        public RobotSession(BaseForm mainForm)
        {
            mParent = mainForm;
            // Seeds from the low 16 bits of the current tick count.
            mRand = new Random((int)DateTime.Now.Ticks & 0x0000FFFF);

            mRobotList = new List<Robot>();
            mIsRunning = true;
        }

        /// <summary>
        /// Builds RobotCount robots up front from info, all with the same startup package, config,
        /// process time range and failure rate.
        /// </summary>
        public RobotSession(BaseForm mainForm, RobotSimulationInfo info, int seedOffset)
        {
            mParent = mainForm;
            mInfo = info;
            // The offset keeps sessions created within the same tick from drawing the same random
            // sequence.
            mRand = new Random(((int)DateTime.Now.Ticks & 0x0000FFFF) + seedOffset);

            mRobotList = new List<Robot>();
            mIsRunning = true;

            for (int i = 0; i < mInfo.RobotCount; i++) 
            {
                // Names are the prefix plus a zero-padded index of at least two digits: prefix
                // "Bot" gives "Bot00", "Bot07" and, at index 123, "Bot123".
                String nextName = mInfo.RobotNamePrefix + i.ToString("00");
                Robot robot = new Robot(nextName);
                robot.PackageId = mInfo.StartupPackage;
                robot.ConfigId = mInfo.StartupConfig;
                robot.ProcessMinTime = mInfo.ProcTimeMin;
                robot.ProcessMaxTime = mInfo.ProcTimeMax;
                robot.FailurePercent = mInfo.FailurePercentage;
                // Torrovio_GetAssignment only polls while this is true, and heartbeats report it
                // as the status field.
                robot.ApplicationStatus = true;
                mRobotList.Add(robot);
            }
        }

        /// <summary>
        /// Synchronous driver: blocks the calling thread, giving every robot one step per pass,
        /// until StopLoopThroughRobots clears the flag, then reports and signs off the registered
        /// robots.
        /// </summary>
        public void StartLoopThroughRobots()
        {
            while (mIsRunning)
            {
                // Iterating a copy lets a handler, such as signoff after a stop command, remove a
                // robot from mRobotList without breaking this foreach.
                List<Robot> currentRobotList = new List<Robot>(mRobotList);

                foreach (Robot robot in currentRobotList)
                {
                    /* Send heart if total elapsed time greater than heart beat cycle */
                    if (robot.HeartbeatReady())
                    {
                        /* Send Hearbeat */
                        Torrovio_SendHeartbeatMessage(robot);
                        // Restarted whether the heartbeat POST succeeded or not, so the next
                        // heartbeat is timed from this send.
                        robot.HearbeatStopwatch.Restart();
                    }

                    /* Skip this robot and move on to next if still waiting */
                    if (robot.IsWaiting()) continue;

                    // Most handlers leave NextState unchanged on failure, so the same step is
                    // retried on the next pass a second later; Torrovio_ReportCaseResult moves the
                    // robot on even when its POST fails.
                    switch (robot.NextState)
                    {
                        case RobotState.Registration:
                            Torrovio_RegisterRobot(robot);
                            break;

                        case RobotState.GetAssignment:
                            // Polls when the poll stopwatch is stopped (before the first poll, or
                            // after an assignment stopped it) or once the interval has passed.
                            // Only a 404 restarts it, so with a 5000 ms interval a robot with no
                            // work polls again about six passes later.
                            if (!robot.WorkPollStopwatch.IsRunning || robot.WorkPollStopwatch.ElapsedMilliseconds > robot.WorkPollInterval)
                                Torrovio_GetAssignment(robot);
                            break;

                        case RobotState.GetCase:
                            Torrovio_GetCase(robot);
                            break;

                        case RobotState.ReportResult:
                            // Reports once the working time passes the drawn boundary; a stopped
                            // stopwatch makes the report go out at once.
                            if (!robot.WorkingTimeStopwatch.IsRunning || robot.WorkingTimeStopwatch.ElapsedMilliseconds > robot.WorkingTimeBoundary)
                                Torrovio_ReportCaseResult(robot);
                            break;

                        case RobotState.WaitBeforeSignoff:
                            Torrovio_SwitchingPackageWaitBeforeSignoff(robot);
                            break;
                        case RobotState.Signoff:
                            Torrovio_SignOffRobot(robot);
                            break;

                    }
                }

                /* Wait 1 second before looping again */
                Thread.Sleep(1000);
            }

            /* We arrive here when the application has signaled to close this robot. */
            /* Robot either removed when timer expired or user hits STOP button on pane OR application closed */
            // A copy again, since a robot with a received stop command removes itself at signoff.
            foreach (Robot robot in new List<Robot>(mRobotList))
            {
                // Robots that never completed registration have no account to sign off, so they
                // are skipped.
                if (!robot.IsCreated) continue;
                ReportAndSignOff(robot);
            }
        }

        /// <summary>
        /// Starts a dedicated thread for the robot and records it under the robot's name so
        /// DisposeRobotWorker can find it later.
        /// </summary>
        public void StartRobotAsync(Robot robot)
        {
            Thread t = new Thread(new ParameterizedThreadStart(RunRobot));
            t.Start(robot);
            mRobotWorkers.Add(robot.Name, t);
        }

        /// <summary>
        /// Per-thread counterpart of one robot's share of StartLoopThroughRobots: same heartbeat
        /// check, same state dispatch, same one-second sleep, ending with report and signoff when
        /// the flag is cleared.
        /// </summary>
        private void RunRobot(object robotObject)
        {
            Robot robot = (Robot)robotObject;
            while (mIsRunning)
            {
                /* Send heart if total elapsed time greater than heart beat cycle */
                if (robot.HeartbeatReady())
                {
                    /* Send Hearbeat */
                    Torrovio_SendHeartbeatMessage(robot);
                    robot.HearbeatStopwatch.Restart();
                }

                /* Skip this robot and move on to next if still waiting */
                if (robot.IsWaiting()) continue;

                // Same dispatch and retry behaviour as the synchronous loop; see
                // StartLoopThroughRobots.
                switch (robot.NextState)
                {
                    case RobotState.Registration:
                        Torrovio_RegisterRobot(robot);
                        break;

                    case RobotState.GetAssignment:
                        if (!robot.WorkPollStopwatch.IsRunning || robot.WorkPollStopwatch.ElapsedMilliseconds > robot.WorkPollInterval)
                            Torrovio_GetAssignment(robot);
                        break;

                    case RobotState.GetCase:
                        Torrovio_GetCase(robot);
                        break;

                    case RobotState.ReportResult:
                        if (!robot.WorkingTimeStopwatch.IsRunning || robot.WorkingTimeStopwatch.ElapsedMilliseconds > robot.WorkingTimeBoundary)
                            Torrovio_ReportCaseResult(robot);
                        break;
                    case RobotState.WaitBeforeSignoff:
                        Torrovio_SwitchingPackageWaitBeforeSignoff(robot);
                        break;
                    case RobotState.Signoff:
                        Torrovio_SignOffRobot(robot);
                        break;
                }

                /* Wait 1 second before looping again */
                Thread.Sleep(1000);
            }

            /* We arrive here when the application has signaled to close this robot. */
            if (robot.IsCreated)
                ReportAndSignOff(robot);
        }

        /// <summary>
        /// Shared shutdown path for the loop exits and RemoveRobot: an open case, marked by a
        /// non-empty CaseId, is reported before signoff is attempted.
        /// </summary>
        private void ReportAndSignOff(Robot robot)
        {
            /* Close out current work first */
            if (!String.IsNullOrEmpty(robot.CaseId)) Torrovio_ReportCaseResult(robot);

            /* Attempt signoff 3 times */
            int loopCount = 3;
            // Signoff is tried at most 3 times, 500 ms apart. Torrovio_SignOffRobot returns false
            // on any failed POST, so a robot may stay signed on after the third failure.
            while (loopCount > 0 && (!Torrovio_SignOffRobot(robot)))
            {
                loopCount--;
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Builds the bold RTF prefix for a message; at 14:05:09 it yields "\b@14:05:09 Robot:
        /// \b0", with \b0 turning bold off for the text that follows.
        /// </summary>
        private String GetTimeStampInRTF()
        {
            return String.Format(@"\b@{0:HH:mm:ss} Robot: \b0", DateTime.Now);
        }

        private String ConvertContentToBoldInRTF(String messg)
        {
            return String.Format(@"\b@{0:HH:mm:ss} Robot: \b0", DateTime.Now);
        }

        /// <summary>
        /// Only clears the flag; each loop sees it at its next check, up to about a second later,
        /// and then reports and signs off its robots.
        /// </summary>
        public void StopLoopThroughRobots()
        {
            mIsRunning = false;
        }

        /// <summary>
        /// Robots are matched by name, so a second robot with a name already in the list is ignored
        /// without any message. In asynchronous mode a new robot also gets its own worker thread.
        /// </summary>
        public void AddRobot(Robot robot)
        {
            /* Add only if the Robot is not already in the robot list and haven't been signed off yet */
            Robot srchRobot = mRobotList.FirstOrDefault(r => r.Name == robot.Name);
            if (srchRobot == null)
            {
                String msg = GetTimeStampInRTF() + String.Format(@"{0} -- Robot started", robot.Name) + NEWLINE;
                MessageGenerated(msg, RobotMessageType.Heartbeat);

                /* Add new robots to list */
                mRobotList.Add(robot);

                /* Asynchronously kick off thread for new robot if this type of simulation is set */
                if (!Settings.IsSynchronous)
                {
                    StartRobotAsync(robot);
                }
            }
        }

        /// <summary>
        /// With isKill set, the robot is dropped from the list with no result report and no
        /// signoff.
        /// </summary>
        public void RemoveRobot(Robot robot, bool isKill = false)
        {
            // Looks up by name; the terminating and terminated messages bracket the optional
            // report and signoff.
            Robot srchRobot = mRobotList.FirstOrDefault(r => r.Name == robot.Name);
            if (srchRobot != null)
            {
                String msg = GetTimeStampInRTF() + String.Format(@"{0} -- Robot is terminating", robot.Name) + NEWLINE;
                MessageGenerated(msg, RobotMessageType.Heartbeat);

                mRobotList.Remove(robot);

                if (!isKill)
                {
                    // Only a registered robot has a session on the server to close; an
                    // unregistered one is just dropped from the list.
                    if (robot.IsCreated)
                    {
                        /* Report work and sign off */
                        ReportAndSignOff(robot);
                    }
                }

                msg = GetTimeStampInRTF() + String.Format(@"{0} -- Robot is terminated", robot.Name) + NEWLINE;
                MessageGenerated(msg, RobotMessageType.Heartbeat);

                // Worker threads exist only in asynchronous mode, so only then is there a thread
                // entry to dispose.
                if (!Settings.IsSynchronous)
                {
                    DisposeRobotWorker(robot);
                }
            }
        }

        /// <summary>
        /// The finally block takes the entry out of mRobotWorkers even if Abort throws, so the name
        /// can be used by a new thread later.
        /// </summary>
        private void DisposeRobotWorker(Robot robot)
        {
            /* Remove thread if running */
            if (mRobotWorkers.ContainsKey(robot.Name))
            {
                try
                {
                    Thread robotThread = mRobotWorkers[robot.Name];
                    robotThread.Abort();
                }
                finally
                {
                    mRobotWorkers.Remove(robot.Name);
                }
            }
        }

        /// <summary>
        /// Reports "Running" for each robot whose name is in the session list and "Stopped"
        /// otherwise; registration state is not considered. Two input robots with the same name
        /// make Dictionary.Add throw.
        /// </summary>
        public Dictionary<String, String> GetRobotsStatus(IList<Robot> robots)
        {
            Dictionary<String, String> status = new System.Collections.Generic.Dictionary<string, string>();

            foreach (Robot robot in robots)
            {
                Robot srchRobot = mRobotList.FirstOrDefault(r => r.Name == robot.Name);
                if (srchRobot != null)
                {
                    status.Add(robot.Name, "Running");
                }
                else
                {
                    status.Add(robot.Name, "Stopped");
                }
            }

            return status;
        }

        /// <summary>
        /// Unlike GetRobotsStatus, a robot counts as running only if it is listed and has also
        /// finished account creation.
        /// </summary>
        public bool IsRobotRunning(Robot robot)
        {
            if (mRobotList == null) return false;

            Robot srchRobot = mRobotList.FirstOrDefault(r => r.Name == robot.Name);
            return (srchRobot != null && srchRobot.IsCreated);
        }

        #region Operations Agent Methods

        /// <summary>
        /// Registration has two phases. Account creation runs only while IsCreated is false:
        /// generate a password, POST the registration body, then POST a command status with the new
        /// credentials. A failure there returns early, so the next attempt generates a new password
        /// and starts over. The profile GET then runs on every registration pass; success sets the
        /// intervals, starts heartbeats and moves the robot to GetAssignment.
        /// </summary>
        private void Torrovio_RegisterRobot(Robot robot)
        {
            /* Step 0: If robot is not created, then create the robot first. Send authentication for Operations Agent API */
            if (!robot.IsCreated)
            {
                /* Generate passsword for Operator API */
                // Robots of one session may run on threads of their own, so the shared Random is
                // locked wherever it is drawn from.
                lock (mRand)
                    robot.Password = Settings.GenerateRandomPassword(mRand);

                string contentData = string.Empty;
                // The body format follows the registration endpoint version: SETTING_RM5_VERSION
                // sends a flat object with RequestedOperatorID, Workgroup and Password; any other
                // value sends the access_group/data envelope.
                switch (Settings.EndpointVersionRegistration)
                {
                    case Settings.SETTING_RM5_VERSION:
                        Dictionary<string, string> registrationContent = new Dictionary<string, string>();

                        registrationContent.Add("RequestedOperatorID", robot.Name);
                        registrationContent.Add("Workgroup", mInfo.WorkBasket);
                        registrationContent.Add("Password", robot.Password);
                        
                        contentData = JsonConvert.SerializeObject(registrationContent);
                        break;

                    default:
                        contentData = JsonConvert.SerializeObject(new
                        {
                            access_group = "Torrovio-Robot-Register",
                            data = new
                            {
                                user_id = robot.Name,
                                password = robot.Password,
                                work_group = mInfo.WorkBasket
                            }
                        });
                        break;
                }

                string urlCreateOperator = Settings.UrlCombine(Settings.RobotManagerUrl, Settings.EndpointRegistration);

                // If either dispatcher credential is missing, both are taken from the general
                // robot settings and kept on the robot, so later retries reuse them.
                if (String.IsNullOrEmpty(robot.DispatchUser) || String.IsNullOrEmpty(robot.DispatcherPassword))
                {
                    /* If dispatcher information is not loaded, then load general username and password */
                    robot.DispatchUser = Settings.RobotUsername;
                    robot.DispatcherPassword = Settings.RobotPassword;
                }

                /* Create user account */
                string[] createResults = HttpPost(urlCreateOperator, contentData,
                    Settings.AuthenticationMode == ServerAuthMode.Basic ? robot.DispatchUser : null, robot.DispatcherPassword);

                // An empty status code means HttpPost caught an exception; any code of 300 or more
                // counts as failure. Either way IsCreated stays false.
                if (String.IsNullOrEmpty(createResults[0]) || Convert.ToInt32(createResults[0]) >= 300)
                {
                    String msg = GetTimeStampInRTF() + string.Format(@"{0} Registration Failed on POST", robot.Name) + NEWLINE;
                    MessageGenerated(msg, RobotMessageType.Registration);

                    String msgDetail = String.Format(@"=================== Error Message ==================={2} Status code: {0} {2}-------------------- Response Content --------------------{2} {1} {2} -------------------- End of Response Content --------------------{2}=================== End of Error Message ==================="
                        , createResults[0], createResults[1]
                        , NEWLINE) + NEWLINE;
                    MessageGenerated(msgDetail, RobotMessageType.Error);
                    return;
                }

                // success_status is "true" only for exactly "200", so a 201 passes the check above
                // but reports "false"; status carries the raw response body.
                contentData = JsonConvert.SerializeObject(new
                {
                    success_status = createResults[0].Equals("200") ? "true" : "false",
                    status = createResults[1]
                });

                /* Set status for Registration command */
                urlCreateOperator = Settings.UrlCombine(Settings.RobotManagerUrl, Settings.EndpointCommandStatus);
                // Authenticates as the newly created robot account, using its name and generated
                // password.
                createResults = HttpPost(urlCreateOperator, contentData, robot.Name, robot.Password);

                if (String.IsNullOrEmpty(createResults[0]) || Convert.ToInt32(createResults[0]) >= 300)
                {
                    String msg = GetTimeStampInRTF() + string.Format(@"{0} -- Robot activation Failed on POST", robot.Name) + NEWLINE;
                    MessageGenerated(msg, RobotMessageType.CommandStatus);

                    String msgDetail = String.Format(@"=================== Error Message ==================={2} Status code: {0} {2}-------------------- Response Content --------------------{2} {1} {2} -------------------- End of Response Content --------------------{2}=================== End of Error Message ==================="
                        , createResults[0], createResults[1]
                        , NEWLINE) + NEWLINE;
                    MessageGenerated(msgDetail, RobotMessageType.Error);
                    return;
                }

                // IsCreated is set only after both POSTs succeed, so a robot that fails activation
                // goes through account creation again.
                String activatedMsg = GetTimeStampInRTF() + string.Format(@"{0} -- Robot activated ", robot.Name) + NEWLINE;
                MessageGenerated(activatedMsg, RobotMessageType.CommandStatus);


                /* Robot created */
                robot.IsCreated = true;
            }

            /* Step 1: Dispatch user logon */
            string urlRegisterRobot = Settings.UrlCombine(Settings.RobotManagerUrl, Settings.EndpointRobotProfile);
            // Fetched with the robot's own credentials on every registration pass, including
            // retries after account creation already succeeded.
            string[] results = HttpGet(urlRegisterRobot, robot.Name, robot.Password);

            /* Step 2: Evaluate if robot was able to logon successfully. */
            if (String.IsNullOrEmpty(results[0]) || Convert.ToInt32(results[0]) >= 300)
            {
                // NextState stays Registration; since IsCreated is already true, the retry repeats
                // only this GET.
                String msg = GetTimeStampInRTF() + string.Format(@"{0} -- Registration Failed on GET", robot.Name) + NEWLINE;
                MessageGenerated(msg, RobotMessageType.Registration);
                String msgDetail = String.Format(@"=================== Error Message ==================={2} Status code: {0} {2}-------------------- Response Content --------------------{2} {1} {2} -------------------- End of Response Content --------------------{2}=================== End of Error Message ==================="
                    , results[0], results[1]
                    , NEWLINE) + NEWLINE;
                MessageGenerated(msgDetail, RobotMessageType.Error);
            }
            else
            {
                // A body that is not a JSON object makes JObject.Parse throw; nothing in this
                // method catches it.
                JToken operatorProfile = JObject.Parse(results[1]);

                /* Step 3: Set poll interval and heartbeat interval from the profile */
                robot.WorkPollInterval = 5000;
                // The profile gives seconds: "30" becomes 30000 ms. A missing token casts to a
                // null string, which Convert.ToInt32 turns into 0.
                robot.HeartbeatInterval = Convert.ToInt32((string)operatorProfile.SelectToken("pyHeartbeatInterval")) * 1000;

                /* Step 2: Kick-off Get Work AC State if there were no errors; All looks good, move on to Get Assignment */
                robot.NextState = RobotState.GetAssignment;
                // The heartbeat stopwatch is first started here, after the first successful
                // profile GET.
                robot.HearbeatStopwatch.Start();

                String msg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- Registration Succeeded", robot.Name, robot.HeartbeatIntSec(), robot.WorkPollingIntSec()) + NEWLINE;
                MessageGenerated(msg, RobotMessageType.Registration);
            }
        }

        private void Torrovio_SendCommandStatus(Robot robot, String error)
        {
            /* Send status if no errors */
            string contentData = JsonConvert.SerializeObject(new
            {
                success_status = "true",
                status = error
            });

            /* Set status for Registration command */
            string urlCreateOperator = Settings.UrlCombine(Settings.RobotManagerUrl, Settings.EndpointCommandStatus);
            string[] createResults = HttpPost(urlCreateOperator, contentData, Settings.RobotUsername, Settings.RobotPassword);

            if (String.IsNullOrEmpty(createResults[0]) || Convert.ToInt32(createResults[0]) >= 300)
            {
                String msg = GetTimeStampInRTF() + string.Format(@"{0} -- Command status Failed on POST", robot.Name) + NEWLINE;
                MessageGenerated(msg, RobotMessageType.CommandStatus);

                String msgDetail = String.Format(@"=================== Error Message ==================={2} Status code: {0} {2}-------------------- Response Content --------------------{2} {1} {2} -------------------- End of Response Content --------------------{2}=================== End of Error Message ==================="
                    , createResults[0], createResults[1]
                    , NEWLINE) + NEWLINE;
                MessageGenerated(msgDetail, RobotMessageType.Error);
                return;
            }
        }



        /// <summary>
        /// Outcomes by status: empty or other codes of 300 and above report failure and retry on
        /// the next pass; 404 means no work and restarts the poll timer; 500 sleeps one poll
        /// interval and returns silently; anything else is treated as an assignment and moves the
        /// robot to GetCase.
        /// </summary>
        private void Torrovio_GetAssignment(Robot robot)
        {
            /* If Application status is false, no need to look for work */
            if (!robot.ApplicationStatus) return;

            string url = Settings.UrlCombine(Settings.RobotManagerUrl, Settings.EndpointGetNextWork);
            string[] result = HttpGet(url, robot.Name, robot.Password);

            String pollingStatusMsg = String.Empty;
            String presentationMsg = String.Empty;

            /* Polling Failed? */
            if (String.IsNullOrEmpty(result[0]) || Convert.ToInt32(result[0]) >= 300
                && Convert.ToInt32(result[0]) != 404 /* Not Found - No Work */
                && Convert.ToInt32(result[0]) != 500) /* Torrovio server copuld be in a state of restart */
            {
                // Because && binds tighter than ||, this branch takes an empty code, or a code of
                // 300 or more that is neither 404 nor 500; a 403 lands here, while 404 and 500
                // fall through to the branches below.
                pollingStatusMsg = "Polling Failed on GET";

                presentationMsg = GetTimeStampInRTF() + String.Format(@"Robot: {0} Heartbeat: {1}s Poll: {2}s -- {3} "
                    , robot.Name, robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), pollingStatusMsg) + NEWLINE;
                MessageGenerated(presentationMsg, RobotMessageType.Polling);

                String msgDetail = String.Format(@"=================== Error Message ==================={2} Status code: {0} {2}-------------------- Response Content --------------------{2} {1} {2} -------------------- End of Response Content --------------------{2}=================== End of Error Message ==================="
                    , result[0], result[1]
                    , NEWLINE) + NEWLINE;
                MessageGenerated(msgDetail, RobotMessageType.Error);
                return;
            }
            else if (Convert.ToInt32(result[0]) == 404 /* No work */)
            {
                /* Else no work, then reset polling interval */
                pollingStatusMsg = "Polling No Work";

                /* no work: reset stopwatch */
                robot.WorkPollStopwatch.Restart();
            }
            else if (Convert.ToInt32(result[0]) == 500 /* Torrovio couldn't start*/)
            {
                /* No work due to server exception (probably due to Torrovio restart) */
                 
                Thread.Sleep(robot.WorkPollInterval);
                // Sleeps on the calling thread, which in the synchronous loop holds up every robot
                // for that time, and leaves the state and poll stopwatch as they were, with no
                // polling message sent.
                return;
            }
            else
            {
                /* Else work assigned, stop poll counter and move on to next state which is Get Case */

                /* Get work profile */
                // Missing ID, caseID or pyAutomationID become null strings and are sent that way
                // later.
                JToken jsonWorkProfile = JObject.Parse(result[1]);

                // CaseId from caseID is used only to fetch the case; Torrovio_GetCase replaces it
                // with the case type ID.
                robot.AssignmentId = (string)jsonWorkProfile.SelectToken("ID");
                robot.CaseId = (string)jsonWorkProfile.SelectToken("caseID");
                robot.AutomationId = (string)jsonWorkProfile.SelectToken("pyAutomationID");

                /* Stop stopwatch since work has been assigned */
                robot.WorkPollStopwatch.Stop();

                // With the poll stopwatch stopped, the first GetAssignment after this case closes
                // polls at once instead of waiting out the interval.
                robot.NextState = RobotState.GetCase;

                pollingStatusMsg = String.Format("Polling Work Assigned (ID: {0})", robot.CaseId);
            }

            presentationMsg = GetTimeStampInRTF() + String.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- {3} ",
                robot.Name, robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), pollingStatusMsg) + NEWLINE;
            // The no-work and work-assigned outcomes share this one polling message; failure and
            // 500 returned earlier.
            MessageGenerated(presentationMsg, RobotMessageType.Polling);
        }

        /// <summary>
        /// Fetches the assigned case, then sets how long the simulated work will take:
        /// queue-specific limits, when found, adjust the robot's range, a target time is drawn from
        /// it, and the robot moves to ReportResult.
        /// </summary>
        private void Torrovio_GetCase(Robot robot)
        {
            // CaseId is formatted into the case-content endpoint pattern before it is joined to
            // the manager URL.
            String url = Settings.UrlCombine(Settings.RobotManagerUrl, String.Format(Settings.EndpointGetCaseContent, robot.CaseId));
            String[] results = HttpGet(url, robot.Name, robot.Password);

            String workPresentationMsg = "";

            // On failure NextState stays GetCase, so the same case is fetched again on the next
            // pass.
            if (String.IsNullOrEmpty(results[0]) || Convert.ToInt32(results[0]) >= 300)
            {
                workPresentationMsg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- Start Case Failed on GET (ID: {3})"
                    , robot.Name
                    , robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), robot.CaseId) + NEWLINE;
                MessageGenerated(workPresentationMsg, RobotMessageType.Work);
                String msgDetail = String.Format(@"=================== Error Message ==================={2} Status code: {0} {2}-------------------- Response Content --------------------{2} {1} {2} -------------------- End of Response Content --------------------{2}=================== End of Error Message ==================="
                    , results[0], results[1]
                    , NEWLINE) + NEWLINE;
                MessageGenerated(msgDetail, RobotMessageType.Error);
                return;
            }

            /* assume case get was successful, determine elapsed time before proceeding to closing the assignment */
            JToken caseContent = JObject.Parse(results[1]);
            // CaseId now holds the case type ID; it is the key matched against the queue list
            // below and the ID shown in later messages. A missing token leaves it null.
            robot.CaseId = (string)caseContent.SelectToken("caseTypeID");

            // Takes the first queue entry for this case type; with none, the robot's current
            // limits and failure rate stand.
            QueueManagementInfo info = mParent.QueueManagementList.FirstOrDefault(q => q.CaseId == robot.CaseId);
            if (info != null)
            {
                // Limits from the queue entry are copied only when min is strictly below max, and
                // each only when positive. Otherwise the robot keeps its current limits, which
                // stay in seconds. A kept minimum above the copied maximum is lowered to it, so
                // the limits never cross.
                if (info.ProcessMinTime < info.ProcessMaxTime)
                {
                    if (info.ProcessMinTime > 0)
                    {
                        robot.ProcessMinTime = info.ProcessMinTime;
                    }
                    if (info.ProcessMaxTime > 0)
                    {
                        robot.ProcessMaxTime = info.ProcessMaxTime;
                    }
                    robot.ProcessMinTime = Math.Min(robot.ProcessMinTime, robot.ProcessMaxTime);
                }

                // A queue failure rate of 0 or less leaves the robot's current rate in place, so a
                // queue cannot set it to zero.
                if (info.FailurePercent > 0) robot.FailurePercent = info.FailurePercent;
            }


            /* Determine elapsed time */
            lock (mRand)
                robot.WorkingTimeBoundary = mRand.Next(robot.ProcessMinTime, robot.ProcessMaxTime + 1) * 1000;
            // The boundary drawn above is in milliseconds. Next excludes its upper bound, hence
            // the +1: limits 5 and 10 draw 5..10 seconds, giving 5000..10000 ms.
            robot.NextState = RobotState.ReportResult;
            // Restart zeroes the stopwatch, so the ReportResult check waits the full boundary
            // counted from now.
            robot.WorkingTimeStopwatch.Restart();


            // The target is shown in whole seconds with at least two digits, e.g. 7000 ms shows as
            // "07".
            workPresentationMsg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- Started Case (ID: {3} Time: {4}s Target)"
                    , robot.Name, robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), robot.CaseId, (robot.WorkingTimeBoundary / 1000).ToString("00")) + NEWLINE;
            MessageGenerated(workPresentationMsg, RobotMessageType.Work);
        }

        /// <summary>
        /// Closes the current case with a randomly chosen result, then clears the work IDs and
        /// moves on whether or not the POST succeeded, so a failed report is not retried.
        /// </summary>
        private void Torrovio_ReportCaseResult(Robot robot)
        {
            /* To make sure if for some fine reason we do not stop the stopwatch, stop it now before reporting */
            robot.WorkingTimeStopwatch.Stop();
            // Integer division drops the fraction: 7999 ms is reported as 7 seconds.
            long actualWorkingTimeInSec = robot.WorkingTimeStopwatch.ElapsedMilliseconds / 1000;

            string[] resultType = { "Completed", "Completed with errors", "Did not complete" };
            string resultPurpose;
            // Next(1, 3) picks index 1 or 2, an error result; it is overridden with "Completed"
            // when a draw of 1..100 exceeds FailurePercent. At 20 percent, draws 21..100 complete,
            // so about one case in five ends in error, split evenly between the two error results.
            lock (mRand)
            {
                resultPurpose = resultType[mRand.Next(1, 3)];
                if (mRand.Next(1, 101) > robot.FailurePercent) resultPurpose = resultType[0];
            }


            // The anonymous objects nest into
            // {"workResult":{"switchInfo":{"AutomationId":...,"ResultPurposeSelect":...}}}, with
            // JSON names taken from the member names.
            object SwitchInfo = new
            {
                AutomationId = robot.AutomationId,
                ResultPurposeSelect = resultPurpose
            };
            object RawSwitchInfo = new
            {
                switchInfo = SwitchInfo
            };
            object WorkResult = new
            {
                workResult = RawSwitchInfo
            };
            string jsonReportResult = JsonConvert.SerializeObject(WorkResult);

            // The result is posted against the assignment ID, not the case ID.
            string url = Settings.UrlCombine(Settings.RobotManagerUrl, String.Format(Settings.EndpointWorkResult, robot.AssignmentId));
            string[] results = HttpPost(url, jsonReportResult, robot.Name, robot.Password);

            String workPresentationMsg = "";
            if (String.IsNullOrEmpty(results[0]) || Convert.ToInt32(results[0]) >= 300)
            {
                workPresentationMsg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- Close Case Falied on POST (ID: {3})"
                    , robot.Name
                    , robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), robot.CaseId) + NEWLINE;
                MessageGenerated(workPresentationMsg, RobotMessageType.Work);
                String msgDetail = String.Format(@"=================== Error Message ==================={2} Status code: {0} {2}-------------------- Response Content --------------------{2} {1} {2} -------------------- End of Response Content --------------------{2}=================== End of Error Message ==================="
                    , results[0], results[1]
                    , NEWLINE) + NEWLINE;
                MessageGenerated(msgDetail, RobotMessageType.Error);
            }
            else
            {
                workPresentationMsg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- Close Case Succeeded [{5}] (ID: {3} Time: {4}s)"
                    , robot.Name
                    , robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), robot.CaseId, actualWorkingTimeInSec.ToString("00"), resultPurpose) + NEWLINE;
                MessageGenerated(workPresentationMsg, RobotMessageType.Work);
            }

            // With CaseId cleared, ReportAndSignOff will not report this case a second time.
            robot.CaseId = string.Empty;
            robot.AssignmentId = string.Empty;
            robot.AutomationId = string.Empty;

            // A package change that arrived mid-case sets IsSwitchingPackage; the switch waits
            // until the case is closed, here.
            if (robot.IsSwitchingPackage) 
            {
                /* Time to terminate this robot. Move to WaitBeforeSignoff state, then exit */
                robot.NextState = RobotState.WaitBeforeSignoff;
            }
            else
            {
                robot.NextState = RobotState.GetAssignment;
            }

            
        }

        /// <summary>
        /// Sends a heartbeat carrying the application status and, when known and not switching, the
        /// current package and config. The reply can carry a stop command or a package and config
        /// that differ from the robot's, which starts a package switch.
        /// </summary>
        private void Torrovio_SendHeartbeatMessage(Robot robot)
        {
            string jsonContents;

            bool sendPackageIDAndConfigID = true;
            // The package and config are left out while a switch is in progress or when the robot
            // has no package ID.
            if (robot.IsSwitchingPackage || string.IsNullOrWhiteSpace(robot.PackageId)) sendPackageIDAndConfigID = false;

            if (sendPackageIDAndConfigID)
            {
                jsonContents = JsonConvert.SerializeObject(new
                {
                    access_group = "Torrovio-Robot-Heartbeat",
                    data = new
                    {
                        queue_processor_rule_name = "pyStartCase",
                        status = robot.ApplicationStatus,
                        switch_info = new
                        {
                            package_id = robot.PackageId,
                            config_id = robot.ConfigId
                        }
                    }
                });
            }
            else
            {
                jsonContents = JsonConvert.SerializeObject(new
                {
                    access_group = "Torrovio-Robot-Heartbeat",
                    data = new
                    {
                        queue_processor_rule_name = "pyStartCase",
                        status = robot.ApplicationStatus
                    }
                });
            }


            /* Heartbeat data */
            String url = Settings.UrlCombine(Settings.RobotManagerUrl, Settings.EndpointHeartbeat);
            string[] results = HttpPost(url, jsonContents, robot.Name, robot.Password);

            // Same failure test as the other calls: empty code after an exception, or 300 and
            // above.
            bool isError = String.IsNullOrEmpty(results[0]) || Convert.ToInt32(results[0]) >= 300;

            String statusText;
            if (isError) statusText = "Failed";
            else statusText = "Succeeded";

            String statusMsg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- Send Heartbeat {3}", robot.Name, robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), statusText) + NEWLINE;
            MessageGenerated(statusMsg, RobotMessageType.Heartbeat);

            statusMsg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- Current PackageId: {3}, ConfigId: {4}", robot.Name, robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), robot.PackageId, robot.ConfigId) + NEWLINE;
            MessageGenerated(statusMsg, RobotMessageType.Heartbeat);

            if (isError)
            {
                String msgDetail = String.Format(@"=================== Error Message ==================={2} Status code: {0} {2}-------------------- Response Content --------------------{2} {1} {2} -------------------- End of Response Content --------------------{2}=================== End of Error Message ==================="
                    , results[0], results[1]
                    , NEWLINE) + NEWLINE;
                MessageGenerated(msgDetail, RobotMessageType.Error);
                return;
            }
            else
            {
                /* Process heartbeat result */
                try
                {
                    // Any exception in this block, a malformed body included, is swallowed by the
                    // empty catch, leaving the robot unchanged.
                    JToken heartbeatData = JObject.Parse(results[1]);
                    String strPackageID = (string)heartbeatData.SelectToken("package_id");
                    String strConfigID = (string)heartbeatData.SelectToken("config_id");

                    String strCommand = (string)heartbeatData.SelectToken("command");
                    // A stop moves the robot straight to WaitBeforeSignoff whatever state it is
                    // in. IsStop makes signoff first confirm the command and then remove the robot
                    // from the session.
                    if (!String.IsNullOrEmpty(strCommand) && strCommand == "stop")
                    {
                        /* Stop robot after package operation completed */
                        robot.NextState = RobotState.WaitBeforeSignoff;
                        robot.IsStop = true;

                        statusMsg = "Stop command received.";
                        MessageGenerated(statusMsg, RobotMessageType.Heartbeat);

                        return;
                    }

                    // No package ID in the reply means no switch. An empty config ID becomes null,
                    // so a robot whose ConfigId is null and a reply with config_id "" compare
                    // equal.
                    if (String.IsNullOrWhiteSpace(strPackageID)) return;
                    if (String.IsNullOrWhiteSpace(strConfigID)) strConfigID = null;

                    // Any difference in package or config starts a switch, and the new values are
                    // stored right away; while IsSwitchingPackage is set, later heartbeats leave
                    // them out.
                    if (strPackageID != robot.PackageId || strConfigID != robot.ConfigId)
                    {
                        /* Package changed */
                        robot.IsSwitchingPackage = true;
                        robot.PackageId = strPackageID;
                        robot.ConfigId = strConfigID;

                        // Only a robot idle in GetAssignment goes straight to WaitBeforeSignoff; a
                        // robot in another state keeps it, and one working a case is routed there
                        // by Torrovio_ReportCaseResult once the case closes.
                        switch (robot.NextState)
                        {
                            case RobotState.GetAssignment:
                                /* No work in progress - if there is work in progress wait for it to complete */
                                robot.NextState = RobotState.WaitBeforeSignoff;
                                break;
                        }


                        statusMsg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- Switching Package now.", robot.Name, robot.HeartbeatIntSec(), robot.WorkPollingIntSec()) + NEWLINE;
                        MessageGenerated(statusMsg, RobotMessageType.Heartbeat);

                        statusMsg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- New PackageId: {3}, ConfigId: {4}", robot.Name, robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), strPackageID, strConfigID) + NEWLINE;
                        MessageGenerated(statusMsg, RobotMessageType.Heartbeat);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Pauses the robot for SwitchingTime seconds (15 gives 15000 ms) and queues signoff; the
        /// loops' IsWaiting check skips the robot until the wait is over.
        /// </summary>
        private bool Torrovio_SwitchingPackageWaitBeforeSignoff(Robot robot)
        {
            /* Simulate robot service coming back up by waiting for some time */
            robot.StartWait(mInfo.SwitchingTime * 1000);
            robot.NextState = RobotState.Signoff;

            return true;
        }

        /// <summary>
        /// Signs the robot off. After a stop command it first posts a delivered command status, and
        /// a failure there returns false before the signoff POST. After a successful signoff, a
        /// switching robot is reset and waits again, and a stopped robot is reset and removed from
        /// the session.
        /// </summary>
        private bool Torrovio_SignOffRobot(Robot robot)
        {
            /* Send command status first, if there was stop commnad */
            if (robot.IsStop)
            {
                String statusContent = JsonConvert.SerializeObject(new
                {
                    operator_id = robot.Name,
                    command = "stop",
                    command_status = "delivered",
                    error_message = ""
                });
                String urlCommandStatus = Settings.UrlCombine(Settings.RobotManagerUrl, Settings.EndpointCommandStatus);
                // If this POST fails the state stays Signoff, so the loop retries the whole
                // signoff, this confirmation included, on the next pass.
                string[] resultsCommandStatus = HttpPost(urlCommandStatus, statusContent, robot.Name, robot.Password);

                if (String.IsNullOrEmpty(resultsCommandStatus[0]) || Convert.ToInt32(resultsCommandStatus[0]) >= 300)
                {
                    String error = String.Format("=================== Error Message ==================={3} Robot {1} Command status FAILED: status code: {0} {3}-------------------- Response Content --------------------{3} {2} {3}-------------------- End of Response Content --------------------{3}=================== End of Error Message ==================="
                    , resultsCommandStatus[0], robot.Name, resultsCommandStatus[1]
                    , NEWLINE) + NEWLINE;
                    MessageGenerated(error, RobotMessageType.CommandStatus);

                    return false;
                }

                String msg = GetTimeStampInRTF() + string.Format(@"{0} Command Status for command [STOP] delivered.", robot.Name) + NEWLINE;
                MessageGenerated(msg, RobotMessageType.CommandStatus);
            }

            /* Dispatch user logff */
            string contentSignoffData = JsonConvert.SerializeObject(new
            {
                access_group = "Torrovio-Robot-Signoff",
                data = new
                {
                    queue_processor_rule_name = "pyStartCase"
                }
            });
            String urlSignoff = Settings.UrlCombine(Settings.RobotManagerUrl, Settings.EndpointSignoff);
            // The signoff body names the same queue processor rule as the heartbeat.
            string[] resultsSignoff = HttpPost(urlSignoff, contentSignoffData, robot.Name, robot.Password);

            bool isError = String.IsNullOrEmpty(resultsSignoff[0]) || Convert.ToInt32(resultsSignoff[0]) >= 300;

            String statusText;
            if (isError) statusText = "Failed";
            else statusText = "Succeeded";

            String statusMsg = GetTimeStampInRTF() + string.Format(@"{0} Heartbeat: {1}s Poll: {2}s -- Robot Signoff {3}", robot.Name, robot.HeartbeatIntSec(), robot.WorkPollingIntSec(), statusText) + NEWLINE;
            MessageGenerated(statusMsg, RobotMessageType.Registration);

            if (isError)
            {
                String msgDetail = String.Format(@"=================== Error Message ==================={2} Status code: {0} {2}-------------------- Response Content --------------------{2} {1} {2} -------------------- End of Response Content --------------------{2}=================== End of Error Message ==================="
                    , resultsSignoff[0], resultsSignoff[1]
                    , NEWLINE) + NEWLINE;
                MessageGenerated(msgDetail, RobotMessageType.Error);

                // Returning false lets ReportAndSignOff retry; in the step loops the state stays
                // Signoff and the next pass tries again.
                return false;
            }

            if (robot.IsSwitchingPackage)
            {
                /* Simulate robot service coming back up by waiting for some time */
                robot.Reset();
                // Reset is called before StartWait, so the SwitchingTime wait applies to the robot
                // in its reset state.
                robot.StartWait(mInfo.SwitchingTime * 1000);
            }

            if (robot.IsStop)
            {
                robot.Reset();
                // Called on the robot's own step, which the loops allow because they iterate over
                // a copy of the list.
                RemoveRobot(robot);
            }

            return true;
        }

        #endregion
        #region Networking
        /// <summary>
        /// Returns status code, body and ETag. On any exception it sends a FATAL message and
        /// returns three empty strings, which callers read as failure through their IsNullOrEmpty
        /// check on the status code.
        /// </summary>
        private string[] HttpGet(String url, String username, String password)
        {
            try
            {
                HttpResponseMessage response = RobotClient.HttpGet(url, username, password);

                string etag = "";
                if (response.Headers.ETag != null) etag = response.Headers.ETag.Tag;

                // Result blocks the calling thread until the body has been read.
                return new string[] { ((int)response.StatusCode).ToString(), response.Content.ReadAsStringAsync().Result, etag };
            }
            catch (Exception)
            {
                MessageGenerated(@"FATAL -- Exception on GET call", RobotMessageType.Error);
            }
            return new string[] { string.Empty, string.Empty, string.Empty };
        }

        /// <summary>
        /// Returns status code and body. On any exception it sends a FATAL message with the
        /// exception text and returns two empty strings, which callers treat as failure.
        /// </summary>
        private string[] HttpPost(String url, String content, String username, String password)
        {
            try
            {
                HttpResponseMessage response = RobotClient.HttpPost(url, content, username, password);

                // The status enum is cast to its number, e.g. NotFound becomes "404", which
                // callers parse back with Convert.ToInt32.
                return new string[] { ((int)response.StatusCode).ToString(), response.Content.ReadAsStringAsync().Result };
            }
            catch (Exception ex)
            {
                MessageGenerated("FATAL -- Exception on POST call\n" + ex.Message, RobotMessageType.Error);
            }

            return new string[] { string.Empty, string.Empty };
        }
        #endregion
    }
}
