/*
 * Base window that owns the simulation profile lists (robot simulations, RPA services and
 * queue-management profiles) as binding lists, and loads and saves them together as one indented
 * JSON document through Newtonsoft.Json. Loading replaces all three lists and resets the run state
 * that a saved file carries. Saving writes either the current lists or a SimulationJson built by
 * the caller, and picks a fresh robots*.sim name when no path is given. Errors in either direction
 * are shown in a message box rather than thrown. The remaining classes are JSON shapes for
 * case-type and workbasket lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace RpaRobotSimulator
{
    public class BaseForm : Form
    {
        /// <summary>
        /// Only the queue manager is created in the constructor; this field and
        /// mRpaServiceSimulator stay null unless a subclass assigns them, and ActivityLog checks
        /// each for null before subscribing.
        /// </summary>
        protected RobotSimulator mRobotSimulator;
        protected QueueManager mQueueManager;
        protected RPAServiceSimulator mRpaServiceSimulator;
        protected BindingList<QueueManagementInfo> mQueueManagementList;
        protected BindingList<RPAServiceInfo> mRpaServiceSimList;
        protected BindingList<RobotSimulationInfo> mRobotSimList;

        public RobotSimulator RobotSimulator 
        {
            get { return mRobotSimulator; }
        }

        public QueueManager QueueManager
        {
            get { return mQueueManager; }
        }

        public RPAServiceSimulator RpaServiceSimulator
        {
            get { return mRpaServiceSimulator; }
        }

        public BindingList<QueueManagementInfo> QueueManagementList
        {
            get { return mQueueManagementList; }
        }
  
        /// <summary>
        /// A relative name, so file calls resolve it against the process's current directory.
        /// </summary>
        protected string mDefaultSimFile = "default_profile.sim";

        public BaseForm()
        {
            mRobotSimList = new BindingList<RobotSimulationInfo>();
            mQueueManagementList = new BindingList<QueueManagementInfo>();
            mRpaServiceSimList = new BindingList<RPAServiceInfo>();
            mQueueManager = new QueueManager();
        }

        /// <summary>
        /// A missing file returns silently and leaves the lists as they were; a read failure is
        /// shown and also leaves them untouched.
        /// </summary>
        protected void LoadJsonFile(string path)
        {
            if (!File.Exists(path))
                return;

            string jsonString;
            try
            {
                jsonString = File.ReadAllText(path);
            }
            catch (Exception e)
            {
                MessageBoxEx.Show(this, e.ToString());
                return;
            }

            // All three lists are replaced under the lock on mRobotSimList. If deserializing or
            // adding fails after a Clear, the lists keep whatever was added before the failure,
            // and the error is shown.
            lock (mRobotSimList)
            {
                try
                {
                    SimulationJson jsonObject = JsonConvert.DeserializeObject<SimulationJson>(jsonString);
                    // An empty file, or one holding only null, is a read error like any other.
                    if (jsonObject == null)
                        throw new JsonSerializationException("The file holds no simulations: " + path);
                    mRobotSimList.Clear();
                    if (jsonObject.RobotSimulations != null)
                    {
                        foreach (RobotSimulationInfo info in jsonObject.RobotSimulations)
                        {
                            // Run state is not carried over from the file: each loaded simulation
                            // starts stopped and with no handle.
                            info.IsRunning = false;
                            info.SimulationHanldeId = null;
                            mRobotSimList.Add(info);
                        }
                    }

                    mRpaServiceSimList.Clear();
                    if (jsonObject.RobotServices != null)
                    {
                        foreach (RPAServiceInfo service in jsonObject.RobotServices)
                        {
                            // Services come back stopped, with an empty robot list and this form
                            // as their parent.
                            service.IsRunning = false;
                            service.Robots.Clear();
                            service.Parent = this;
                            mRpaServiceSimList.Add(service);
                        }
                    }

                    // Queue profiles are taken as stored, with nothing reset.
                    mQueueManagementList.Clear();
                    if (jsonObject.QueueManagementProfiles != null)
                    {
                        foreach (QueueManagementInfo item in jsonObject.QueueManagementProfiles)
                        {
                            mQueueManagementList.Add(item);
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBoxEx.Show(this, e.ToString());
                }
            }
        }

        protected void SaveJsonFile(string path)
        {
            // With no path, the first free name in the current directory is used: robots.sim, then
            // robots1.sim, robots2.sim and so on. For example, if robots.sim and robots1.sim
            // exist, the loop runs twice and the file is robots2.sim.
            if (string.IsNullOrEmpty(path))
            {
                string dir = Directory.GetCurrentDirectory();
                string name = "robots";
                string extension = ".sim";
                int i = 1;
                path = Path.Combine(dir, name + extension);
                while (File.Exists(path))
                {
                    path = Path.Combine(dir, name + i + extension);
                    i++;
                }
            }

            // Serialization runs before any write, so a serialization error leaves the target file
            // untouched; WriteAllText replaces an existing file whole.
            string jsonString = "";
            try
            {
                SimulationJson jsonObject = new SimulationJson();
                jsonObject.RobotSimulations = mRobotSimList.ToArray();
                jsonObject.RobotServices = mRpaServiceSimList.ToArray();
                jsonObject.QueueManagementProfiles = mQueueManagementList.ToArray();
                jsonString = JsonConvert.SerializeObject(jsonObject, Formatting.Indented);
            }
            catch (Exception e)
            {
                MessageBoxEx.Show(this, e.ToString());
                return;
            }

            try
            {
                File.WriteAllText(path, jsonString);
            }
            catch (Exception e)
            {
                MessageBoxEx.Show(this, e.ToString());
            }
        }

        /// <summary>
        /// Same naming and error rules as the other overload, but writes the given object instead
        /// of the form's lists.
        /// </summary>
        protected void SaveJsonFile(string path, SimulationJson jsonObject)
        {
            if (string.IsNullOrEmpty(path))
            {
                string dir = Directory.GetCurrentDirectory();
                string name = "robots";
                string extension = ".sim";
                int i = 1;
                path = Path.Combine(dir, name + extension);
                while (File.Exists(path))
                {
                    path = Path.Combine(dir, name + i + extension);
                    i++;
                }
            }

            string jsonString = "";
            try
            {
                jsonString = JsonConvert.SerializeObject(jsonObject, Formatting.Indented);
            }
            catch (Exception e)
            {
                MessageBoxEx.Show(this, e.ToString());
                return;
            }

            try
            {
                File.WriteAllText(path, jsonString);
            }
            catch (Exception e)
            {
                MessageBoxEx.Show(this, e.ToString());
            }
        }

        /// <summary>
        /// These hooks do nothing in the base form, so calling them has no effect unless a subclass
        /// overrides them.
        /// </summary>
        public virtual void UpdateToolTip(int rowIndex, Dictionary<string, string> data)
        { }

        public virtual void UpdateRPAGrid()
        { }

        public virtual void UpdateRowEditability(int index)
        { }
    }

    /// <summary>
    /// Maps a JSON object whose caseTypes array holds the case types.
    /// </summary>
    public class CaseDataDTO
    {
        [JsonProperty("caseTypes")]
        public CaseData[] CaseTypes
        {
            get;
            set;
        }
    }

    public class CaseData
    {
        [JsonProperty("CanCreate")]
        public string CanCreate
        {
            get;
            set;
        }

        [JsonProperty("ID")]
        public string Id
        {
            get;
            set;
        }

        [JsonProperty("name")]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Returning Id makes list controls and string conversions show the case type's ID, not its
        /// name.
        /// </summary>
        public override string ToString()
        {
            return Id;
        }
    }

    /// <summary>
    /// Reads a JSON object whose pxResults array holds one entry per workbasket, each naming it in
    /// pyWorkBasket.
    /// </summary>
    public class WorkbasketDTO
    {
        [JsonProperty("pxResults")]
        public Workbasket[] Workbaskets
        {
            get;
            set;
        }
    }

    public class Workbasket
    {
        [JsonProperty("pyWorkBasket")]
        public string Name
        {
            get;
            set;
        }
    }
}
