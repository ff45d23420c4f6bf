namespace RpaRobotSimulator
{
    partial class CaseForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaseForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtMaxCaseCount = new System.Windows.Forms.TextBox();
            this.lblMaxCaseCount = new System.Windows.Forms.Label();
            this.txtMinProcess = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMaxProcess = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMinCaseCount = new System.Windows.Forms.TextBox();
            this.lblMinCaseCount = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFailPercent = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnStartCaseCreation = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCaseCount = new System.Windows.Forms.TextBox();
            this.lblCaseCount = new System.Windows.Forms.Label();
            this.checkCaseLoad = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbWorkQueue = new System.Windows.Forms.ComboBox();
            this.txtCaseType = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Assignment type";
            // 
            // txtMaxCaseCount
            // 
            this.txtMaxCaseCount.Location = new System.Drawing.Point(318, 238);
            this.txtMaxCaseCount.Name = "txtMaxCaseCount";
            this.txtMaxCaseCount.Size = new System.Drawing.Size(117, 20);
            this.txtMaxCaseCount.TabIndex = 4;
            this.txtMaxCaseCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtMaxCaseCount_Validating);
            // 
            // lblMaxCaseCount
            // 
            this.lblMaxCaseCount.AutoSize = true;
            this.lblMaxCaseCount.Location = new System.Drawing.Point(20, 241);
            this.lblMaxCaseCount.Name = "lblMaxCaseCount";
            this.lblMaxCaseCount.Size = new System.Drawing.Size(107, 13);
            this.lblMaxCaseCount.TabIndex = 2;
            this.lblMaxCaseCount.Text = "Maximum case count";
            // 
            // txtMinProcess
            // 
            this.txtMinProcess.Location = new System.Drawing.Point(318, 378);
            this.txtMinProcess.Name = "txtMinProcess";
            this.txtMinProcess.Size = new System.Drawing.Size(117, 20);
            this.txtMinProcess.TabIndex = 5;
            this.txtMinProcess.Validating += new System.ComponentModel.CancelEventHandler(this.txtMinProcess_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 378);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(159, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Minimum process time (seconds)";
            // 
            // txtMaxProcess
            // 
            this.txtMaxProcess.Location = new System.Drawing.Point(318, 404);
            this.txtMaxProcess.Name = "txtMaxProcess";
            this.txtMaxProcess.Size = new System.Drawing.Size(117, 20);
            this.txtMaxProcess.TabIndex = 6;
            this.txtMaxProcess.Validating += new System.ComponentModel.CancelEventHandler(this.txtMaxProcess_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 407);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(162, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Maximum process time (seconds)";
            // 
            // txtMinCaseCount
            // 
            this.txtMinCaseCount.Location = new System.Drawing.Point(318, 208);
            this.txtMinCaseCount.Name = "txtMinCaseCount";
            this.txtMinCaseCount.Size = new System.Drawing.Size(117, 20);
            this.txtMinCaseCount.TabIndex = 3;
            this.txtMinCaseCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtMinCaseCount_Validating);
            // 
            // lblMinCaseCount
            // 
            this.lblMinCaseCount.AutoSize = true;
            this.lblMinCaseCount.Location = new System.Drawing.Point(20, 211);
            this.lblMinCaseCount.Name = "lblMinCaseCount";
            this.lblMinCaseCount.Size = new System.Drawing.Size(104, 13);
            this.lblMinCaseCount.TabIndex = 8;
            this.lblMinCaseCount.Text = "Minimum case count";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 179);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Work queue";
            // 
            // txtFailPercent
            // 
            this.txtFailPercent.Location = new System.Drawing.Point(318, 433);
            this.txtFailPercent.Name = "txtFailPercent";
            this.txtFailPercent.Size = new System.Drawing.Size(117, 20);
            this.txtFailPercent.TabIndex = 7;
            this.txtFailPercent.Validating += new System.ComponentModel.CancelEventHandler(this.txtFailPercent_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 436);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(115, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Percent of cases to fail";
            // 
            // btnStartCaseCreation
            // 
            this.btnStartCaseCreation.Location = new System.Drawing.Point(318, 479);
            this.btnStartCaseCreation.Name = "btnStartCaseCreation";
            this.btnStartCaseCreation.Size = new System.Drawing.Size(117, 23);
            this.btnStartCaseCreation.TabIndex = 8;
            this.btnStartCaseCreation.Text = "Start Case Creation";
            this.btnStartCaseCreation.UseVisualStyleBackColor = true;
            this.btnStartCaseCreation.Click += new System.EventHandler(this.btnStartCaseCreation_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(23, 479);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(20, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(149, 16);
            this.label8.TabIndex = 16;
            this.label8.Text = "Configure case creation";
            // 
            // txtCaseCount
            // 
            this.txtCaseCount.Location = new System.Drawing.Point(318, 270);
            this.txtCaseCount.Name = "txtCaseCount";
            this.txtCaseCount.ReadOnly = true;
            this.txtCaseCount.Size = new System.Drawing.Size(117, 20);
            this.txtCaseCount.TabIndex = 18;
            this.txtCaseCount.Text = "15";
            this.txtCaseCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtCaseCount_Validating);
            // 
            // lblCaseCount
            // 
            this.lblCaseCount.AutoSize = true;
            this.lblCaseCount.Location = new System.Drawing.Point(20, 273);
            this.lblCaseCount.Name = "lblCaseCount";
            this.lblCaseCount.Size = new System.Drawing.Size(81, 13);
            this.lblCaseCount.TabIndex = 19;
            this.lblCaseCount.Text = "Cases to create";
            // 
            // checkCaseLoad
            // 
            this.checkCaseLoad.AutoSize = true;
            this.checkCaseLoad.Location = new System.Drawing.Point(23, 146);
            this.checkCaseLoad.Name = "checkCaseLoad";
            this.checkCaseLoad.Size = new System.Drawing.Size(179, 17);
            this.checkCaseLoad.TabIndex = 20;
            this.checkCaseLoad.Text = "Maintain case load automatically";
            this.checkCaseLoad.UseVisualStyleBackColor = true;
            this.checkCaseLoad.CheckedChanged += new System.EventHandler(this.checkCaseLoad_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 336);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(354, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "is defined here, the defaults associated with the RPA service will be used.";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(12, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(183, 16);
            this.label11.TabIndex = 23;
            this.label11.Text = "RPA Simulator Case Creation";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(20, 316);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(344, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "When processing assignments of this type, use these metrics. If no data";
            // 
            // cmbWorkQueue
            // 
            this.cmbWorkQueue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWorkQueue.FormattingEnabled = true;
            this.cmbWorkQueue.Location = new System.Drawing.Point(110, 176);
            this.cmbWorkQueue.Name = "cmbWorkQueue";
            this.cmbWorkQueue.Size = new System.Drawing.Size(325, 21);
            this.cmbWorkQueue.TabIndex = 25;
            // 
            // txtCaseType
            // 
            this.txtCaseType.Location = new System.Drawing.Point(23, 113);
            this.txtCaseType.Name = "txtCaseType";
            this.txtCaseType.ReadOnly = true;
            this.txtCaseType.Size = new System.Drawing.Size(412, 20);
            this.txtCaseType.TabIndex = 26;
            // 
            // CaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 521);
            this.Controls.Add(this.txtCaseType);
            this.Controls.Add(this.cmbWorkQueue);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.checkCaseLoad);
            this.Controls.Add(this.txtCaseCount);
            this.Controls.Add(this.lblCaseCount);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStartCaseCreation);
            this.Controls.Add(this.txtFailPercent);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtMinCaseCount);
            this.Controls.Add(this.lblMinCaseCount);
            this.Controls.Add(this.txtMaxProcess);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMinProcess);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMaxCaseCount);
            this.Controls.Add(this.lblMaxCaseCount);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RPA Simulator Case Creation";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CaseForm_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMaxCaseCount;
        private System.Windows.Forms.Label lblMaxCaseCount;
        private System.Windows.Forms.TextBox txtMinProcess;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMaxProcess;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMinCaseCount;
        private System.Windows.Forms.Label lblMinCaseCount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFailPercent;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnStartCaseCreation;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtCaseCount;
        private System.Windows.Forms.Label lblCaseCount;
        private System.Windows.Forms.CheckBox checkCaseLoad;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbWorkQueue;
        private System.Windows.Forms.TextBox txtCaseType;
    }
}
