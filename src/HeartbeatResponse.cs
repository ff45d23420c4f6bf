using Newtonsoft.Json;
using System.Collections.Generic;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Response container for heartbeat processing. Holds the associated robots returned by the server.
    /// </summary>
    /// 
    public class HeartbeatResponse
    {
        /// <summary>
        /// Get or set the associated robots with their commands.
        /// </summary>
        /// 
        [JsonProperty(PropertyName = "associated_robots")]
        public List<AssociatedRobotResponse> lstAssociatedRobotsResponse { get; set; }
    }

    /// <summary>
    /// Associated robot entry of a heartbeat response.
    /// </summary>
    public class AssociatedRobotResponse: AssociatedRobot
    {
        
        /// <summary>
        /// Get or set the command to be performed on the robot.
        /// </summary>
        /// 
        [JsonProperty(PropertyName = "command")]
        public string Command { get; set; }

    }

    /// <summary>
    /// Request container for heartbeat processing. 
    /// </summary>
    public class AssociatedRobotRequest: AssociatedRobot
    {
        /// <summary>
        /// Get or set indicator on whether associated robot runtime process is runnning.
        /// </summary>
        /// 
        [JsonProperty(PropertyName = "runtime_process_exists")]
        public bool RuntimeStatus { get; set; }
    }
}
