using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RpaRobotSimulator.Tests
{
    /// <summary>
    /// Starts the stand-in Robot Manager from stubs/ on a free port of 127.0.0.1 for all tests and
    /// points Settings at it.
    /// </summary>
    public sealed class RobotManager : IDisposable
    {
        public const string QUEUE_USER = "caseadmin";
        public const string ROBOT_USER = "robotadmin";
        private readonly Process mServer;

        public string Url { get; }

        public RobotManager()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "robot_manager.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            mServer = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "robot_manager.py")}\" {port}")
            {
                UseShellExecute = false,
                RedirectStandardError = true
            });
            mServer.ErrorDataReceived += (s, e) => { };
            mServer.BeginErrorReadLine();
            Url = "http://127.0.0.1:" + port;
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            UseDefaults();
        }

        /// <summary>
        /// Basic authentication, v1 endpoints and the stand-in's users, as a test expects them.
        /// </summary>
        public void UseDefaults()
        {
            Settings.RobotManagerUrl = Url;
            Settings.RobotManagerUrlRpaService = null;
            Settings.RobotUsername = ROBOT_USER;
            Settings.RobotPassword = "robotpass";
            Settings.QueueUsername = QUEUE_USER;
            Settings.QueuePassword = "casepass";
            Settings.AuthenticationMode = ServerAuthMode.Basic;
            Settings.EndpointVersionRegistration = Settings.EndpointVersionHeartbeat = Settings.EndpointVersionSignoff = Settings.EndpointVersionProfile = "1";
            Settings.Proxy = new ProxySettings();
            Settings.IsSynchronous = true;
            Settings.SetEndpoints();
        }

        /// <summary>
        /// Queues an order for a robot, delivered in its next heartbeat or its service's.
        /// </summary>
        public void Order(string json)
        {
            RobotClient.HttpPost(Url + "/stub/order", json, null, null).EnsureSuccessStatusCode();
        }

        public void Dispose()
        {
            mServer.Kill();
        }
    }

    [CollectionDefinition("RobotManager")]
    public class RobotManagerCollection : ICollectionFixture<RobotManager>
    {
    }

    /// <summary>
    /// Collects the messages a simulator raises and waits for one, pumping the UI meanwhile.
    /// </summary>
    public class MessageLog
    {
        private readonly List<string> mMessages = new List<string>();

        public void Add(string message, RobotMessageType type)
        {
            lock (mMessages) mMessages.Add(message);
        }

        public int Count(string text)
        {
            lock (mMessages) return mMessages.Count(m => m.Contains(text));
        }

        public string WaitFor(string text, int times = 1, int seconds = 20)
        {
            Assert.True(Ui.WaitUntil(() => Count(text) >= times, seconds), "No message with \"" + text + "\" in:\n" + string.Join("\n", mMessages));
            lock (mMessages) return mMessages.Last(m => m.Contains(text));
        }
    }

    /// <summary>
    /// Reaches the forms' private controls and handlers the way a user's clicks would.
    /// </summary>
    public static class Ui
    {
        public static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static void Click(object target, string handler)
        {
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Creates the window of every control on this thread, as showing the form does for the
        /// controls a user sees, so that simulator threads marshal their updates to this thread.
        /// </summary>
        public static T Created<T>(T control) where T : Control
        {
            IntPtr handle = control.Handle;
            foreach (Control child in control.Controls)
                Created(child);
            return control;
        }

        public static bool WaitUntil(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Runs the action, closing each message box it shows, and returns the boxes' texts.
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        texts.Add(Get<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
