/*
 * Collects the robot manager URL and two credential pairs, then signs in on a background thread
 * and closes with DialogResult.OK. btnLogin_Click validates the fields and copies them onto the
 * main form. Login then runs AuthenticateRobotCredentials, AuthenticateCaseCredentials and
 * FetchWorkbaskets in that order on a BackgroundWorker, while a modal progress dialog holds the
 * UI. The worker methods read the credentials back from the main form, show failures in message
 * boxes marshalled through Invoke, and leave case types in mCases. On success the completion
 * handler saves a changed URL to the settings file, passes the cases to the main form and closes.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
   public class RPASimulationLogin : Form
   {
      /// <summary>
      /// Written on the worker thread in DoWork and read in RunWorkerCompleted, which only runs
      /// after DoWork has finished.
      /// </summary>
      private bool                 mIsAuthenticated               = false;
      private RobotSimulationBasicForm mBasicFormMain;
      private ErrorProvider        mErrField;
      private BackgroundWorker     mWorker;
      private ProgressControl      mProgress;
      /// <summary>
      /// Stays null until a case response deserializes to a DTO, and stays null if that DTO is
      /// null.
      /// </summary>
      private CaseData[]           mCases;

      private const string ENDPOINT_PACKAGES          = "/PRRestService/robotics/v1/packages";
      /// <summary>
      /// Used for the robot manager check whenever the mode is not Basic; the RPA service check
      /// always uses ENDPOINT_PACKAGES.
      /// </summary>
      private const string ENDPOINT_PACKAGES_SSO      = "/PRRestService/roboticsSSO/v1/packages";
      private const string ENDPOINT_GET_CASE_V1       = "/api/v1/casetypes";
      private const string WORK_BASKET_ENDPOINT       = "/api/v1/data/D_pyRobotWorkbasketList";

      private TextBox  txtServerUrl;
      private Label    lblServer;
      private GroupBox groupBox1;
      private Label    label2;
      private Label    label1;
      private TextBox  txtLoginPassword;
      private TextBox  txtLoginUser;
      private Label    label5;
      private Label    lblCasePass;
      private Label    lblCaseUser;
      private TextBox  txtCasePassword;
      private TextBox  txtCaseUser;
      private Label    lblEnterCaseCreds;
      private Button   btnLogin;
      private Button   btnExit;
      private Label    lblTitle;

      private IContainer components = null;

      public RPASimulationLogin(RobotSimulationBasicForm main)
      {
         // Must run before LoadSettings and the Kerberos changes below, because both write to
         // controls created here.
         InitializeComponent();

         mBasicFormMain = main;

         mErrField = new ErrorProvider();
         mErrField.BlinkStyle = ErrorBlinkStyle.NeverBlink;

         LoadSettings();

         // In Kerberos mode only a robot name is asked for. The case password field is hidden and
         // emptied, and ValidateTextField lets it pass.
         if (Settings.AuthenticationMode == ServerAuthMode.Kerberos)
         {
            lblTitle.Text += $" ({ServerAuthMode.Kerberos})";
            lblEnterCaseCreds.Text = "Enter the Robot name used to create cases";
            lblCaseUser.Text = "Robot Name";
            // Moves the text box 45 pixels right, clear of the longer "Robot Name" label.
            txtCaseUser.Location = new Point(txtCaseUser.Location.X + 45, txtCaseUser.Location.Y);
            lblCasePass.Visible = false;
            // Emptied so that btnLogin_Click copies an empty QueuePassword to the main form.
            txtCasePassword.Text = string.Empty;
            txtCasePassword.Visible = false;
         }
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         StyleHelper.Style(this);
      }

      private void Login()
      {
         // A new worker and progress dialog are made on each attempt, because both are disposed
         // when Login returns.
         mWorker    = new BackgroundWorker();
         mProgress  = new ProgressControl();
         // The && short-circuits, so case credentials are checked only after the robot check
         // passes, and work queues are fetched only if both pass. Each of these methods catches
         // its own exceptions and returns false.
         mWorker.DoWork += (s, e) =>
         {
            // authenticate RPA service user
            mIsAuthenticated = AuthenticateRobotCredentials() && AuthenticateCaseCredentials();
            if (mIsAuthenticated)
               FetchWorkbaskets();
         };

         mWorker.RunWorkerCompleted += (s, e) =>
         {
            // Invoke runs the body on the UI thread, which owns this form and the progress dialog.
            this.Invoke(new Action(() =>
            {
               this.Opacity = 1;
               // Closing the progress dialog ends its ShowDialog call in Login, which then goes on
               // to dispose it and the worker.
               mProgress.Close();
               if (mIsAuthenticated)
               {
                  // The settings file is rewritten only when the URL differs, e.g. a stored
                  // "srv/a" with a new "srv/b" writes "srv/b"; an unchanged URL writes nothing.
                  var settings = JsonConvert.DeserializeObject<SettingsFileDto>(File.ReadAllText(Settings.SETTING_FILE_PATH));
                  if (settings.Url != mBasicFormMain.ServerUrl)
                  {
                     settings.Url = mBasicFormMain.ServerUrl;
                     File.WriteAllText(Settings.SETTING_FILE_PATH, JsonConvert.SerializeObject(settings, Formatting.Indented));
                  }

                  if (null != mCases)
                     mBasicFormMain.AddCases(mCases);

                  // On failure neither this nor Close runs, so the form stays open and the user
                  // can correct the fields and try again.
                  this.DialogResult = DialogResult.OK;
                  this.Close();
               }
            }));
         };

         // The worker starts first because ShowDialog blocks here until the completion handler
         // closes the progress dialog.
         mWorker.RunWorkerAsync();
         mProgress.ShowDialog();
         // A dialog closed after ShowDialog is only hidden, so both are released here.
         mProgress.Dispose();
         mWorker.Dispose();
      }

      private void LoadSettings()
      {
         // Prefills the fields from Settings; RobotManagerUrl is updated there after a successful
         // robot manager check.
         txtServerUrl.Text    = Settings.RobotManagerUrl;
         txtLoginUser.Text    = Settings.RobotUsername;
         txtLoginPassword.Text = Settings.RobotPassword;
         txtCaseUser.Text     = Settings.QueueUsername;
         txtCasePassword.Text = Settings.QueuePassword;
      }

      private bool AuthenticateRobotCredentials()
      {
         try
         {
            // Picks the packages endpoint by authentication mode and appends it to the URL the
            // user entered.
            var url = Settings.UrlCombine(mBasicFormMain.ServerUrl, Settings.AuthenticationMode == ServerAuthMode.Basic ? ENDPOINT_PACKAGES : ENDPOINT_PACKAGES_SSO);
            var  response = RobotClient.HttpGet(url, mBasicFormMain.RobotUsername, mBasicFormMain.RobotPassword);
            // Only 200 passes; any other status, including other 2xx codes, fails the login.
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
               // The error body is read here, before Invoke, so the message box can show the
               // server's text.
               var errorMsg = response.Content.ReadAsStringAsync().Result;

               this.Invoke(new Action(() =>
               {
                  MessageBoxEx.Show(this,
                     $"Status Code: '{response.StatusCode}'.\nMessage: '{errorMsg}'",
                     "RPA Simulator Robot Login Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }));
               return false;
            }
            else
            {
               // The URL is stored in Settings only after the robot manager has accepted the
               // credentials.
               Settings.RobotManagerUrl = mBasicFormMain.ServerUrl;
            }

            // The second check goes to RobotManagerUrlRpaService when it is set, otherwise to the
            // entered server URL, and always uses the Basic packages path with a Basic header from
            // RpaServiceClient.
            url = Settings.UrlCombine(string.IsNullOrWhiteSpace(Settings.RobotManagerUrlRpaService) ? mBasicFormMain.ServerUrl : Settings.RobotManagerUrlRpaService, ENDPOINT_PACKAGES);
            response = RpaServiceClient.HttpGet(url, new NetworkCredential { Username = mBasicFormMain.RobotUsername, Password = mBasicFormMain.RobotPassword });
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
               var errorMsg = response.Content.ReadAsStringAsync().Result;

               this.Invoke(new Action(() =>
               {
                  MessageBoxEx.Show(this,
                     $"Status Code: '{response.StatusCode}'.\nMessage: '{errorMsg}'",
                     "RPA Simulator RPA Service Login Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }));
               return false;
            }

            return true;
         }
         catch (Exception ex)
         {
            this.Invoke(new Action(() =>
            {
               MessageBoxEx.Show(this,
                    "Failed to authenticate registration operator credentials.\n" + ex.Message + "\n" + ex.InnerException?.Message,
                    "RPA Simulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
            return false;
         }
      }

      private bool AuthenticateCaseCredentials()
      {
         try
         {
            // authenticate user credentials
            var url = Settings.UrlCombine(mBasicFormMain.ServerUrl, ENDPOINT_GET_CASE_V1);
            // Uses the queue credentials; in Kerberos mode the password is the empty string set in
            // the constructor.
            var response = RobotClient.HttpGet(url, mBasicFormMain.QueueUsername, mBasicFormMain.QueuePassword);
            // The body is read before the status check so it can be shown on both failure and
            // success.
            var  content = response.Content.ReadAsStringAsync().Result;
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
               this.Invoke(new Action(() =>
               {
                  MessageBoxEx.Show(this,
                     $"Status Code: '{response.StatusCode}'.\nMessage: '{content}'",
                     "RPA Simulator Case Login Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }));
               return false;
            }

            if (Settings.IsDebug)
            {
               this.Invoke(new Action(() =>
               {
                  MessageBoxEx.Show(this,
                     $"Status Code: '{response.StatusCode}'. \n{content.Substring(0, Math.Min(300, content.Length))}",
                     "RPA Simulator Case Login Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
               }));
            }

            // A body that deserializes to null still counts as a successful login, with no cases
            // passed on.
            var dto = JsonConvert.DeserializeObject<CaseDataDTO>(content);
            mCases = dto?.CaseTypes;
            return true;
         }
         catch (Exception ex)
         {
            this.Invoke(new Action(() =>
            {
               MessageBoxEx.Show(this,
                  "Failed to authenticate case credentials.\n" + ex.Message + "\n" + ex.InnerException?.Message,
                  "RPA Simulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
            return false;
         }
      }

      private void FetchWorkbaskets()
      {
         try
         {
            var url      = Settings.UrlCombine(mBasicFormMain.ServerUrl, WORK_BASKET_ENDPOINT);
            var response = RobotClient.HttpGet(url, mBasicFormMain.QueueUsername, mBasicFormMain.QueuePassword);
            var content  = response.Content.ReadAsStringAsync().Result;

            // Accepts any 2xx status. A failure here only shows a message and leaves
            // mIsAuthenticated true, so the login still completes.
            if (!response.IsSuccessStatusCode)
            {
               this.Invoke(new Action(() =>
               {
                  MessageBoxEx.Show(this,
                      $"Status Code: '{response.StatusCode}'.\nMessage: '{content}'",
                      "RPA Simulator Workgroup Retrieval Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }));
            }
            else
            {
               var dto = JsonConvert.DeserializeObject<WorkbasketDTO>(content);
               if (dto != null)
               {
                  foreach (var work in dto.Workbaskets)
                  {
                     // This queue is left out of the list offered on the main form.
                     if (work.Name == "Failed Robotic Assignments")
                        continue;
                     mBasicFormMain.Workbaskets.Add(work.Name);
                  }
                  // Inserted after the loop so the prompt comes first, e.g. fetched "A" and "B"
                  // give ["Please select work queue...", "A", "B"].
                  mBasicFormMain.Workbaskets.Insert(0, "Please select work queue...");
               }
            }
         }
         catch (Exception ex)
         {
            this.Invoke(new Action(() =>
            {
               MessageBoxEx.Show(this,
                   ex.Message + "\n" + ex.InnerException?.Message,
                   "RPA Simulator Workgroup Retrieval Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
         }
      }

      private bool ValidateTextField(TextBox txtBox)
      {
         if (Settings.AuthenticationMode == ServerAuthMode.Kerberos)
         {
            // no password to validate, only the robot name is used
            if (txtBox == txtCasePassword)
               return true;
         }

         // Whitespace-only text counts as empty.
         if (string.IsNullOrWhiteSpace(txtBox.Text))
         {
            mErrField.SetError(txtBox, "Required Field");
            return false;
         }
         else
         {
            // An empty message clears any error icon already shown for this box.
            mErrField.SetError(txtBox, string.Empty);
            return true;
         }
      }

      #region EventHandlers

      private void btnExit_Click(object sender, EventArgs e)
      {
         // Ends the whole process with exit code 0, not just this dialog.
         System.Environment.Exit(0);
      }

      private void btnLogin_Click(object sender, EventArgs e)
      {
         if (!ValidateAllInputs())
            return;

         // These are copied before Login because the worker methods read the credentials and URL
         // from the main form, not from these boxes.
         mBasicFormMain.RobotUsername = txtLoginUser.Text;
         mBasicFormMain.RobotPassword = txtLoginPassword.Text;
         mBasicFormMain.QueueUsername = txtCaseUser.Text;
         mBasicFormMain.QueuePassword = txtCasePassword.Text;
         // Trim('/') strips slashes at both ends, e.g. "srv/prweb/" becomes "srv/prweb", before
         // paths starting with '/' are combined onto it.
         mBasicFormMain.ServerUrl     = txtServerUrl.Text.Trim('/');

         Login();
      }

      private bool ValidateAllInputs()
      {
         // Checks stop at the first empty field, so only that field gets an error mark on this
         // click.
         if (!ValidateTextField(txtServerUrl))
            return false;

         if (!ValidateTextField(txtLoginUser))
            return false;

         if (!ValidateTextField(txtLoginPassword))
            return false;

         if (!ValidateTextField(txtCaseUser))
            return false;

         if (!ValidateTextField(txtCasePassword))
            return false;

         return true;
      }

      /// <summary>
      /// The Validating handlers only set or clear the error mark; e.Cancel is never set, so focus
      /// can still leave an empty field.
      /// </summary>
      private void txtServerUrl_Validating(object sender, CancelEventArgs e)
      {
         ValidateTextField(sender as TextBox);
      }

      private void txtLoginUser_Validating(object sender, CancelEventArgs e)
      {
         ValidateTextField(sender as TextBox);
      }

      private void txtLoginPassword_Validating(object sender, CancelEventArgs e)
      {
         ValidateTextField(sender as TextBox);
      }

      private void txtCaseUser_Validating(object sender, CancelEventArgs e)
      {
         ValidateTextField(sender as TextBox);
      }

      private void txtCasePassword_Validating(object sender, CancelEventArgs e)
      {
         ValidateTextField(sender as TextBox);
      }

      #endregion


      [DllImport("user32.dll")]
      private static extern bool SetForegroundWindow(IntPtr hWnd);

      private void RPASimulationLogin_MouseDown(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Left)
         {
            // move window
            Settings.ReleaseCapture();
            Settings.SendMessage(this.Handle);
         }
      }

      private void RPASimulationLogin_Shown(object sender, EventArgs e)
      {
         // Brings the login window to the front when it first appears.
         SetForegroundWindow(this.Handle);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Lays out the controls and wires the Validating, Click, Shown and MouseDown handlers used
      /// above; both password boxes mask their input.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(RPASimulationLogin));
         this.txtServerUrl      = new TextBox();
         this.lblServer         = new Label();
         this.groupBox1         = new GroupBox();
         this.lblEnterCaseCreds = new Label();
         this.label5            = new Label();
         this.lblCasePass       = new Label();
         this.lblCaseUser       = new Label();
         this.txtCasePassword   = new TextBox();
         this.txtCaseUser       = new TextBox();
         this.label2            = new Label();
         this.label1            = new Label();
         this.txtLoginPassword  = new TextBox();
         this.txtLoginUser      = new TextBox();
         this.btnLogin          = new Button();
         this.btnExit           = new Button();
         this.lblTitle          = new Label();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // txtServerUrl
         // 
         this.txtServerUrl.Location = new Point(19, 85);
         this.txtServerUrl.Name = "txtServerUrl";
         this.txtServerUrl.Size = new Size(572, 20);
         this.txtServerUrl.TabIndex = 0;
         this.txtServerUrl.Validating += new CancelEventHandler(this.txtServerUrl_Validating);
         // 
         // lblServer
         // 
         this.lblServer.AutoSize = true;
         this.lblServer.Location = new Point(16, 59);
         this.lblServer.Name = "lblServer";
         this.lblServer.Size = new Size(123, 13);
         this.lblServer.TabIndex = 1;
         this.lblServer.Text = "Enter the robot server url";
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add(this.lblEnterCaseCreds);
         this.groupBox1.Controls.Add(this.label5);
         this.groupBox1.Controls.Add(this.lblCasePass);
         this.groupBox1.Controls.Add(this.lblCaseUser);
         this.groupBox1.Controls.Add(this.txtCasePassword);
         this.groupBox1.Controls.Add(this.txtCaseUser);
         this.groupBox1.Controls.Add(this.label2);
         this.groupBox1.Controls.Add(this.label1);
         this.groupBox1.Controls.Add(this.txtLoginPassword);
         this.groupBox1.Controls.Add(this.txtLoginUser);
         this.groupBox1.Location = new Point(19, 111);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new Size(572, 176);
         this.groupBox1.TabIndex = 2;
         this.groupBox1.TabStop = false;
         // 
         // lblEnterCaseCreds
         // 
         this.lblEnterCaseCreds.AutoSize = true;
         this.lblEnterCaseCreds.Location = new Point(16, 97);
         this.lblEnterCaseCreds.Name = "lblEnterCaseCreds";
         this.lblEnterCaseCreds.Size = new Size(206, 13);
         this.lblEnterCaseCreds.TabIndex = 10;
         this.lblEnterCaseCreds.Text = "Enter the credentials used to create cases";
         // 
         // label5
         // 
         this.label5.AutoSize = true;
         this.label5.Location = new Point(16, 27);
         this.label5.Name = "label5";
         this.label5.Size = new Size(197, 13);
         this.label5.TabIndex = 3;
         this.label5.Text = "Enter the credentials used to start robots";
         // 
         // lblCasePass
         // 
         this.lblCasePass.AutoSize = true;
         this.lblCasePass.Location = new Point(304, 125);
         this.lblCasePass.Name = "lblCasePass";
         this.lblCasePass.Size = new Size(53, 13);
         this.lblCasePass.TabIndex = 9;
         this.lblCasePass.Text = "Password";
         // 
         // lblCaseUser
         // 
         this.lblCaseUser.AutoSize = true;
         this.lblCaseUser.Location = new Point(16, 125);
         this.lblCaseUser.Name = "lblCaseUser";
         this.lblCaseUser.Size = new Size(29, 13);
         this.lblCaseUser.TabIndex = 6;
         this.lblCaseUser.Text = "User";
         // 
         // txtCasePassword
         // 
         this.txtCasePassword.Location = new Point(376, 122);
         this.txtCasePassword.Name = "txtCasePassword";
         this.txtCasePassword.PasswordChar = '*';
         this.txtCasePassword.Size = new Size(176, 20);
         this.txtCasePassword.TabIndex = 8;
         this.txtCasePassword.UseSystemPasswordChar = true;
         this.txtCasePassword.Validating += new CancelEventHandler(this.txtCasePassword_Validating);
         // 
         // txtCaseUser
         // 
         this.txtCaseUser.Location = new Point(55, 122);
         this.txtCaseUser.Name = "txtCaseUser";
         this.txtCaseUser.Size = new Size(176, 20);
         this.txtCaseUser.TabIndex = 7;
         this.txtCaseUser.Validating += new CancelEventHandler(this.txtCaseUser_Validating);
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new Point(304, 55);
         this.label2.Name = "label2";
         this.label2.Size = new Size(53, 13);
         this.label2.TabIndex = 5;
         this.label2.Text = "Password";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new Point(16, 55);
         this.label1.Name = "label1";
         this.label1.Size = new Size(29, 13);
         this.label1.TabIndex = 3;
         this.label1.Text = "User";
         // 
         // txtLoginPassword
         // 
         this.txtLoginPassword.Location = new Point(376, 52);
         this.txtLoginPassword.Name = "txtLoginPassword";
         this.txtLoginPassword.PasswordChar = '*';
         this.txtLoginPassword.Size = new Size(176, 20);
         this.txtLoginPassword.TabIndex = 4;
         this.txtLoginPassword.UseSystemPasswordChar = true;
         this.txtLoginPassword.Validating += new CancelEventHandler(this.txtLoginPassword_Validating);
         // 
         // txtLoginUser
         // 
         this.txtLoginUser.Location = new Point(55, 52);
         this.txtLoginUser.Name = "txtLoginUser";
         this.txtLoginUser.Size = new Size(176, 20);
         this.txtLoginUser.TabIndex = 3;
         this.txtLoginUser.Validating += new CancelEventHandler(this.txtLoginUser_Validating);
         // 
         // btnLogin
         // 
         this.btnLogin.Location = new Point(516, 292);
         this.btnLogin.Name = "btnLogin";
         this.btnLogin.Size = new Size(75, 23);
         this.btnLogin.TabIndex = 3;
         this.btnLogin.Text = "Login";
         this.btnLogin.UseVisualStyleBackColor = true;
         this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
         // 
         // btnExit
         // 
         this.btnExit.Location = new Point(569, 14);
         this.btnExit.Margin = new Padding(2);
         this.btnExit.Name = "btnExit";
         this.btnExit.Size = new Size(22, 24);
         this.btnExit.TabIndex = 9;
         this.btnExit.Text = "X";
         this.btnExit.UseVisualStyleBackColor = true;
         this.btnExit.Click += new EventHandler(this.btnExit_Click);
         // 
         // lblTitle
         // 
         this.lblTitle.AutoSize = true;
         this.lblTitle.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.lblTitle.Location = new Point(16, 18);
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.Size = new Size(138, 17);
         this.lblTitle.TabIndex = 10;
         this.lblTitle.Text = "RPA Simulator Login";
         // 
         // RPASimulationLogin
         // 
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(605, 321);
         this.Controls.Add(this.lblTitle);
         this.Controls.Add(this.btnExit);
         this.Controls.Add(this.btnLogin);
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.lblServer);
         this.Controls.Add(this.txtServerUrl);
         this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
         this.Name = "RPASimulationLogin";
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "RPA Simulator Login";
         this.Shown += new EventHandler(this.RPASimulationLogin_Shown);
         this.MouseDown += new MouseEventHandler(this.RPASimulationLogin_MouseDown);
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
