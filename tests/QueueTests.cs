/*
 * Exercises QueueManager directly against the Robot Manager server of the shared fixture. The
 * tests cover filling a queue up to its maximum, stopping and restarting the loop that reads queue
 * counts, and the quick-add result messages. Each test builds its own manager and subscribes to
 * its events before adding a queue, because counts and messages arrive only through those events.
 */
using System.Threading;
using Xunit;

namespace RpaRobotSimulator.Tests
{
    [Collection("RobotManager")]
    public class QueueTests
    {
        public QueueTests(RobotManager server)
        {
            server.UseDefaults();
        }

        [Fact]
        public void QueueBelowItsMinimumIsFilledUpToItsMaximum()
        {
            QueueManager manager = new QueueManager();
            int lastCount = -2;
            manager.QueueCaseCountReported += (queue, count) => lastCount = count;
            QueueManagementInfo info = new QueueManagementInfo { QueueName = "OrderChecks", CaseId = "BP-BankerPro-Work-OrderChecks", DesiredCaseCountMin = 2, DesiredCaseCountMax = 4 };

            manager.AddQueueManagementInfo(info);

            // With a minimum of 2 and a maximum of 4, the test waits for a reported count of
            // exactly 4, the maximum the queue is filled to.
            Assert.True(Ui.WaitUntil(() => lastCount == 4), "count " + lastCount);
            manager.RemoveQueueManagementInfo(info);
            manager.Stop();
        }

        [Fact]
        public void SwitchingTheLastQueueOffStopsTheLoopAndSwitchingItOnAgainRunsOneLoop()
        {
            QueueManager manager = new QueueManager();
            MessageLog log = new MessageLog();
            manager.MessageGenerated += log.Add;
            QueueManagementInfo info = new QueueManagementInfo { QueueName = "OrderChecks", CaseId = "BP-BankerPro-Work-OrderChecks", DesiredCaseCountMin = 0, DesiredCaseCountMax = 0 };
            manager.AddQueueManagementInfo(info);
            log.WaitFor("Queue=OrderChecks");

            manager.RemoveQueueManagementInfo(info);
            // The flag must read false as soon as the last queue is removed, even though the loop
            // may still be sleeping.
            Assert.False(Ui.Get<bool>(manager, "mIsRunning"));

            // On again at once, while the stopped loop still sleeps: the count is read every
            // three seconds.
            manager.AddQueueManagementInfo(info);
            int before = log.Count("Queue=OrderChecks");
            Thread.Sleep(7500);
            // At one read every three seconds, 7.5 seconds fits two or three reads depending on
            // when the first falls. More would mean the stopped loop woke and ran beside the new
            // one.
            Assert.InRange(log.Count("Queue=OrderChecks") - before, 2, 3);
            manager.RemoveQueueManagementInfo(info);
        }

        [Fact]
        public void QuickAddReportsAnUnknownCaseType()
        {
            QueueManager manager = new QueueManager();
            string result = null;
            manager.AddCaseFinished += message => result = message;

            // An unknown case type is reported through AddCaseFinished with the offending id, not
            // thrown.
            manager.AddOneCase("No-Such-Type");

            Assert.Equal("Incorrect CaseID: No-Such-Type", result);
            manager.AddFiveCase("BP-BankerPro-Work-AddressChange");
            Assert.Equal("Added 5 Cases Successfully", result);
        }
    }
}
