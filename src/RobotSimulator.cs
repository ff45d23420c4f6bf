/*
 * Runs simulated robots through RobotSession objects and forwards all their messages to one
 * MessageGenerated event. Each StartSimulation builds its own session and stores it under a
 * generated handle id. It writes that id into the info object and runs the session's loop on a new
 * thread. StopSimulation, StopSimulations and Shutdown reach those loops through the dictionary. A
 * separate runtime session, created in the constructor, takes robots that are added one at a time.
 * In synchronous mode, the first AddRobot call starts that session's loop thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;

namespace RpaRobotSimulator
{
    public class RobotSimulator
    {
        /// <summary>
        /// Maps each handle id to its session. StartSimulation adds entries, and only
        /// StopSimulation and StopSimulations remove them.
        /// </summary>
        private Dictionary<string, RobotSession> mRobotSessions;

        private Random mRand;
        public event SendMessageHandler MessageGenerated;

        private RobotSession mRPARuntimeSession;
        public RobotSession RPARuntimeSession { get => mRPARuntimeSession; }

        /// <summary>
        /// Set by the first synchronous AddRobot and never reset. Later calls therefore reuse the
        /// running loop instead of starting another thread.
        /// </summary>
        private Thread mRPARobotWorker = null;

        private BaseForm mParent;

        public RobotSimulator(BaseForm main)
        {
            mParent = main;
            mRobotSessions = new Dictionary<string, RobotSession>();
            mRand = new Random();
            // The runtime session's messages also pass through SendMessage, so subscribers get
            // messages from every session on one event.
            mRPARuntimeSession = new RobotSession(main);
            mRPARuntimeSession.MessageGenerated += SendMessage;
             
        }

        public void StartSimulation(RobotSimulationInfo info, int seedOffset = 0)
        {
            // A set handle marks the info as already running, so a second start returns without
            // creating another session.
            if (!string.IsNullOrEmpty(info.SimulationHanldeId))
                return;   // Something wrong when calling this function.

            RobotSession robotSession = new RobotSession(mParent, info, seedOffset);
            robotSession.MessageGenerated += SendMessage;
            // The handle is the work basket plus a random five-digit number, drawn again while a
            // simulation on the same basket holds it.
            string id;
            do
                id = info.WorkBasket + "-" + mRand.Next(10000, 100000);
            while (mRobotSessions.ContainsKey(id));
            mRobotSessions.Add(id, robotSession);
            info.SimulationHanldeId = id;

            // The loop runs on its own thread, so this call returns at once. The thread object is
            // not kept, so stopping has to go through the session.
            Thread workerThread = new Thread(new ThreadStart(robotSession.StartLoopThroughRobots));
            workerThread.Start();
        }

        public void SetRPAInfoForSession(RobotSimulationInfo info)
        {
            mRPARuntimeSession.Info = info;
        }

        public void AddRobot(Robot robot, bool isKill = false)
        {
            // In synchronous mode the runtime session's loop is started here on first use;
            // otherwise the robot is only handed to the session.
            if (Settings.IsSynchronous)
            {
                if (mRPARobotWorker == null)
                { 
                    mRPARobotWorker = new Thread(new ThreadStart(mRPARuntimeSession.StartLoopThroughRobots));
                    mRPARobotWorker.Start();
                }
            }
            mRPARuntimeSession.AddRobot(robot);
        }

        public void RemoveRobot(Robot robot, bool isKill = false)
        {
            if (mRPARuntimeSession != null)
            {
                 mRPARuntimeSession.RemoveRobot(robot, isKill);
            }
        }

        public Dictionary<string, string> GetRobotsStatus(IList<Robot> robots)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            if (mRPARuntimeSession != null)
            {
                data = mRPARuntimeSession.GetRobotsStatus(robots);
            }
            return data;
        }

        public bool IsRobotRunning(Robot robot)
        {
            if (mRPARuntimeSession != null)
            {
                return mRPARuntimeSession.IsRobotRunning(robot);
            }
            else
                return false;
        }

        public void StartSimulations(RobotSimulationInfo[] infos)
        {
            int seedOffset = 1000; // Offset seed a bit for every robot simulation case so they don't start at the same time
            foreach (var simInfo in infos)
            {
                StartSimulation(simInfo, seedOffset);
                // With three infos, the sessions get seed offsets of 1000, 2000 and 3000.
                seedOffset += 1000;
            }
        }

        public void Shutdown()
        {
            if (mRobotSessions == null)
                return;

            // Stops only the sessions in the dictionary, not the runtime session. Entries and the
            // handle ids in the info objects are left in place.
            foreach (var worker in mRobotSessions.Values)
                worker.StopLoopThroughRobots();
        }

        public void StopSimulation(RobotSimulationInfo info)
        {
            if (string.IsNullOrEmpty(info.SimulationHanldeId))
                return;

            RobotSession robotSession;
            if (mRobotSessions.TryGetValue(info.SimulationHanldeId, out robotSession))
            {
                robotSession.StopLoopThroughRobots();
                // Removing the entry and clearing the handle lets the same info object be started
                // again.
                mRobotSessions.Remove(info.SimulationHanldeId);
                info.SimulationHanldeId = string.Empty;
            }
        }

        public void StopSimulations(RobotSimulationInfo[] infos)
        {
            // Applies the same steps as StopSimulation to each info. Infos with no handle, or with
            // a handle not in the dictionary, are skipped.
            foreach (var simInfo in infos)
            {
                if (string.IsNullOrEmpty(simInfo.SimulationHanldeId))
                    continue;

                RobotSession robotSession;
                if (mRobotSessions.TryGetValue(simInfo.SimulationHanldeId, out robotSession))
                {
                    robotSession.StopLoopThroughRobots();
                    mRobotSessions.Remove(simInfo.SimulationHanldeId);
                    simInfo.SimulationHanldeId = string.Empty;
                }
            }
        }

        public void SendMessage(string message, RobotMessageType type)
        {
            // Null when nothing has subscribed, and the message is then dropped.
            if (MessageGenerated != null)
                MessageGenerated(message, type);
        }

    }

}
