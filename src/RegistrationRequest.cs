/*
 * Data shapes for the robot manager. JsonProperty maps properties to snake_case keys, so a request
 * serializes as {"service_operator_id":…,"password":…,"associated_robots":[{"robot_id":…}]}.
 * RegistrationResponse is an EventArgs that carries the request it answers, plus a status code,
 * raw data and service info.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace RpaRobotSimulator
{
   public class RegistrationRequest
   {
      [JsonProperty("service_operator_id")]
      public string ServiceOperatorId { get; set; }

      [JsonProperty("password")]
      public string Password { get; set; }

      /// <summary>
      /// Starts as an empty list, so a request with no robots serializes as "associated_robots":[]
      /// instead of null.
      /// </summary>
      [JsonProperty("associated_robots")]
      public List<AssociatedRobot> AssociatedRobots { get; set; } = new List<AssociatedRobot>();
   }

   public class AssociatedRobot
   {
      [JsonProperty("robot_id")]
      public string RobotId { get; set; }
   }

   public class RegistrationResponse : EventArgs
   {
      public RegistrationResponse(RegistrationRequest request)
      {
         this.Request = request;
      }

      public int          StatusCode    { get; set; }
      public string       Data          { get; set; }
      public RPAServiceInfo  RpaInfo       { get; set; }
      public RegistrationRequest Request { get; set; }
   }

   internal class HeartbeatRequest
   {
      /// <summary>
      /// Has no initializer, so it serializes as null unless it is assigned.
      /// </summary>
      [JsonProperty("associated_robots")]
      public List<AssociatedRobotRequest> AssociatedRobotsRequestCollection { get; set; }
   }
}
