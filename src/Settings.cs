using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Static settings for accessing the service, set in <see cref="RobotSimulationBasicForm"/> and used across all subsequent forms
    /// </summary>
    public static class Settings
    {
        private const int ASCII_LETTER_A = 65;
        private const int ASCII_LETTER_Z = 90;
        private const int ASCII_LETTER_a = 97;
        private const int ASCII_LETTER_z = 122;
        public const string SETTING_FILE_PATH = "settings.json";

        /// <summary>
        /// The version strings the settings form stores and SetEndpoints compares against.
        /// </summary>
        public const string SETTING_RM1_VERSION = "1";
        public const string SETTING_RM5_VERSION = "5";
        public const string SETTING_RM6_VERSION = "6";

        /// <summary>
        /// The only endpoint without a leading slash; UrlCombine trims it either way.
        /// </summary>
        private const string ENDPOINT_REGISTRATION_V1 = @"api/v1/cases";
        private const string ENDPOINT_REGISTRATION_V5 = @"/PRRestService/robotics/v1/register";
        private const string ENDPOINT_REGISTRATION_V5_SSO = @"/PRRestService/roboticsSSO/v1/register";

        private const string ENDPOINT_SIGNOFF_V1 = @"/api/v1/cases";
        private const string ENDPOINT_SIGNOFF_V5 = @"/PRRestService/robotics/v1/signoff";
        private const string ENDPOINT_SIGNOFF_V5_SSO = @"/PRRestService/roboticsSSO/v1/signoff";

        private const string ENDPOINT_HEARTBEAT_V1 = @"/api/v1/cases";
        private const string ENDPOINT_HEARTBEAT_V5 = @"/PRRestService/robotics/v1/heartbeat";
        private const string ENDPOINT_HEARTBEAT_V5_SSO = @"/PRRestService/roboticsSSO/v1/heartbeat";

        private const string ENDPOINT_ROBOT_PROFILE_V6 = @"/PRRestService/robotics/v1/profile?type=robot";
        private const string ENDPOINT_ROBOT_PROFILE_V6_SSO = @"/PRRestService/roboticsSSO/v1/profile?type=robot";
        private const string ENDPOINT_ROBOT_PROFILE_V1 = @"/api/v1/data/D_pxRobotProfile";

        private const string ENDPOINT_GET_NEXT_WORK_V1 = @"/api/v1/assignments/next";
        private const string ENDPOINT_GET_CASE_V1 = @"/api/v1/cases/{0}";
        private const string ENDPOINT_WORK_RESULT_V1 = @"/api/v1/assignments/{0}?actionID=pyCompleteAutomation";

        private const string ENDPOINT_RPA_REGISTRATION = @"/PRRestService/robotics/v1/register?type=serviceoperator";
        private const string ENDPOINT_RPA_HEARTBEAT = @"/PRRestService/robotics/v1/heartbeat?type=serviceoperator";
        private const string ENDPOINT_RPA_PROFILE_V6 = @"/PRRestService/robotics/v1/profile?type=serviceoperator";
        private const string ENDPOINT_COMMAND_STATUS = @"/PRRestService/robotics/v1/commandstatus";
        private const string ENDPOINT_COMMAND_STATUS_SSO = @"/PRRestService/roboticsSSO/v1/commandstatus";

        /// <summary>
        /// Win32 message and hit-test code for a non-client left click on the caption, used to drag
        /// borderless windows.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        public static string EndpointRpaRegistration { get => ENDPOINT_RPA_REGISTRATION; }
        public static string EndpointRpaHeartbeat { get => ENDPOINT_RPA_HEARTBEAT; }
        public static string EndpointRpaCommandStatus { get => ENDPOINT_COMMAND_STATUS; }

        public static string RobotManagerUrl { get; set; }
        public static string RobotManagerUrlRpaService { get; set; }
        public static ServerAuthMode AuthenticationMode { get; set; }
        public static string RobotUsername { get; set; }
        public static string RobotPassword { get; set; }
        public static string QueueUsername { get; set; }
        public static string QueuePassword { get; set; }
        public static string EndpointVersionRegistration { get; set; } = SETTING_RM1_VERSION;
        public static string EndpointVersionSignoff { get; set; } = SETTING_RM1_VERSION;
        public static string EndpointVersionHeartbeat { get; set; } = SETTING_RM1_VERSION;
        public static string EndpointVersionProfile { get; set; } = SETTING_RM1_VERSION;

        public static string EndpointRegistration { get; set; } = ENDPOINT_REGISTRATION_V1;
        public static string EndpointSignoff { get; set; } = ENDPOINT_SIGNOFF_V1;
        public static string EndpointRobotProfile { get; set; } = ENDPOINT_ROBOT_PROFILE_V1;
        public static string EndpointGetNextWork { get; set; } = ENDPOINT_GET_NEXT_WORK_V1;
        public static string EndpointGetCaseContent { get; set; } = ENDPOINT_GET_CASE_V1;
        public static string EndpointWorkResult { get; set; } = ENDPOINT_WORK_RESULT_V1;
        public static string EndpointHeartbeat { get; set; } = ENDPOINT_HEARTBEAT_V1;
        public static string EndpointCommandStatus { get; set; } = ENDPOINT_COMMAND_STATUS;
        /// <summary>
        /// Only SetEndpoints changes this; it defaults to the v1 robot profile path.
        /// </summary>
        public static string EndpointRpaProfile { get; private set; } = ENDPOINT_ROBOT_PROFILE_V1;

        public static bool IsSynchronous { get; set; } = true;

        public static bool IsDebug { get; set; }

        /// <summary>
        /// Proxy settings for routing HTTPS traffic, not needed for the client to function unless your environment requires it
        /// </summary>
        public static ProxySettings Proxy { get; set; } = new ProxySettings();

        /// <summary>
        /// Runs once, on first use of Settings. A missing file leaves the defaults in place, and a
        /// bad file shows a message box and keeps any values already read.
        /// </summary>
        static Settings()
        {
            // On startup, check to see if we have a settings file with our prior settings and load it up if we do
            if (System.IO.File.Exists(SETTING_FILE_PATH))
            {
                try
                {
                    SettingsFileDto settingsFileDto = Newtonsoft.Json.JsonConvert.DeserializeObject<SettingsFileDto>(System.IO.File.ReadAllText(SETTING_FILE_PATH));
                    RobotManagerUrl = settingsFileDto.Url;
                    RobotManagerUrlRpaService = settingsFileDto.UrlRpaService;
                    RobotUsername = settingsFileDto.RobotUsername;
                    RobotPassword = Unprotect(settingsFileDto.RobotPassword);
                    QueueUsername = settingsFileDto.QueueUsername;
                    QueuePassword = Unprotect(settingsFileDto.QueuePassword);
                    // Throws when the stored mode is null or not a name of ServerAuthMode; the
                    // catch then skips the version and proxy values and SetEndpoints.
                    AuthenticationMode = (ServerAuthMode)Enum.Parse(typeof(ServerAuthMode), settingsFileDto.AuthenticationMode);
                    EndpointVersionRegistration = settingsFileDto.ApiRegistrationVersion;
                    EndpointVersionSignoff = settingsFileDto.ApiSignoffVersion;
                    EndpointVersionHeartbeat = settingsFileDto.ApiHeartbeatVersion;
                    EndpointVersionProfile = settingsFileDto.ApiProfileVersion;
                    Proxy = new ProxySettings() { ProxyServer = settingsFileDto.ProxyServer, Port = settingsFileDto.Port, UseProxy = settingsFileDto.UseProxy };

                    // Must follow AuthenticationMode, because the choice between the SSO and Basic
                    // paths depends on it.
                    SetEndpoints();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, ex.GetType().Name);
                }
            }
        }

        /// <summary>
        /// Saves settings from the main client form to the settings file next to the working directory
        /// </summary>
        /// <param name="url">The base URL of the Robot Manager service</param>
        /// <param name="robotUsername">Username for the Robot credential</param>
        /// <param name="robotPassword">Password for the Robot credential</param>
        /// <param name="queueUsername">Username for the Queue credential</param>
        /// <param name="queuePassword">Password for the Queue credential</param>
        /// <param name="authMode">Authetication mechanism used by the service</param>
        public static void SaveSettings(string url, string rpaServiceUrl, string robotUsername, string robotPassword, string queueUsername, string queuePassword, string authMode,
                    string apiRegistrationVersion, string apiHeartbeatVersion, string apiSignoffVersion, string apiProfileVersion)
        {
            try
            {
                RobotManagerUrl = url;
                RobotManagerUrlRpaService = rpaServiceUrl;
                RobotUsername = robotUsername;
                RobotPassword = robotPassword;
                QueueUsername = queueUsername;
                QueuePassword = queuePassword;
                EndpointVersionRegistration = apiRegistrationVersion;
                EndpointVersionSignoff = apiSignoffVersion;
                EndpointVersionHeartbeat = apiHeartbeatVersion;
                EndpointVersionProfile = apiProfileVersion;
                // AuthenticationMode is not updated here, so endpoints are picked with the mode
                // already loaded while the file receives the new authMode.
                SetEndpoints();

                SettingsFileDto settingsFileDto = new SettingsFileDto();
                settingsFileDto.Url = url;
                settingsFileDto.UrlRpaService = RobotManagerUrlRpaService;
                settingsFileDto.RobotUsername = robotUsername;
                settingsFileDto.RobotPassword = Protect(robotPassword);
                settingsFileDto.QueueUsername = queueUsername;
                settingsFileDto.QueuePassword = Protect(queuePassword);
                settingsFileDto.AuthenticationMode = authMode;
                settingsFileDto.ApiRegistrationVersion = apiRegistrationVersion;
                settingsFileDto.ApiSignoffVersion = apiSignoffVersion;
                settingsFileDto.ApiHeartbeatVersion = apiHeartbeatVersion;
                settingsFileDto.ApiProfileVersion = apiProfileVersion;
                settingsFileDto.ProxyServer = Proxy.ProxyServer;
                settingsFileDto.Port = Proxy.Port;
                settingsFileDto.UseProxy = Proxy.UseProxy;
                // The passwords are written encrypted for the current user, to the file relative
                // to the current working directory.
                System.IO.File.WriteAllText(SETTING_FILE_PATH, Newtonsoft.Json.JsonConvert.SerializeObject(settingsFileDto, Newtonsoft.Json.Formatting.Indented));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.GetType().Name);
            }
        }

        /// <summary>
        /// Encrypts a password for the settings file with the current user's data protection key;
        /// an empty password stays empty.
        /// </summary>
        private static string Protect(string password)
        {
            if (string.IsNullOrEmpty(password))
                return password;
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Decrypts a password written by Protect. A value that is no such text, as in a file
        /// written with plain passwords, is the password itself.
        /// </summary>
        private static string Unprotect(string stored)
        {
            if (string.IsNullOrEmpty(stored))
                return stored;
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                return stored;
            }
        }

        /// <summary>
        /// Combines URLs for consistent and predictable behavior without requiring the caller to have a trailing and leading slash on their URIs
        /// </summary>
        /// <param name="uri1">The first URL or URI that will be the prefix or base URL of the combined URI</param>
        /// <param name="uri2">The second URL or URI that will be the relative path that gets appended to the base URL of the combined URI</param>
        /// <returns>The combined URIs into a single URI string</returns>
        public static string UrlCombine(string uri1, string uri2)
        {
            if (string.IsNullOrWhiteSpace(uri1) && string.IsNullOrWhiteSpace(uri2))
                return string.Empty;
            else if (string.IsNullOrWhiteSpace(uri1))
                return uri2;
            else if (string.IsNullOrWhiteSpace(uri2))
                return uri1;
            else
            {
                uri1 = uri1.TrimEnd(new char[] { '/' });
                uri2 = uri2.TrimStart(new char[] { '/' });
                return string.Format("{0}/{1}", uri1, uri2);
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Sends a non-client left button down on the caption to the window, so that it can be dragged around.
        /// </summary>
        /// <param name="hWnd">handle of the window to drag</param>
        public static void SendMessage(IntPtr hWnd)
        {
            SendMessage(hWnd, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }

        public static void SetEndpoints()
        {
            // Any value except exactly "5" falls back to v1, including null.
            if (SETTING_RM5_VERSION.Equals(EndpointVersionRegistration))
            {
                // Every mode other than Basic uses the SSO path.
                EndpointRegistration = ServerAuthMode.Basic == AuthenticationMode ? ENDPOINT_REGISTRATION_V5 : ENDPOINT_REGISTRATION_V5_SSO;
            }
            else
            {
                EndpointRegistration = ENDPOINT_REGISTRATION_V1;
            }

            if (SETTING_RM5_VERSION.Equals(EndpointVersionSignoff))
            {
                EndpointSignoff = ServerAuthMode.Basic == AuthenticationMode ? ENDPOINT_SIGNOFF_V5 : ENDPOINT_SIGNOFF_V5_SSO;
            }
            else
            {
                EndpointSignoff = ENDPOINT_SIGNOFF_V1;
            }

            if (SETTING_RM5_VERSION.Equals(EndpointVersionHeartbeat))
            {
                EndpointHeartbeat = ServerAuthMode.Basic == AuthenticationMode ? ENDPOINT_HEARTBEAT_V5 : ENDPOINT_HEARTBEAT_V5_SSO;
            }
            else
            {
                EndpointHeartbeat = ENDPOINT_HEARTBEAT_V1;
            }

            // The profile uses version "6", not "5"; the RPA profile has no SSO path.
            if (SETTING_RM6_VERSION.Equals(EndpointVersionProfile))
            {
                EndpointRobotProfile = ServerAuthMode.Basic == AuthenticationMode ? ENDPOINT_ROBOT_PROFILE_V6 : ENDPOINT_ROBOT_PROFILE_V6_SSO;
                EndpointRpaProfile = ENDPOINT_RPA_PROFILE_V6;
            }
            else
            {
                EndpointRobotProfile = ENDPOINT_ROBOT_PROFILE_V1;
                EndpointRpaProfile = ENDPOINT_ROBOT_PROFILE_V1;
            }

            if (ServerAuthMode.Basic == AuthenticationMode)
            {
                EndpointCommandStatus = ENDPOINT_COMMAND_STATUS;
            }
            else
            {
                EndpointCommandStatus = ENDPOINT_COMMAND_STATUS_SSO;
            }
        }

        /// <summary>
        /// The password is nine characters: upper, lower, upper, lower, '!', upper, digit, upper,
        /// digit. Example: "AbCd!E5F7".
        /// </summary>
        public static string GenerateRandomPassword(Random rand)
        {
            return String.Format("{0}{1}{2}{3}!{4}{5}{6}{7}", (char)rand.Next(ASCII_LETTER_A, ASCII_LETTER_Z + 1),
                (char)rand.Next(ASCII_LETTER_a, ASCII_LETTER_z + 1), (char)rand.Next(ASCII_LETTER_A, ASCII_LETTER_Z + 1),
                (char)rand.Next(ASCII_LETTER_a, ASCII_LETTER_z + 1), (char)rand.Next(ASCII_LETTER_A, ASCII_LETTER_Z + 1),
                rand.Next(0, 10), (char)rand.Next(ASCII_LETTER_A, ASCII_LETTER_Z + 1), rand.Next(0, 10));
        }
    }
}
