using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Simulates RPA service operators. Each service operator is registered together with its associated robots,
    /// then sends heartbeats at the configured interval and processes the robot commands (start/stop/kill)
    /// returned by the server. Messages are reported through <see cref="MessageGenerated"/> for display in the main form.
    /// </summary>
    public class RPAServiceSimulator
    {
        /// <summary>
        /// Random source used to generate the service operator password.
        /// </summary>
        private readonly Random mRand;
        /// <summary>
        /// Form whose RobotSimulator answers whether a robot runs and carries out start, stop and
        /// kill, and whose grid row tooltip is refreshed after each heartbeat.
        /// </summary>
        private readonly BaseForm mForm;
        /// <summary>
        /// Heartbeat threads are started with new Thread in ProcessRegistrationResponse and never
        /// added here; each loop ends on its own when IsRunning turns false.
        /// </summary>
        private readonly List<Thread> mHeartbeatWorkers;
        //// RTF line break used in the messages shown in the UI.
        private const string INTERNAL_NEWLINE = @"\line"; 
   
        /// <summary>
        /// Event Listner for putting message into UI control.
        /// </summary>
        public event SendMessageHandler MessageGenerated;

        /// <summary>
        /// Initializes the instance of the Simulator class.
        /// </summary>
        /// <param name="main"></param>
        public RPAServiceSimulator(BaseForm main)
        {
            mRand = new Random();
            mForm = main;
            mHeartbeatWorkers = new List<Thread>();
        }

        /// <summary>
        /// Registers the RPA service operator along with its associated robots. Each robot carries the load testing configuration 
        /// which consists of process time (minimum and maximum duration) and percentage of failure.
        /// </summary>
        /// <param name="rpaInfo"></param>
        public void StartSimulator(RPAServiceInfo rpaInfo)
        {
            if (string.IsNullOrEmpty(rpaInfo.RPAServiceName))
            {
                // With no service name given, it is derived from the prefix, e.g. prefix "rv"
                // gives "RV_RPASERVICEOPERATOR".
                rpaInfo.RPAServiceName = $"{rpaInfo.RobotNamePrefix}_RPAServiceOperator".ToUpperInvariant();
            }


            // The generated password is kept in SessionPassword after a successful registration
            // and then signs every heartbeat and command status call, so it must not be
            // regenerated between registration and heartbeat.
            var request = new RegistrationRequest()
            {
                ServiceOperatorId = rpaInfo.RPAServiceName,
                Password = Settings.GenerateRandomPassword(mRand)
            };

            //// Generate the associated robot name under the service operator pod using running robot pod prefix
            for (var i = 0; i < rpaInfo.RobotCount; i++)
            {
                // Robot names are the prefix plus a two digit index, e.g. prefix "rv" with three
                // robots gives RV00, RV01 and RV02; from index 100 the number simply widens to
                // three digits.
                var robotName = $"{rpaInfo.RobotNamePrefix}{i.ToString("00")}".ToUpperInvariant();
                var robot = new Robot(robotName);
                robot.DispatchUser = rpaInfo.RegOpUsername;
                robot.DispatcherPassword = rpaInfo.RegOpPassword;
                robot.ProcessMinTime = rpaInfo.ProcTimeMin;
                robot.ProcessMaxTime = rpaInfo.ProcTimeMax;
                robot.FailurePercent = rpaInfo.FailurePercentage;

                // Calling StartSimulator again for the same info, as happens after a restart, does
                // not duplicate robots, and a robot already present keeps its current
                // ApplicationStatus; the request still lists every robot.
                if (!rpaInfo.Robots.Exists(present => present.Name == robotName))
                {
                    robot.ApplicationStatus = rpaInfo.ApplicationStatus;
                    rpaInfo.Robots.Add(robot);
                }
                request.AssociatedRobots.Add(new AssociatedRobot()
                {
                    RobotId = robotName
                });
            }

            //// Registration of the service operator pod using the load testing credential
            RegisterAsync(rpaInfo, request);
        }

        /// <summary>
        /// It loops through all the available simulator processes and start the simulation as registration.
        /// </summary>
        /// <param name="infos"></param>
        public void StartSimulations(RPAServiceInfo[] infos)
        {
            foreach (var info in infos)
            {
                StartSimulator(info);
            }
        }

        /// <summary>
        /// It loops through all the available infos to stop the simulation on the respective pod when the stop button is invoked.
        /// </summary>
        /// 
        public void StopSimulations(RPAServiceInfo[] infos)
        {
            foreach (var info in infos)
            {
                // A service still registering is stopped too, which ends its retries.
                if (info.IsRunning || info.ServiceState == RPAServiceState.Registration)
                    StopSimulation(info);
            }
        }

        /// <summary>
        /// Copies the service level ApplicationStatus onto every robot; a null info or an empty
        /// robot list is a no-op.
        /// </summary>
        public void UpdateApplicationStatus(RPAServiceInfo info)
        {
            if (info != null && info.Robots.Count > 0)
            {
                info.Robots.ForEach(bot => { bot.ApplicationStatus = info.ApplicationStatus; });
            }
        }

        /// <summary>
        /// Registers the service operator on a background task and processes the result.
        /// </summary>
        /// <param name="rpaInfo"></param>
        /// <param name="request"></param>
        private void RegisterAsync(RPAServiceInfo rpaInfo, RegistrationRequest request)
        {
            // Registration runs off the UI thread, so each message is raised from a worker thread
            // and every MessageGenerated handler must marshal to the form itself.
            Task.Run(() =>
            {
                rpaInfo.ServiceState = RPAServiceState.Registration;
                var messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Registering service operator...");
                MessageGenerated?.Invoke(messg, RobotMessageType.Registration);
                try
                {
                    //// Registration of service operator pod using the load testing credentials (service operator name and password) - each pod (npe robot pod replica)
                    var response = HttpPost(
                        rpaInfo,
                        new NetworkCredential()
                        {
                            Username = rpaInfo.RegOpUsername,
                            Password = rpaInfo.RegOpPassword,
                            RPAServiceName = rpaInfo.RPAServiceName,
                        },
                        Settings.EndpointRpaRegistration,
                        request);

                    // Any status other than 200 counts as failure, including other 2xx codes; an
                    // exception is reported with status -1 so it follows the same retry path.
                    ProcessRegistrationResponse(new RegistrationResponse(request)
                    {
                        StatusCode = (int)response.StatusCode,
                        Data = response.Content.ReadAsStringAsync().Result,
                        RpaInfo = rpaInfo,
                    });
                }
                catch (Exception e)
                {
                   ProcessRegistrationResponse(new RegistrationResponse(request)
                    {
                        StatusCode = -1,
                        Data = e.ToString(),
                        RpaInfo = rpaInfo,
                    });
                }
            });
        }

        /// <summary>
        /// Returns the heartbeat interval in seconds from the profile's pyHeartbeatInterval,
        /// falling back to 30 on a non OK status or any error, including a missing or non numeric
        /// field.
        /// </summary>
        private int GetHeartbeatProfile(RPAServiceInfo rpaInfo)
        {
            var messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Get heartbeat profile...");
            MessageGenerated?.Invoke(messg, RobotMessageType.Registration);
            try
            {
                var response = HttpGet(
                     new NetworkCredential()
                     {
                         Username = rpaInfo.RegOpUsername,
                         Password = rpaInfo.RegOpPassword,
                         RPAServiceName = rpaInfo.RPAServiceName,
                     },
                     Settings.EndpointRpaProfile);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var responseContent = response.Content.ReadAsStringAsync().Result;
                    dynamic result = JsonConvert.DeserializeObject(responseContent);
                    return Convert.ToInt32(Convert.ToString(result.pyHeartbeatInterval));
                }
                else
                {
                    messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Get heartbeat profile failed.");
                    MessageGenerated?.Invoke(messg, RobotMessageType.Registration);

                    messg = FormatServerResponse(response.StatusCode.ToString(), response.Content.ReadAsStringAsync().Result);
                    MessageGenerated?.Invoke(messg, RobotMessageType.Error);
                }
            }
            catch (Exception e)
            {
                messg = FormatMessage(e.Message + $" -- Error Getting heartbeat profile. Using default value 30 secs.");
                MessageGenerated?.Invoke(messg, RobotMessageType.Registration);
            }

            return 30;
        }

        private HttpResponseMessage HttpPost(RPAServiceInfo rpaInfo, NetworkCredential creds, string url, object content)
        {
            var strContent = JsonConvert.SerializeObject(content);
            var messg = FormatMessage($"{rpaInfo.RPAServiceName} -- payload " + strContent);
            MessageGenerated?.Invoke(messg, RobotMessageType.Work);

            var rpaUrl = (string.IsNullOrWhiteSpace(Settings.RobotManagerUrlRpaService))
                ? Settings.RobotManagerUrl 
                : Settings.RobotManagerUrlRpaService;
            var uri = Settings.UrlCombine(rpaUrl, url);
            return RpaServiceClient.HttpPost(uri, strContent, creds);

        }

        private HttpResponseMessage HttpGet(NetworkCredential creds, string url)
        {
            var rpaUrl = (string.IsNullOrWhiteSpace(Settings.RobotManagerUrlRpaService))
                ? Settings.RobotManagerUrl
                : Settings.RobotManagerUrlRpaService;
            var uri = Settings.UrlCombine(rpaUrl, url);
            return RpaServiceClient.HttpGet(uri, creds);
        }

        /// <summary>
        /// Handles the registration result: retries after 30 seconds on failure, otherwise starts the heartbeat.
        /// </summary>
        /// <param name="response"></param>
        private void ProcessRegistrationResponse(RegistrationResponse response)
        {
            if (response.StatusCode != 200)
            {
                var messg = FormatMessage($"{response.RpaInfo.RPAServiceName} -- Robot: {response.RpaInfo.RobotNamePrefix} -- Registration Failed on POST");
                MessageGenerated?.Invoke(messg, RobotMessageType.Registration);
                var content = FormatServerResponse(response.StatusCode.ToString(), response.Data);
                MessageGenerated?.Invoke(content, RobotMessageType.Error);

                messg = FormatMessage($"{response.RpaInfo.RPAServiceName} Robot: {response.RpaInfo.RobotNamePrefix} -- Retrying again after 30 seconds...");
                MessageGenerated?.Invoke(messg, RobotMessageType.Registration);

                // The retry blocks this pool thread for 30 seconds and then registers again on a
                // new task; only a stop requested meanwhile ends the retry chain.
                Thread.Sleep(30000);
                if (response.RpaInfo.ServiceState == RPAServiceState.Stopping || response.RpaInfo.ServiceState == RPAServiceState.Stopped)
                {
                    response.RpaInfo.ServiceState = RPAServiceState.Stopped;
                }
                else
                    //// If the service pod fails to register with error status - ex: network failure then try again for that pod.
                    RegisterAsync(response.RpaInfo, response.Request);
            }
            else
            {
                //// Service operator registration is successful, send this service operator's pod heartbeat.
                var messg = FormatMessage($"{response.RpaInfo.RPAServiceName} -- Registration Succeeded");
                MessageGenerated?.Invoke(messg, RobotMessageType.Registration);
                // A stop requested while the registration was under way keeps the service stopped.
                if (response.RpaInfo.ServiceState == RPAServiceState.Stopping || response.RpaInfo.ServiceState == RPAServiceState.Stopped)
                    return;

                // An interval already set on the info is kept, so the profile is only fetched when
                // it is zero.
                if (response.RpaInfo.HeartbeatInterval == 0)
                {
                    response.RpaInfo.HeartbeatInterval = GetHeartbeatProfile(response.RpaInfo);
                }

                // Store the service operator's password for sending heartbeat
                response.RpaInfo.SessionPassword = response.Request.Password;

                // Bot server and service is up and running
                response.RpaInfo.IsRunning = true;
                // A dedicated thread is used because the loop sleeps for the whole interval each
                // round and would otherwise hold a pool thread.
                var thread = new Thread(SendHeartbeat);
                thread.Start(response.RpaInfo);
            }
        }

        /// <summary>
        /// Runs until IsRunning is false, or until the service registers again with a new password,
        /// as after a stop and a start within one interval; a stop takes effect only at the next
        /// check, which may be up to one interval later.
        /// </summary>
        private void SendHeartbeat(object rpaInfoObject)
        {
            string messg;
            var rpaInfo = (RPAServiceInfo)rpaInfoObject;
            var sessionPassword = rpaInfo.SessionPassword;
            rpaInfo.ServiceState = RPAServiceState.Heartbeat;
            //// This while loop sends the heartbeat request of the pod with heartbeat frequency of x seconds while it is running
            while (rpaInfo.IsRunning && rpaInfo.SessionPassword == sessionPassword)
            {                
                messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Sending heartbeat...");
                MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);

                //// Prepare the heartbeat collection of associated robot individually under the pod using the pod's service operator and using it's robot name (ex: RV - pod name), (RV01 - robot name)
                var heartbeatRequest = PrepareHeartbeatPayload(rpaInfo);
                HttpResponseMessage response = null;
                try
                {
                    response = HttpPost(rpaInfo,
                                 new NetworkCredential()
                                 {
                                     Username = rpaInfo.RPAServiceName,
                                     Password = rpaInfo.SessionPassword,
                                     RPAServiceName = rpaInfo.RPAServiceName,
                                 },
                                 Settings.EndpointRpaHeartbeat,
                                 heartbeatRequest);


                    // Both 200 and 201 are accepted for a heartbeat, unlike registration which
                    // needs exactly 200.
                    if (!(response.StatusCode == System.Net.HttpStatusCode.Created || response.StatusCode == System.Net.HttpStatusCode.OK))
                    {
                        messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Heartbeat: {rpaInfo.HeartbeatInterval}s -- Send Heartbeat Failed");
                        MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);

                        var content = FormatServerResponse(response?.StatusCode.ToString(), response.Content.ReadAsStringAsync().Result);
                        MessageGenerated?.Invoke(content, RobotMessageType.Error);
                    }
                    else
                    {
                        messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Heartbeat: {rpaInfo.HeartbeatInterval}s -- Send Heartbeat {response.Content.ReadAsStringAsync().Result} Response Success");
                        MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);

                        //// Process the heartbeat response  which has associated robots name with respective robot (command) for processing actions 
                        var strResponse = response.Content.ReadAsStringAsync().Result;
                        // Any text after the last closing brace is dropped before parsing; a body
                        // with no brace yields an empty string and deserializes to null, which
                        // fails in ProcessRobotCommands and lands in the catch below.
                        strResponse = strResponse.Substring(0, strResponse.LastIndexOf('}') + 1);
                        var heartbeatResponseObj = JsonConvert.DeserializeObject<HeartbeatResponse>(strResponse);
                        ProcessRobotCommands(rpaInfo, heartbeatResponseObj);
                    }
                }
                catch (Exception e)
                {
                    messg = FormatMessage($"{rpaInfo.RobotNamePrefix} -- Heartbeat: {rpaInfo.HeartbeatInterval}s -- Send Heartbeat Failed");
                    MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);

                    messg = FormatError($"Service Operator: {rpaInfo.RPAServiceName}, Status Code: {response?.StatusCode}. {e.Message}");
                    MessageGenerated?.Invoke(messg, RobotMessageType.Error);
                }
                // Checked again here so a stop during the request ends the loop without refreshing
                // the tooltip or sleeping.
                if (!rpaInfo.IsRunning)
                    return;

                mForm.UpdateToolTip(rpaInfo.RowIndex, mForm.RobotSimulator.GetRobotsStatus(rpaInfo.Robots));

                //// Delay the heartbeat for the pod as per the heartbeat interval received to this pod
                messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Next heartbeat is at [" + DateTime.Now.AddSeconds(rpaInfo.HeartbeatInterval).TimeOfDay.ToString() + "]");
                MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);

                //// Suspend the heartbeat transiently for the pod as per the heartbeat interval
                Thread.Sleep(rpaInfo.HeartbeatInterval * 1000);
            }
        }

        /// <summary>
        /// Builds the heartbeat payload with the runtime status of each associated robot of the pod.
        /// </summary>
        /// <param name="rpaInfo"></param>
        /// <returns></returns>
        private HeartbeatRequest PrepareHeartbeatPayload(RPAServiceInfo rpaInfo)
        {
            var heartbeatRequestObj = new HeartbeatRequest();
            heartbeatRequestObj.AssociatedRobotsRequestCollection = new List<AssociatedRobotRequest>();
            foreach (var bot in rpaInfo.Robots)
            {
                    heartbeatRequestObj.AssociatedRobotsRequestCollection.Add(new AssociatedRobotRequest() {
                        RuntimeStatus = mForm.RobotSimulator.IsRobotRunning(bot),
                        RobotId = bot.Name
                    });
            }

            return heartbeatRequestObj;
        }

        private void ProcessRobotCommands(RPAServiceInfo rpaInfo, HeartbeatResponse heartbeatResponseObj)
        {
            // A response without an associated_robots array leaves the list null, so this throws
            // and is reported by the heartbeat loop's catch.
            if (heartbeatResponseObj.lstAssociatedRobotsResponse.Count > 0)
            {
                //// Set RPA Info service operator details for the session of active robot child process
                mForm.RobotSimulator.SetRPAInfoForSession(rpaInfo);

                //// Process the command of each robot of the pod  
                foreach (var robot in heartbeatResponseObj.lstAssociatedRobotsResponse)
                {
                    // Commands are matched case insensitively, so "START" and "Start" both count
                    // as start; a null command throws and aborts the remaining robots of this
                    // response.
                    var robotCommand = robot.Command.ToLowerInvariant();
                    switch (robotCommand)
                    {
                        case "start":
                            // The delivered status is posted before the robot is actually started,
                            // and only for start commands.
                            SendCommandStatus(rpaInfo, robot, string.Empty);
                            ProcessCommand(robotCommand, rpaInfo, robot, mForm.RobotSimulator.AddRobot);
                            break;
                        case "stop":
                        case "kill":
                            ProcessCommand(robotCommand, rpaInfo, robot, mForm.RobotSimulator.RemoveRobot);
                            break;
                        default:
                            var messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Robot {robot.RobotId}: Invalid command [{robot.Command}]");
                            MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);
                            break;
                    }
                }
            }
            else
            {
                var messg = FormatMessage($"{rpaInfo.RPAServiceName} -- No associated robots received");
                MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);
            }
        }

        private string GetTimeStampInRTF()
        {
            return string.Format(@"\b" + "@{0:HH:mm:ss} Service Operator ", DateTime.Now) + "\\b0";
        }

        private string ConvertContentToBoldInRTF(string messg)
        {
            return string.Format(@"\b" + "@{0:HH:mm:ss} Service Operator ", DateTime.Now) + "\\b0";
        }

        /// <summary>
        /// Start and stop call the invoker with false, so a stopped robot reports its work and
        /// signs off; kill calls it with true and drops the robot at once.
        /// </summary>
        private void ProcessCommand(string command, RPAServiceInfo rpaInfo, AssociatedRobotResponse robot, Action<Robot, bool> commandInvoker)
        {
            string messg;
            try
            {
                // A robot id from the server that is not among this service's robots gives null,
                // which is passed on to the invoker as is.
                var bot = rpaInfo.Robots.FirstOrDefault(r => r.Name == robot.RobotId);
                messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Robot {robot.RobotId}: Processing command [{robot.Command}]");
                MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);

                if (command == "kill")
                    commandInvoker(bot, true);
                else if (command == "start" || command == "stop")
                    commandInvoker(bot, false);

                messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Robot {robot.RobotId}: [{robot.Command}] command processed");
                MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);
            }
            catch (Exception ex)
            {
                messg = FormatError($"{rpaInfo.RPAServiceName} -- Robot {robot.RobotId}: [{robot.Command}]. {ex.Message}");
                MessageGenerated?.Invoke(messg, RobotMessageType.Heartbeat);
            }
        }

        private string FormatMessage(string message)
        {
            return GetTimeStampInRTF() + message + INTERNAL_NEWLINE;
        }

        private string FormatError(string message)
        {
            return $@"{INTERNAL_NEWLINE}=================== Error Message ==================="
                + $@"{INTERNAL_NEWLINE}" + message
                + $@"{INTERNAL_NEWLINE}================= End of Error Message =============="
                + $@"{INTERNAL_NEWLINE}";
        }

        private string FormatServerResponse(string statusCode, string content)
        {
            return $@"Status code: {statusCode}"
                + $@"{INTERNAL_NEWLINE}-------------------- Response Content --------------------"
                + $@"{INTERNAL_NEWLINE}" + content
                + $@"{INTERNAL_NEWLINE}----------------- End of Response Content ----------------"
                + $@"{INTERNAL_NEWLINE}";
        }

        private void SendCommandStatus(RPAServiceInfo rpaInfo, AssociatedRobotResponse robot, string error)
        {
            try
            {
                // An empty error reports "delivered", any other text reports "NotDelivered"
                // together with that text.
                var payload = new { robot_id = robot.RobotId, command = robot.Command, status = string.IsNullOrEmpty(error) ? "delivered" : "NotDelivered", error = error };
                var messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Robot {robot.RobotId}: [{robot.Command}] Sending command status");
                MessageGenerated?.Invoke(messg, RobotMessageType.CommandStatus);
                var response = HttpPost(rpaInfo,
                            new NetworkCredential()
                            {
                                Username = rpaInfo.RPAServiceName,
                                Password = rpaInfo.SessionPassword,
                                RPAServiceName = rpaInfo.RPAServiceName,
                            },
                             Settings.EndpointRpaCommandStatus,
                            payload);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Robot {robot.RobotId}: [{robot.Command}] Command status: '{payload.status}' success");
                    MessageGenerated?.Invoke(messg, RobotMessageType.CommandStatus);
                }
                else
                {
                    messg = FormatMessage($"{rpaInfo.RPAServiceName} -- Robot {robot.RobotId}: [{robot.Command}] Command status: '{payload.status}' failure");
                    MessageGenerated?.Invoke(messg, RobotMessageType.CommandStatus);

                    var content = FormatServerResponse(response.StatusCode.ToString(), response.Content.ReadAsStringAsync().Result);
                    MessageGenerated?.Invoke(content, RobotMessageType.CommandStatus);
                }
            }
            catch (Exception ex)
            {
                var messg = FormatError($"{rpaInfo.RPAServiceName} -- Robot {robot.RobotId}: [{robot.Command}]. {ex.Message}");
                MessageGenerated?.Invoke(messg, RobotMessageType.CommandStatus);
            }

        }

        /// <summary>
        /// Stop only the heartbeat loop of the pod selected (independent pod service).
        /// The heartbeat loop ends once its current interval has elapsed.
        /// </summary>
        public void StopSimulation(RPAServiceInfo rpaInfo)
        {
            // The state before stopping is kept only to choose which message panel shows the stop
            // notice.
            var serviceState = rpaInfo.ServiceState;
            // Bot server and service is to be stopped 
            rpaInfo.ServiceState = RPAServiceState.Stopping;
            MessageGenerated?.Invoke(FormatMessage($"{rpaInfo.RPAServiceName} -- Stopped"), serviceState == RPAServiceState.Heartbeat ? RobotMessageType.Heartbeat : RobotMessageType.Registration);
            // Reset is expected to clear IsRunning, which is what ends the heartbeat loop and
            // makes a pending registration retry stop.
            rpaInfo.Reset();
            rpaInfo.ServiceState = RPAServiceState.Stopped;
        }
    }
}
