using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RpaRobotSimulator.Tests
{
    [Collection("RobotManager")]
    public class MainFormTests
    {
        public MainFormTests(RobotManager server)
        {
            server.UseDefaults();
            File.Delete("default_profile.sim");
        }

        [Fact]
        public void SavedSimulationsAreLoadedAtTheNextStart()
        {
            using (MainForm form = new MainForm())
            {
                Ui.Get<BindingList<RobotSimulationInfo>>(form, "mRobotSimList")[0].RobotNamePrefix = "SAVED";
                form.QueueManagementList[0].QueueName = "SavedQueue";
                Ui.Click(form, "tsmiSave_Click");
            }

            using (MainForm next = new MainForm())
            {
                Assert.Equal("SAVED", Ui.Get<BindingList<RobotSimulationInfo>>(next, "mRobotSimList")[0].RobotNamePrefix);
                Assert.Equal("SavedQueue", next.QueueManagementList[0].QueueName);
                Assert.Equal(3, Ui.Get<BindingList<RPAServiceInfo>>(next, "mRpaServiceSimList").Count);
            }
            File.Delete("default_profile.sim");
        }

        [Fact]
        public void OpenEmptyThenOpenTemplateRefillsTheGrid()
        {
            using (MainForm form = new MainForm())
            {
                Ui.Click(form, "tsmiOpenEmpty_Click");
                Assert.Empty(Ui.Get<BindingList<RobotSimulationInfo>>(form, "mRobotSimList"));

                Ui.Click(form, "tsmiOpenTemplate_Click");

                Assert.Equal(4, Ui.Get<DataGridView>(form, "dataGridViewSimulationDetail").Rows.Count - 1);
            }
        }

        [Fact]
        public void ActivityLogTabShowsMessagesThatPassItsFilters()
        {
            using (MainForm form = new MainForm())
            {
                Ui.Get<CheckBox>(form, "cbLogHeartbeat").Checked = false;

                form.RobotSimulator.SendMessage("beat-message", RobotMessageType.Heartbeat);
                form.RobotSimulator.SendMessage("work-message", RobotMessageType.Work);

                string text = Ui.Get<RichTextBox>(form, "rtbRobotMessages").Text;
                Assert.DoesNotContain("beat-message", text);
                Assert.Contains("work-message", text);
                Ui.Click(form, "btnClearAllMsg_Click");
                Assert.Equal("", Ui.Get<RichTextBox>(form, "rtbRobotMessages").Text);
            }
        }
    }
}
