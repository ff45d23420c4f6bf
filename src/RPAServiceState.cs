using System;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Enum to store each state for RPAService
    /// </summary>
    public enum RPAServiceState
    {
        /// <summary>
        /// Lifecycle of the RPA service from registration through to stopped.
        /// </summary>
        Registration,
        Heartbeat,
        Stopping,
        Stopped
    }
}
