using System;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Enum to store each step of the robot.
    /// </summary>
    public enum RobotState
    {
        /// <summary>
        /// Registration is the first member and therefore default(RobotState). A new Robot and
        /// Robot.Reset both start here, and the remaining steps follow the order of one case from
        /// assignment to signoff.
        /// </summary>
        Registration,
        GetAssignment,
        GetCase,
        ReportResult,
        WaitBeforeSignoff,
        Signoff,
    }

    /// <summary>
    /// Enum to store each type of message sent to AutomationInfo
    /// </summary>
    public enum RobotMessageType
    {
        /// <summary>
        /// Each message sent through SendMessageHandler is tagged with one of these so the receiver
        /// can tell the kinds apart.
        /// </summary>
        Heartbeat,
        Polling,
        Work,
        Registration,
        CommandStatus,
        QueueManagement,
        Error
    };

    /// <summary>
    /// Delegate that allows background threads to update case level
    /// </summary>
    /// <param name="QueueName"></param>
    /// <param name="curCount"></param>
    public delegate void UpdateCaseCountHandler(string QueueName, int curCount);

    /// <summary>
    /// Delegate that allows background threads to send message to Automation info
    /// </summary>
    /// <param name="message"></param>
    public delegate void SendMessageHandler(string message, RobotMessageType type);

    /// <summary>
    /// Delegate that allows report operation to main UI
    /// </summary>
    /// <param name="message"></param>
    public delegate void ReportAddCaseResultHandler(string message);

    /// <summary>
    /// Authn mode
    /// </summary>
    public enum ServerAuthMode
    {
        /// <summary>
        /// The explicit values fix Basic as 0, the default of the enum. Reordering the members will
        /// not change it.
        /// </summary>
        Basic = 0,
        Kerberos = 1,
    }
}
