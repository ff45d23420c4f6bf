using Newtonsoft.Json;
using System.Collections.Generic;

namespace RpaRobotSimulator
{
   /// <summary>
   /// State of one simulated RPA service and its robots; setters that affect the grid ask the
   /// parent form to refresh it.
   /// </summary>
   public class RPAServiceInfo : RobotSimulationInfo
   {
      private string    mRpaServiceName;
      private bool      mIsRunning;

      public RPAServiceInfo()
      {
         this.ServiceState = RPAServiceState.Stopped;
      }

      [JsonIgnoreAttribute]
      public BaseForm          Parent                     { get; set; }
      public int               RowIndex                   { get; set; }

      /// <summary>
      /// Robot manager issues a password at registration used to authenticate subsequent requests.
      /// </summary>
      public string            SessionPassword            { get; set; }
      public string            RPAServiceName  
      {
         get { return mRpaServiceName; }
         set
         {
            mRpaServiceName = value;
            // Parent may be unset while the object is built or deserialized, so the refresh is
            // skipped then.
            Parent?.UpdateRPAGrid();
         }
      }

      /// <summary>
      /// Robot manager requires a heartbeat to determine the status/health of a registered robot.
      /// </summary>
      public int               HeartbeatInterval           { get; set; }
      public string            RegOpUsername               { get; set; }
      public string            RegOpPassword               { get; set; }
      public string            ServerUrl                   { get; set; }

      public bool              IsRunning
      {
         get { return mIsRunning; }
         set
         {
            mIsRunning = value;
            Parent?.UpdateRPAGrid();
         }
      }
      public List<Robot>       Robots { get; set; } = new List<Robot>();

      public bool                ApplicationStatus { get; set; } = true;

      [JsonIgnoreAttribute]
      public RPAServiceState     ServiceState { get; set; }
      [JsonIgnoreAttribute]
      public string              Information
      {
         get
         {
            // Formats the grid text, for example "svc1 is running with 3 robots" or "svc1 is
            // stopped with 3 robots".
            return $"{this.RPAServiceName} is {(IsRunning ? "running" : "stopped")} with {RobotCount} robots";
         }
      }

      /// <summary>
      /// At stop the RPA service is reset to initial state.
      /// </summary>
      public void Reset()
      {
         IsRunning = false;
         foreach (var robot in Robots)
         {
            Parent.RobotSimulator.RemoveRobot(robot, false);
         }
         Robots.Clear();
      }

      public void UpdateRowEditability()
      {
         Parent?.UpdateRowEditability(this.RowIndex);
      }
   }
}
