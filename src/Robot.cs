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

}
