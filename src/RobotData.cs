/*
 * Holds the settings for two kinds of simulated work: a queue of cases, and a group of robots on a
 * work basket. Each class has an IsReady check that validates those settings, and both start with
 * IsRunning false. RobotSimulator writes SimulationHanldeId when a simulation starts and clears it
 * when the simulation stops.
 */
namespace RpaRobotSimulator
{
    public class QueueManagementInfo
    {
        public int DesiredCaseCountMax { get; set; }
        public int DesiredCaseCountMin { get; set; }
        public string QueueName { get; set; }

        public string CaseId { get; set; }
        public bool IsRunning { get; set; }
        public int CurrentCaseCount { get; set; }
        public int ProcessMinTime { get; set; }
        public int ProcessMaxTime { get; set; }
        public int FailurePercent { get; set; }

        public QueueManagementInfo()
        {
            IsRunning = false;
        }

        public bool IsReady()
        {
            // Both bounds must be positive and in order. Equal values such as 5 and 5 pass, while
            // a Max of 3 with a Min of 5 fails.
            if (DesiredCaseCountMin <= 0 || DesiredCaseCountMax <= 0 || DesiredCaseCountMax < DesiredCaseCountMin)
                return false;

            if (string.IsNullOrWhiteSpace(QueueName))
                return false;

            return true;
        }

    }

    public class RobotSimulationInfo
    {
        public int RobotCount { get; set; }
        public string RobotNamePrefix { get; set; }

        public string WorkBasket { get; set; }

        public int ProcTimeMin { get; set; }
        public int ProcTimeMax { get; set; }

        public int FailurePercentage { get; set; }

        public bool IsRunning { get; set; }

        /// <summary>
        /// Empty while no simulation runs. StartSimulation returns early while it holds a value,
        /// and StopSimulation sets it back to empty.
        /// </summary>
        public string SimulationHanldeId { get; set; }

        public string StartupPackage { get; set; }
        public string StartupConfig { get; set; }

        public int SwitchingTime { get; set; }

        public RobotSimulationInfo()
        {
            IsRunning = false;
        }

        public bool IsReady()
        {
            // At least one robot is needed.
            if (RobotCount <= 0)
                return false;

            if (string.IsNullOrWhiteSpace(RobotNamePrefix))
                return false;

            if (string.IsNullOrWhiteSpace(WorkBasket))
                return false;

            // Zero is accepted for both times, so 0 and 0 passes. A minimum above the maximum,
            // such as 10 and 5, fails.
            if (ProcTimeMin < 0 || ProcTimeMax < 0 || ProcTimeMin > ProcTimeMax)
                return false;

            return true;
        }
    }
}
