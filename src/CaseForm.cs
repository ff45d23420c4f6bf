/*
 * Collects settings for creating simulated cases in a chosen work queue and hands them to the main
 * form's AddCaseCreationService. The dialog has two modes, set by checkCaseLoad. When it is
 * checked, a minimum and maximum case count are sent with a null count and the dialog closes. When
 * it is unchecked, a fixed count from txtCaseCount is sent and the dialog stays open.
 * ToggleAutoLoadControls switches which count boxes are editable, and ValidateTextField skips
 * read-only boxes, so only the fields of the current mode are checked when focus leaves them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    public partial class CaseForm : Form
    {
        /// <summary>
        /// Owning form; it supplies the work queue list, the running services checked for
        /// duplicates, and the method that starts case creation.
        /// </summary>
        private RobotSimulationBasicForm mFormMain;
        /// <summary>
        /// One provider marks every invalid box; ValidateTextField sets or clears its error per
        /// box.
        /// </summary>
        private ErrorProvider mErrField = new ErrorProvider();
        
        public CaseForm(RobotSimulationBasicForm main)
        {
            InitializeComponent();
            mFormMain = main;
            cmbWorkQueue.DataSource = main.Workbaskets;            
        }

        /// <summary>
        /// Opens the dialog prefilled from an existing entry; the case id box stays read-only, so
        /// that value is passed through unchanged.
        /// </summary>
        public CaseForm(QueueManagementInfo caseInfo, RobotSimulationBasicForm main)
        {
            InitializeComponent();
            mFormMain = main;
            cmbWorkQueue.DataSource = main.Workbaskets;
            txtCaseType.Text = caseInfo.CaseId;
            txtMinCaseCount.Text = Convert.ToString(caseInfo.DesiredCaseCountMin);
            txtMaxCaseCount.Text = Convert.ToString(caseInfo.DesiredCaseCountMax);
            txtMinProcess.Text = Convert.ToString(caseInfo.ProcessMinTime);
            txtMaxProcess.Text = Convert.ToString(caseInfo.ProcessMaxTime);
            txtFailPercent.Text = Convert.ToString(caseInfo.FailurePercent);
            cmbWorkQueue.SelectedIndex = 0; //make user pick again
            // If the box was unchecked, setting this raises CheckedChanged, which runs
            // ToggleAutoLoadControls so the min and max count boxes become editable and the single
            // count box read-only.
            checkCaseLoad.Checked = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Styling is applied after base.OnLoad, so it runs once the Load event has been
            // raised.
            StyleHelper.Style(this);
        }

        /// <summary>
        /// Text that is not a whole number, or a failure percent outside 0 to 100 (101 or -1 fail,
        /// 0 and 100 pass), shows the error and sets e.Cancel, which keeps focus in the box; a
        /// valid value clears that box's error.
        /// </summary>
        private void ValidateTextField(TextBox txtBox, CancelEventArgs e)
        {
            //No need to validate since control cannot be edited
            if (txtBox.ReadOnly == true) return;

            int value;
            if (!int.TryParse(txtBox.Text, out value))
            {
                mErrField.SetError(txtBox, "Required Field");
                e.Cancel = true;
            }
            else if (txtBox.Name == "txtFailPercent" && (value > 100 || value < 0))
            {
                mErrField.SetError(txtBox, "Required Field");
                e.Cancel = true;
            }
            else
                mErrField.SetError(txtBox, string.Empty);
        }

        /// <summary>
        /// Each numeric box has its own Validating handler, but all of them forward to the same
        /// check.
        /// </summary>
        private void txtMinCaseCount_Validating(object sender, CancelEventArgs e)
        {
            ValidateTextField((sender as TextBox), e);
        }

        private void txtMinProcess_Validating(object sender, CancelEventArgs e)
        {
            ValidateTextField((sender as TextBox), e);
        }

        private void txtMaxProcess_Validating(object sender, CancelEventArgs e)
        {
            ValidateTextField((sender as TextBox), e);
        }

        private void txtFailPercent_Validating(object sender, CancelEventArgs e)
        {
            ValidateTextField((sender as TextBox), e);
        }

        private void txtMaxCaseCount_Validating(object sender, CancelEventArgs e)
        {
            ValidateTextField((sender as TextBox), e);
        }

        /// <summary>
        /// Checks run in order, and the first failure shows a message and returns without starting
        /// anything.
        /// </summary>
        private void btnStartCaseCreation_Click(object sender, EventArgs e)
        {
            try
            {
                // Index 0 counts as no selection, which is why the prefilling constructor resets
                // the list to it.
                if (cmbWorkQueue.SelectedIndex ==0)
                {
                    MessageBoxEx.Show(this, "Please select work queue.", "RPA Simulator Case Creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // This applies only in automatic mode, and equal values also fail: min 5 with max
                // 5 is rejected, min 5 with max 6 passes.
                if (checkCaseLoad.Checked && (Convert.ToInt32(txtMinCaseCount.Text) >= Convert.ToInt32(txtMaxCaseCount.Text)))
                {
                    MessageBoxEx.Show(this, "Maximum case count must be greater than Minimum case count", "RPA Simulator Case Creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A zero in either process time skips the ordering check, so min 30 with max 0 is
                // accepted while min 30 with max 10 is rejected; equal values pass.
                if (Convert.ToInt32(txtMinProcess.Text) != 0 && Convert.ToInt32(txtMaxProcess.Text) != 0
                    && Convert.ToInt32(txtMinProcess.Text) > Convert.ToInt32(txtMaxProcess.Text)) 
                {                    
                    MessageBoxEx.Show(this, "Maximum process time must be greater than Minimum process time", "RPA Simulator Case Creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // SelectedIndex is -1 when the list is empty; that passes the index-0 test above
                // and is caught here, before SelectedItem is read.
                if (cmbWorkQueue.SelectedIndex < 0) 
                {
                    MessageBoxEx.Show(this, "Cannot create cases. No workbasket available.", "RPA Simulator Case Creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                var caseInfo = new QueueManagementInfo();
                caseInfo.CaseId = txtCaseType.Text;
                caseInfo.QueueName = cmbWorkQueue.SelectedItem.ToString();
                caseInfo.DesiredCaseCountMin = Convert.ToInt32(txtMinCaseCount.Text);
                caseInfo.DesiredCaseCountMax = Convert.ToInt32(txtMaxCaseCount.Text);      
                caseInfo.ProcessMinTime = Convert.ToInt32(txtMinProcess.Text);
                caseInfo.ProcessMaxTime = Convert.ToInt32(txtMaxProcess.Text);
                caseInfo.FailurePercent = Convert.ToInt32(txtFailPercent.Text);

                if (checkCaseLoad.Checked)
                {                    

                    // Only one automatic service is allowed per case id: a matching CaseId in the
                    // main form's list blocks a second one.
                    var item = mFormMain.mBasicQueueManagementList.FirstOrDefault(q => q.mQueueInfo.CaseId == caseInfo.CaseId);
                    if(item != null)
                    {
                        MessageBoxEx.Show(this, "Case creation is already running for " + txtCaseType.Text, "RPA Simulator Case Creation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // A null count selects the min/max driven service; the dialog then closes with
                    // OK.
                    mFormMain.AddCaseCreationService(caseInfo, null);

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                   
                    // Manual mode passes the fixed count and leaves the dialog open, so the same
                    // settings can be submitted again.
                    mFormMain.AddCaseCreationService(caseInfo, Convert.ToInt32(txtCaseCount.Text));                    
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a FormatException from Convert.ToInt32 on non-numeric
                // text or one from AddCaseCreationService, is shown as a message and the dialog
                // stays open.
                MessageBoxEx.Show(this, ex.Message, "RPA Simulator Case Creation", MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void checkCaseLoad_CheckedChanged(object sender, EventArgs e)
        {
            ToggleAutoLoadControls();
        }

        /// <summary>
        /// Only the count boxes of the active mode are editable, and because ValidateTextField
        /// skips read-only boxes, this also decides which boxes get validated.
        /// </summary>
        private void ToggleAutoLoadControls()
        {
            if (checkCaseLoad.Checked)
            {
                txtCaseCount.ReadOnly = true;
                txtMinCaseCount.ReadOnly = false;
                txtMaxCaseCount.ReadOnly = false;
            }
            else
            {
                txtCaseCount.ReadOnly = false;
                txtMinCaseCount.ReadOnly = true;
                txtMaxCaseCount.ReadOnly = true;
                // When switching to a fixed count, focus moves to the count box that has just
                // become editable.
                txtCaseCount.Focus();
            }
        }

        private void txtCaseCount_Validating(object sender, CancelEventArgs e)
        {
            ValidateTextField((sender as TextBox), e);
        }

        /// <summary>
        /// Only the left button acts; mouse capture is released through Settings before the form's
        /// handle is passed to Settings.SendMessage.
        /// </summary>
        private void CaseForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Settings.ReleaseCapture();
                Settings.SendMessage(this.Handle);
            }
        }
    }
}
