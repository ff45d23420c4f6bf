using Newtonsoft.Json;

namespace RpaRobotSimulator
{
    /// <summary>
    /// This DTO object is used to deserialize a settings file used to start up the simulator
    /// </summary>
    public class SettingsFileDto
    {
        /// <summary>
        /// Torrovio Url
        /// </summary>
        [JsonProperty("url")]
        public string Url { get; set; }

        /// <summary>
        /// Torrovio Rpa service Url
        /// </summary>
        [JsonProperty("rpa_service_url")]
        public string UrlRpaService { get; set; }
        /// <summary>
        /// Robot user name
        /// </summary>
        [JsonProperty("robot_username")]
        public string RobotUsername { get; set; }

        /// <summary>
        /// Robot password
        /// </summary>
        [JsonProperty("robot_password")]
        public string RobotPassword { get; set; }

        /// <summary>
        /// Queue user name
        /// </summary>
        [JsonProperty("queue_username")]
        public string QueueUsername { get; set; }

        /// <summary>
        /// Queue password
        /// </summary>
        [JsonProperty("queue_password")]
        public string QueuePassword { get; set; }

        /// <summary>
        /// Basic or Kerberos, default Basic
        /// </summary>
        [JsonProperty("authentication_mode")]
        public string AuthenticationMode { get; set; }

        /// <summary>
        /// Default registration version = v2
        /// </summary>
        [JsonProperty("api_registration_version")]
        public string ApiRegistrationVersion { get; set; }
        /// <summary>
        /// Default Api heartbeat version = v2
        /// </summary>
        [JsonProperty("api_heartbeat_version")]
        public string ApiHeartbeatVersion { get; set; }

        /// <summary>
        /// Default Api signoff version = v2
        /// </summary>
        [JsonProperty("api_signoff_version")]
        public string ApiSignoffVersion { get; set; }

        /// <summary>
        /// Default Agent profile version = v2
        /// </summary>
        [JsonProperty("api_profile_version")]
        public string ApiProfileVersion { get; set; }


        /// <summary>
        /// Proxy URL.Optional
        /// </summary>
        [JsonProperty("proxy_url")]
        public string ProxyServer { get; set; }


        /// <summary>
        /// Proxy port number.Optional
        /// </summary>
        [JsonProperty("proxy_port")]
        public string Port { get; set; }


        /// <summary>
        /// Flag to use proxy or not
        /// </summary>
        [JsonProperty("use_proxy")]
        public bool UseProxy { get; set; }
    }
}
