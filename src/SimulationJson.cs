using Newtonsoft.Json;

namespace RpaRobotSimulator
{
    /// <summary>
    /// DTO object that reflects json schema to deserialize
    /// </summary>
    public class SimulationJson
    {
        /// <summary>
        /// List of robot that we want to start
        /// </summary>
        [JsonProperty("RobotSimulation")]
        public RobotSimulationInfo[] RobotSimulations { get; set; }

        /// <summary>
        /// Rule to perform registration/signoff/heartbeat for robot
        /// </summary>
        [JsonProperty("RobotService")]
        public RPAServiceInfo[] RobotServices { get; set; }

        /// <summary>
        /// Rule to perform add/remove/reprioritize request
        /// </summary>
        [JsonProperty("QueueManagement")]
        public QueueManagementInfo[] QueueManagementProfiles { get; set; }
    }
}
