using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;

namespace RpaRobotSimulator
{
    /// <summary>
    /// Keeps queues topped up with cases over REST from a background loop, and reports counts and
    /// request results as RTF-formatted messages through events.
    /// </summary>
    public class QueueManager
    {
        private const string TORROVIO_DATA_PAGE_PATH = "api/v1/data/D_pxQueueCount?Queue={0}";
        private const string TORROVIO_CREATE_CASE_PATH = "api/v1/cases/";
        /// <summary>
        /// RTF line break control word, appended to every message so each one ends on its own line
        /// in a rich text view.
        /// </summary>
        private const string NEWLINE = "\\line";

        /// <summary>
        /// The {0} placeholder survives the combine and is filled with the queue name in
        /// GetCurrentCaseCount.
        /// </summary>
        private string DataPageUrl
        {
            get
            {
                return Settings.UrlCombine(Settings.RobotManagerUrl, TORROVIO_DATA_PAGE_PATH);
            }
        }

        private string AddCaseUrl
        {
            get
            {
                return Settings.UrlCombine(Settings.RobotManagerUrl, TORROVIO_CREATE_CASE_PATH);
            }
        }
        
        /// <summary>
        /// Handlers run on whichever thread raises them, which is often the background loop thread,
        /// so subscribers must marshal to the UI thread themselves.
        /// </summary>
        public event SendMessageHandler MessageGenerated;
        public event UpdateCaseCountHandler QueueCaseCountReported;
        public event ReportAddCaseResultHandler AddCaseFinished;

        /// <summary>
        /// These references to the shared static arrays are held once when the instance is created.
        /// </summary>
        private readonly string[] DisputeResultList = StaticDataStore.DisputeResultList;
        private readonly string[] AccountTypeList = StaticDataStore.AccountTypeList;
        private readonly string[] NameList = StaticDataStore.NameList;
        private readonly string[] CityList = StaticDataStore.CityList;
        private readonly string[] StateList = StaticDataStore.StateList;
        private readonly string[] StreetPostfix = StaticDataStore.StreetPostfix;
        
        private Dictionary<string, QueueManagementInfo> mQueueInfoList;
        private List<string> mQueuesToDispose = new List<string>();
        private Random mRand;
        /// <summary>
        /// Volatile so the loop thread sees Stop() or a new Start() without caching the flag.
        /// </summary>
        private volatile bool mIsRunning;
        /// <summary>
        /// The thread of the current loop. A loop on any other thread ends when it wakes, so a
        /// Start while a stopped loop still sleeps leaves one loop running.
        /// </summary>
        private volatile Thread mLoopThread;
        /// <summary>
        /// Writers add and remove entries under the write lock; the loop holds the read lock for a
        /// whole pass, so an add or a removal waits until the current pass finishes.
        /// </summary>
        private ReaderWriterLockSlim mAddRemoveItemLock;

        /// <summary>
        /// The QueueManager class constructor
        /// </summary>
        public QueueManager()
        {
            mRand = new Random();
            mAddRemoveItemLock = new ReaderWriterLockSlim();
            mQueueInfoList = new Dictionary<string, QueueManagementInfo>();
        }

        /// <summary>
        /// Method to add new queue managemnt info object to the dictionary
        /// </summary>
        /// <param name="infoToAdd">a objec of type QueueManagementInfo</param>
        public void AddQueueManagementInfo(Object infoToAdd)
        {
            // Takes object so it can serve as a thread-start or callback argument; any other type
            // throws InvalidCastException here.
            QueueManagementInfo info = (QueueManagementInfo)infoToAdd;
            try
            {
                mAddRemoveItemLock.EnterWriteLock();
                // Removals still pending are applied first, so a queue switched off and on again is
                // added anew.
                mQueuesToDispose.ForEach(q => mQueueInfoList.Remove(q));
                mQueuesToDispose.Clear();
                // A duplicate queue name is ignored with no message, so the first registered info
                // wins.
                if (!mQueueInfoList.ContainsKey(info.QueueName))
                {
                    mQueueInfoList.Add(info.QueueName, info);
                    // Raise queue management message event
                    string message = GetTimeStampInRTF() +
                        string.Format("-- Queue Name: {0} -- CaseId: {1} Added -- CurrentCaseCount: {2} {3}", info.QueueName, info.CaseId, info.CurrentCaseCount, NEWLINE);
                    MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);
                }
                // Starts the loop only when it is not already running, so repeated adds share one
                // loop thread.
                if (!mIsRunning)
                    Start();
            }
            finally
            {
                mAddRemoveItemLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Method to remove a queue management info object from the dictionary
        /// </summary>
        /// <param name="infoToDelete">a object of type QueueManagementInfo</param>
        public void RemoveQueueManagementInfo(Object infoToDelete)
        {
            QueueManagementInfo info = (QueueManagementInfo)infoToDelete;
            try
            {
                // Clearing IsRunning makes an AddCaseToQueue pass already in progress for this queue
                // stop after its current post. The write lock then waits for that pass, so the list
                // and dictionary are not changed while the loop reads them.
                info.IsRunning = false;
                mAddRemoveItemLock.EnterWriteLock();
                // Removal is deferred: the entry is only marked here and is taken out of the
                // dictionary at the start of the loop's next pass, or by the next add.
                if (mQueueInfoList.ContainsKey(info.QueueName))
                {
                    mQueueInfoList[info.QueueName].IsRunning = false;
                    mQueuesToDispose.Add(info.QueueName);
                }
                // Raise queue management message event
                string message = GetTimeStampInRTF() +
                    string.Format("-- Queue Name: {0} -- CaseId: {1} Removed -- CurrentCaseCount: {2} {3}", info.QueueName, info.CaseId, info.CurrentCaseCount, NEWLINE);
                MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);

                // Entries waiting for removal no longer count, so removing the last queue stops the
                // loop.
                if (!mQueueInfoList.Keys.Except(mQueuesToDispose).Any())
                    Stop();
            }
            finally
            {
                mAddRemoveItemLock.ExitWriteLock();
            }
        }
      
        /// <summary>
        /// Stops the queue manager
        /// </summary>
        public void Stop()
        {
            // Only clears the flag; the loop thread exits after finishing its current pass and
            // 3-second sleep.
            mIsRunning = false;
        }

        /// <summary>
        /// Method to add one case to the torrovio queeue
        /// </summary>
        /// <param name="caseId">case type id of the case to add</param>
        public void AddOneCase(object caseId)
        {
            // Takes object so it can serve as a thread-start argument; the value must be a string
            // or the cast throws.
            if (AddCaseToQueue((string)caseId, 1))
            {
                AddCaseFinished?.Invoke("Added 1 Case Successfully");
                string message = GetTimeStampInRTF() +
                    string.Format("-- CaseId: {0} Added", caseId) + NEWLINE;
                MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);
            }
            else
            {
                AddCaseFinished?.Invoke("Incorrect CaseID: " + caseId);
                string message = GetTimeStampInRTF() +
                    string.Format("-- Incorrect CaseId: {0}{1}", caseId, NEWLINE);
                MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);
            }
        }

        /// <summary>
        /// Method to add five case to the pebga queue
        /// </summary>
        /// <param name="caseId">case type id of the cases to add</param>
        public void AddFiveCase(object caseId)
        {
            if (AddCaseToQueue((string)caseId, 5))
            {
                AddCaseFinished?.Invoke("Added 5 Cases Successfully");
                string message = GetTimeStampInRTF() +
                    string.Format("-- Five Cases Added with CaseId: {0} {1}", caseId, NEWLINE);
                MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);
            }
            else
            {
                AddCaseFinished?.Invoke("Incorrect CaseID: " + caseId);
                string message = GetTimeStampInRTF() +
                    string.Format("-- Incorrect CaseId: {0} ", caseId) + NEWLINE;
                MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);
            }
        }

        /// <summary>
        /// Method to start the queue manager
        /// </summary>
        private void Start()
        {
            // Each call creates a new foreground thread, which keeps the process alive until
            // mIsRunning is cleared or a newer loop takes over.
            mIsRunning = true;
            Thread loopThread = new Thread(new ThreadStart(LoopThroughQueueInfos));
            mLoopThread = loopThread;
            loopThread.Start();
        }

        /// <summary>
        /// Method to loop through list of queues and start to get the queue count and add case as per needed
        /// </summary>
        private void LoopThroughQueueInfos()
        {
            while (mIsRunning && mLoopThread == Thread.CurrentThread)
            {
                try
                {
                    mAddRemoveItemLock.EnterReadLock();
                    // Pending removals are applied here, under the read lock, on this thread.
                    mQueuesToDispose.ForEach(q => mQueueInfoList.Remove(q));
                    mQueuesToDispose.Clear();
                    foreach (QueueManagementInfo info in mQueueInfoList.Values)
                    {
                        // A value of -1 means the count could not be read; no refill is made
                        // then.
                        int currentCount = GetCurrentCaseCount(info.QueueName);
                        // Raise queue management message event
                        string message = GetTimeStampInRTF() +
                                         string.Format("-- Current Case Count: {0} ", currentCount) + NEWLINE;
                        MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);
                        QueueCaseCountReported?.Invoke(info.QueueName, currentCount);
                        

                        // Refills only when the count falls below the minimum, then tops up toward
                        // the maximum. Example: min 5, max 10, count 3 adds 7 cases.
                        if (currentCount >= 0 && info.DesiredCaseCountMin > currentCount)
                        {
                            AddCaseToQueue(info, currentCount);
                            // The queue is read again so the report shows the server's count
                            // rather than the intended target.
                            currentCount = GetCurrentCaseCount(info.QueueName);
                            QueueCaseCountReported?.Invoke(info.QueueName, currentCount);
                            // Raise queue management message event
                            message = GetTimeStampInRTF() +
                                             string.Format("-- Queue name: {0} -- cases Added to the queue: {1} -- CaseId: {2}", info.QueueName, currentCount, info.CaseId) + NEWLINE;
                            MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);
                        }
                    }
                }
                finally
                {
                    mAddRemoveItemLock.ExitReadLock();
                }
                // Sleep happens outside the lock, so adds and removes can get the write lock
                // between passes.
                Thread.Sleep(3000);
            }
        }
        

        /// <summary>
        /// Method to get the time stamp in RTF format
        /// </summary>
        /// <returns>a string converted in RTF format </returns>
        private string GetTimeStampInRTF()
        {
            // The \b and \b0 control words bold the timestamp prefix in RTF, for example
            // "@14:05:09 Queue Management ".
            return @"\b" + String.Format(@"@{0:HH:mm:ss} Queue Management ", DateTime.Now) + @"\b0";
        }

        /// <summary>
        /// Method to get the bold time stamp in RTF format
        /// </summary>
        /// <param name="messg">messg as string</param>
        /// <returns>bold time stamp as string</returns>
        private string ConvertContentToBoldInRTF(string messg)
        {
            // The messg argument is not used; the result matches GetTimeStampInRTF.
            return @"\b" + String.Format(@"@{0:HH:mm:ss} Queue Management ", DateTime.Now) + @"\b0";
        }

        /// <summary>
        /// Method to get the current cases count in the queue
        /// </summary>
        /// <param name="queueName"></param>
        /// <returns>int count of cases</returns>
        private int GetCurrentCaseCount(string queueName)
        {
            string url = String.Format(DataPageUrl, queueName);
            string[] response = HTTP_Get(url, Settings.QueueUsername, Settings.QueuePassword);
            // Index 0 is the HTTP status code as text, or empty when the request threw.
            string count = response[0];
            
            // An empty status (request failed) or any status of 300 or above gives -1 without
            // parsing the body.
            if (string.IsNullOrEmpty(count) || Convert.ToInt32(count) >=300)
                return -1;
      
            try
            {
                Newtonsoft.Json.Linq.JToken result = Newtonsoft.Json.Linq.JObject.Parse(response[1]);
                // Reads the count from the first result of the data page; a missing token or an
                // unparsable body lands in the catch.
                return (int)result.SelectToken("pxResults[0].pySummaryCount[0]");
            }
            catch
            {
                return -1;
            }

        }

        /// <summary>
        /// Method to Add cases to queue to match the required desired
        /// </summary>
        /// <param name="caseId">caseId to be added</param>
        /// <param name="numberOfCaseToAdd">desired count</param>
        public bool AddCaseToQueue(string caseId, int numberOfCaseToAdd)
        {
            // Stops at the first failed post and returns false, so cases posted before it stay on
            // the server.
            while (numberOfCaseToAdd > 0)
            {
                string content = BuildGeneralCaseString(caseId);
                if (!HTTP_Post(AddCaseUrl, content, Settings.QueueUsername, Settings.QueuePassword))
                    return false;
                numberOfCaseToAdd--;
            }
            return true;
        }

        public bool AddCaseToQueue(QueueManagementInfo info, int currentCount)
        {
            string caseId = info.CaseId;
            // The loop calls this only with a count it could read. Example: max 10 and count 3
            // give 7 posts.
            int numberOfCaseToAdd = info.DesiredCaseCountMax - currentCount;
            // Set before the loop so a removal made during the pass, which clears the flag, stops
            // further posts.
            info.IsRunning = true;
            
            while ( numberOfCaseToAdd > 0 && info.IsRunning)
            {
                string content = BuildGeneralCaseString(caseId);
                if (!HTTP_Post(AddCaseUrl, content, Settings.QueueUsername, Settings.QueuePassword))
                    return false;
                numberOfCaseToAdd--;
            }
            return true;

        }

        /// <summary>
        /// Method to prefrom http post
        /// </summary>
        /// <param name="url">taget path</param>
        /// <param name="content">content</param>
        /// <returns>true if the http post succeeded</returns>
        private bool HTTP_Post(string url, string content, string username, string password)
        {
            // A new client and handler are built on every call and disposed when it returns.
            HttpClient client = GetClient(username, password);

            try
            {
                // Raise queue management message event
                string requestMessage = GetTimeStampInRTF() +
                    string.Format("-- Add case request payload: {0} -- Url: {1} ", content, url) + NEWLINE;
                MessageGenerated?.Invoke(requestMessage, RobotMessageType.QueueManagement);

                StringContent stringContent = new StringContent(content, Encoding.UTF8);
                // Blocks on .Result; a failure inside the task surfaces as AggregateException and
                // is handled by the general catch, which reports only the inner exception.
                HttpResponseMessage response = client.PostAsync(url, stringContent).Result;
                if (response.IsSuccessStatusCode)
                {
                    string message = GetTimeStampInRTF() +
                    string.Format("-- Http post request was successfull {1}-------------------- Response Content --------------------{1} {0} {1}" +
                    "-------------------- End of Response Content --------------------", response.Content.ReadAsStringAsync().Result, NEWLINE) + NEWLINE;
                    MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);
                    return true;
                }
                else
                {
                    string message = GetTimeStampInRTF() +
                    string.Format("-- Http post request was failed with status {0} {2}" +
                    "-------------------- Response Content --------------------{2} {1} {2}" +
                    "-------------------- End of Response Content --------------------", response.StatusCode, response.Content.ReadAsStringAsync().Result, NEWLINE) + NEWLINE;
                    MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);
                    return false;
                }


            }
            catch (System.Net.WebException webEx)
            {
                string message = GetTimeStampInRTF() +
                    string.Format("-- Add Case -- Error Occured while adding case -- Status: {0} {2}" +
                        "-- Message: {1} {2}-- End of Error Message", webEx.Status, (webEx.InnerException != null ? webEx.InnerException.ToString() : webEx.Message), NEWLINE) + NEWLINE;
                MessageGenerated?.Invoke(message, RobotMessageType.Error);
            }
            catch (Exception ex)
            {
                string message = GetTimeStampInRTF() +
                    string.Format("-- Add Case -- Error Occured while adding case {1}" +
                        "-- Message: {0} {1}-- End of Error Message", (ex.InnerException != null ? ex.InnerException.ToString() : ex.Message), NEWLINE) + NEWLINE;
                MessageGenerated?.Invoke(message, RobotMessageType.Error);
            }
            finally
            {
                client.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Helper function to perofrm http get
        /// </summary>
        /// <param name="url">target URL</param>
        /// <returns>status code, response content and ETag of the http get</returns>
        private string[] HTTP_Get(string url, string username, string password)
        {
            // Uses the system default proxy instead of the proxy from Settings.
            HttpClient client = GetClient(username, password);

            try
            {
                // Raise queue management message event
                string requestMessage = GetTimeStampInRTF() +
                    string.Format("-- Get case request -- Url: {0} ", url) + NEWLINE;
                MessageGenerated?.Invoke(requestMessage, RobotMessageType.QueueManagement);

                HttpResponseMessage response = client.GetAsync(url).Result;

                String eTag = "";
                string message = GetTimeStampInRTF() +
                    string.Format("-- Http post request was successfull {1}-------------------- Response Content --------------------{1} {0} {1}" +
                    "-------------------- End of Response Content --------------------", response.Content.ReadAsStringAsync().Result, NEWLINE) + NEWLINE;
                MessageGenerated?.Invoke(message, RobotMessageType.QueueManagement);

                if (response.Headers.ETag != null) eTag = response.Headers.ETag.Tag;
                
                // Any status is returned, including error codes; callers must check index 0
                // themselves.
                return new string[] { ((int)response.StatusCode).ToString(), response.Content.ReadAsStringAsync().Result, eTag };
            }
            catch (System.Net.WebException webEx)
            {
                string message = GetTimeStampInRTF() +
                    string.Format("-- Get Case -- Error Occured while adding case -- {0} {2}-- Message: {1} {2}-- End of Error Message", webEx.Status, (webEx.InnerException != null ? webEx.InnerException.ToString() : webEx.Message), NEWLINE) + NEWLINE;
                MessageGenerated?.Invoke(message, RobotMessageType.Error);
            }
            catch (Exception ex)
            {
                string message = GetTimeStampInRTF() +
                    string.Format("==== Error Occured in http get request {0} with following message====" +
                        "{2} {1} {2}====== End of Error Message======", url, (ex.InnerException != null ? ex.InnerException.ToString() : ex.Message), NEWLINE) + NEWLINE;
                MessageGenerated?.Invoke(message, RobotMessageType.Error);
            }
            finally
            {
                client.Dispose();
            }
            // The failure result has only two elements with no ETag slot, so callers may read only
            // indexes 0 and 1.
            return new string[] { String.Empty, String.Empty};
        }

        private HttpClient GetClient(string username, string password)
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.Proxy = WebRequest.DefaultWebProxy;

            HttpClient client;

            if (Settings.AuthenticationMode == ServerAuthMode.Kerberos)
            {
                clientHandler.UseDefaultCredentials = true;
                client = new HttpClient(clientHandler);
                if (!String.IsNullOrWhiteSpace(username))
                {
                    string operatorIdBase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(username));
                    // With Kerberos no password is sent; the username travels Base64-encoded in a
                    // custom OperatorID header.
                    client.DefaultRequestHeaders.Add("OperatorID", operatorIdBase64);
                }
            }
            else // Basic
            {
                client = new HttpClient(clientHandler);
                // The Basic credential is "username:password" encoded as ASCII, so characters
                // outside ASCII become '?'.
                String credential = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(String.Format("{0}:{1}", username, password)));
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", credential);
            }


            return client;
        }

        /// <summary>
        /// Method to create the JSON request for a new case.
        /// </summary>
        /// <param name="caseId">case type id</param>
        /// <returns>JSON case request as string </returns>
        private string BuildGeneralCaseString(string caseId)
        {
            string messageText = String.Empty;
            try
            {
                // The body asks the server to start a case of the given type using the pyStartCase
                // process, with empty content.
                var requestObject = new
                {
                    caseTypeID = caseId,
                    processID = "pyStartCase",
                    content = new
                    {
                    }
                };

                messageText = Newtonsoft.Json.JsonConvert.SerializeObject(requestObject);
            }
            catch (Exception e)
            {
                string errorMessage = GetTimeStampInRTF() + string.Format("==== Error occured while building the general case string with follwoing message ====" +
                    "{1} {0} {1}====== End of error message ======", e.Message, NEWLINE) + NEWLINE;
                MessageGenerated?.Invoke(errorMessage, RobotMessageType.Error);
            }

            // Returns an empty string if serialization throws, and that empty body is still
            // posted.
            return messageText;
        }
    }
}
