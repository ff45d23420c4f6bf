/*
 * Checks two paths through the static Settings class against the shared RobotManager fixture. One
 * test saves settings, re-runs the static constructor to load them back from settings.json, and
 * checks the endpoint paths derived on load. The other test sets a proxy through NetworkProxyForm
 * and checks that RobotClient sends through it. Both tests change static Settings state, and xUnit
 * runs tests in one collection one at a time, so they do not overlap.
 */
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace RpaRobotSimulator.Tests
{
    [Collection("RobotManager")]
    public class SettingsTests
    {
        private readonly RobotManager mServer;

        /// <summary>
        /// Each test gets a new instance, so UseDefaults resets the shared server before every
        /// test.
        /// </summary>
        public SettingsTests(RobotManager server)
        {
            mServer = server;
            server.UseDefaults();
        }

        [Fact]
        public void SavedSettingsAreReadBackWithTheirEndpointsAtTheNextStart()
        {
            Settings.SaveSettings(mServer.Url, "", "robot", "secret", "cases", "casepass", "Kerberos", "5", "5", "1", "6");
            // Clearing the URL means the assert below can only pass if the value was read back
            // from the file.
            Settings.RobotManagerUrl = null;

            // The next start runs the static constructor, which reads settings.json.
            typeof(Settings).TypeInitializer.Invoke(null, null);

            Assert.Equal(mServer.Url, Settings.RobotManagerUrl);
            Assert.Equal("secret", Settings.RobotPassword);
            Assert.Equal(ServerAuthMode.Kerberos, Settings.AuthenticationMode);
            // With Kerberos the paths use roboticsSSO, while the Basic file below gives robotics.
            Assert.Equal("/PRRestService/roboticsSSO/v1/register", Settings.EndpointRegistration);
            Assert.Equal("/PRRestService/roboticsSSO/v1/heartbeat", Settings.EndpointHeartbeat);
            Assert.Equal("/api/v1/cases", Settings.EndpointSignoff);
            Assert.Equal("/PRRestService/roboticsSSO/v1/profile?type=robot", Settings.EndpointRobotProfile);
            Assert.Equal("/PRRestService/roboticsSSO/v1/commandstatus", Settings.EndpointCommandStatus);
            string file = File.ReadAllText(Settings.SETTING_FILE_PATH);
            // Neither password may appear as plain text in the saved file.
            Assert.DoesNotContain("secret", file);
            Assert.DoesNotContain("casepass", file);
            Assert.Contains("\"api_heartbeat_version\": \"5\"", file);

            // A file written with plain passwords, and versions set by hand, reads the same.
            File.WriteAllText(Settings.SETTING_FILE_PATH, "{\"robot_password\": \"plain\", \"queue_password\": \"casepass\", \"authentication_mode\": \"Basic\", \"api_heartbeat_version\": \"5\", \"api_signoff_version\": \"1\"}");
            typeof(Settings).TypeInitializer.Invoke(null, null);
            Assert.Equal("plain", Settings.RobotPassword);
            Assert.Equal("casepass", Settings.QueuePassword);
            Assert.Equal("/PRRestService/robotics/v1/heartbeat", Settings.EndpointHeartbeat);
            Assert.Equal("/api/v1/cases", Settings.EndpointSignoff);
            // Deleting the file keeps later tests from loading these values.
            File.Delete(Settings.SETTING_FILE_PATH);
        }

        [Fact]
        public void RobotClientSendsThroughTheProxySetInTheProxyForm()
        {
            Settings.Proxy.UseProxy = true;
            using (NetworkProxyForm form = new NetworkProxyForm())
            {
                Ui.Get<TextBox>(form, "txtProxyServer").Text = "127.0.0.1";
                Ui.Get<TextBox>(form, "txtProxyPort").Text = mServer.Url.Substring(mServer.Url.LastIndexOf(':') + 1);
                Ui.Click(form, "btnOk_Click");
            }

            // The host does not resolve, so only the proxy (the stand-in) can answer.
            var response = RobotClient.HttpGet("http://robot-manager.invalid/api/v1/casetypes", RobotManager.QUEUE_USER, "casepass");

            Assert.Equal("127.0.0.1", Settings.Proxy.ProxyServer);
            // An OK status shows the request reached the fixture server through the proxy.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        }
    }
}
