/*
 * Offline activation page that leads the user through a series of steps. When
 * Validator.IsLicenseKey accepts a key, the button that builds an offline authorization code with
 * OfflineAuth and copies it to the clipboard is enabled. Clicking the portal link opens it through
 * Process.Start, and a passcode that Validator.IsPassCode accepts enables Activate. Activate calls
 * OfflineAuth.ActivateByPassCode synchronously, stores the response and the trimmed key in
 * FormAuth.State and moves to the result page, while Cancel returns to the selection page. Labels
 * for later steps start disabled in the constructor and are enabled as each earlier step finishes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using GALNOTO.Auth.GUI.Actions;

namespace GALNOTO.Auth.GUI.Pages
{

    /// <summary>
    /// A page for offline license activation.
    /// </summary>
    public class Page02b_Offline : Page
    {
        // 
        // Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox OfflineActivate;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button ActiveateButton;
        private System.Windows.Forms.LinkLabel URL_PortalWeb;
        private System.Windows.Forms.TextBox KeyInput;
        private System.Windows.Forms.TextBox PassCodeInput;
        private System.Windows.Forms.Label Caption1;
        private System.Windows.Forms.Label LabelLicense;
        private System.Windows.Forms.Button CreateOfflineAuthCode;
        private System.Windows.Forms.Label LabelPassCode;
        private System.Windows.Forms.Label Caption2;
        private System.Windows.Forms.Label Caption3;
        private System.Windows.Forms.PictureBox PictureLicenseError;
        private System.Windows.Forms.PictureBox PictureLicenseValid;
        private System.Windows.Forms.Label AuthCopyMessage;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Page02b_Offline()
        {
            InitializeComponent();
            
            // These starting states must be set before the key is preloaded, because assigning a
            // stored key to KeyInput.Text raises TextChanged, and that handler decides whether
            // CreateOfflineAuthCode is enabled.
            Caption3.Enabled = false;
            LabelPassCode.Enabled = false;
            PictureLicenseError.Visible = false;
            PictureLicenseValid.Visible = false;
            CreateOfflineAuthCode.Enabled = false;
            AuthCopyMessage.Visible = false;
            ActiveateButton.Enabled = false;

            if (!String.IsNullOrEmpty(FormAuth.State.LicenseKey))
            {
                KeyInput.Text = FormAuth.State.LicenseKey;
            }
        }

        /// <summary>
        /// Event handler for `KeyInput` text changed.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        private void KeyInput_TextChanged(object sender, EventArgs e)
        {
            // The key is checked again on every edit, so a key that stops validating disables code
            // creation. Any code already copied stays on the clipboard.
            if (!Validator.IsLicenseKey(KeyInput.Text))
            {
                CreateOfflineAuthCode.Enabled = false;
                PictureLicenseValid.Visible = true;
                return;
            }
            CreateOfflineAuthCode.Enabled = true;
            PictureLicenseValid.Visible = false;
        }

        /// <summary>
        /// Event handler for the `OfflineCode` button click.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        private void OfflineCode_Click(object sender, EventArgs e)
        {
            // A new OfflineAuth is built from the text as typed on each click, so pressing the
            // button again after editing the key produces a code for the new key.
            var action = new OfflineAuth(KeyInput.Text);
            // Clipboard.SetText replaces whatever the clipboard held before, and it throws on a
            // null or empty string.
            Clipboard.SetText(action.CreateOffilineAuthCode());
            AuthCopyMessage.Visible = true;
            // Enabling Caption3 marks the next step, signing in to the portal, as available.
            Caption3.Enabled = true;
        }

        /// <summary>
        /// Event handler for the `URL_PortalWeb` link label click.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        private void URL_PortalWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            URL_PortalWeb.Visible = true;
            // The address opened is the link's own text, so changing the label's text changes
            // where the browser goes.
            Process.Start(URL_PortalWeb.Text);
            // This enables the passcode label as the following step.
            LabelPassCode.Enabled = true;
        }

        /// <summary>
        /// Event handler for `PassCodeInput` text changed.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        private void PassCodeInput_TextChanged(object sender, EventArgs e)
        {
            // This follows the same pattern as the key check: Activate and the error icon switch
            // on every edit of the passcode.
            if (!Validator.IsPassCode(PassCodeInput.Text))
            {
                ActiveateButton.Enabled = false;
                PictureLicenseError.Visible = true;
                return;
            }
            ActiveateButton.Enabled = true;
            PictureLicenseError.Visible = false;
        }

        /// <summary>
        /// Event handler for the `Cancel` button click.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            FormAuth.State.NextPage = new Page01_Select();
            FormAuth.DisplayNextPage();
        }

        /// <summary>
        /// Event handler for the `Activate` button click.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        private void ButtonActivate_Click(object sender, EventArgs e)
        {
            // Activate is disabled for the duration of the synchronous call. The page is replaced
            // straight afterwards, so the button is not re-enabled here.
            ActiveateButton.Enabled = false;
            var action = new OfflineAuth(KeyInput.Text);
            // This runs on the UI thread, so the window does not repaint until ActivateByPassCode
            // returns.
            FormAuth.State.Response = action.ActivateByPassCode(PassCodeInput.Text);
            var key = KeyInput.Text.Trim();
            FormAuth.State.LicenseKey = key;
            // Both the response and the key are already in FormAuth.State when DisplayNextPage is
            // called.
            FormAuth.State.NextPage = new Page10_Result();
            FormAuth.DisplayNextPage();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; 
        /// otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is called from the constructor to 
        /// initialize all controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page02b_Offline));
            this.OfflineActivate = new System.Windows.Forms.GroupBox();
            this.PictureLicenseValid = new System.Windows.Forms.PictureBox();
            this.PictureLicenseError = new System.Windows.Forms.PictureBox();
            this.CreateOfflineAuthCode = new System.Windows.Forms.Button();
            this.URL_PortalWeb = new System.Windows.Forms.LinkLabel();
            this.PassCodeInput = new System.Windows.Forms.TextBox();
            this.KeyInput = new System.Windows.Forms.TextBox();
            this.LabelPassCode = new System.Windows.Forms.Label();
            this.LabelLicense = new System.Windows.Forms.Label();
            this.Caption3 = new System.Windows.Forms.Label();
            this.Caption2 = new System.Windows.Forms.Label();
            this.Caption1 = new System.Windows.Forms.Label();
            this.CancelButton = new System.Windows.Forms.Button();
            this.ActiveateButton = new System.Windows.Forms.Button();
            this.AuthCopyMessage = new System.Windows.Forms.Label();
            this.OfflineActivate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureLicenseValid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureLicenseError)).BeginInit();
            this.SuspendLayout();
            // 
            // OfflineActivate
            // 
            this.OfflineActivate.Controls.Add(this.PictureLicenseValid);
            this.OfflineActivate.Controls.Add(this.PictureLicenseError);
            this.OfflineActivate.Controls.Add(this.CreateOfflineAuthCode);
            this.OfflineActivate.Controls.Add(this.URL_PortalWeb);
            this.OfflineActivate.Controls.Add(this.PassCodeInput);
            this.OfflineActivate.Controls.Add(this.KeyInput);
            this.OfflineActivate.Controls.Add(this.Caption3);
            this.OfflineActivate.Controls.Add(this.LabelPassCode);
            this.OfflineActivate.Controls.Add(this.LabelLicense);
            this.OfflineActivate.Controls.Add(this.AuthCopyMessage);
            this.OfflineActivate.Controls.Add(this.Caption1);
            this.OfflineActivate.Controls.Add(this.Caption2);
            this.OfflineActivate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OfflineActivate.Location = new System.Drawing.Point(12, 9);
            this.OfflineActivate.Name = "OfflineActivate";
            this.OfflineActivate.Size = new System.Drawing.Size(984, 491);
            this.OfflineActivate.TabIndex = 8;
            this.OfflineActivate.TabStop = false;
            this.OfflineActivate.Text = "Enter your license key API";
            // 
            // PictureLicenseValid
            // 
            this.PictureLicenseValid.Image = ((System.Drawing.Image)(resources.GetObject("PictureLicenseValid.Image")));
            this.PictureLicenseValid.Location = new System.Drawing.Point(706, 84);
            this.PictureLicenseValid.Name = "PictureLicenseValid";
            this.PictureLicenseValid.Size = new System.Drawing.Size(26, 30);
            this.PictureLicenseValid.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureLicenseValid.TabIndex = 14;
            this.PictureLicenseValid.TabStop = false;
            // 
            // PictureLicenseError
            // 
            this.PictureLicenseError.Image = ((System.Drawing.Image)(resources.GetObject("PictureLicenseError.Image")));
            this.PictureLicenseError.Location = new System.Drawing.Point(706, 414);
            this.PictureLicenseError.Name = "PictureLicenseError";
            this.PictureLicenseError.Size = new System.Drawing.Size(26, 30);
            this.PictureLicenseError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PictureLicenseError.TabIndex = 14;
            this.PictureLicenseError.TabStop = false;
            // 
            // CreateOfflineAuthCode
            // 
            this.CreateOfflineAuthCode.Location = new System.Drawing.Point(738, 84);
            this.CreateOfflineAuthCode.Name = "CreateOfflineAuthCode";
            this.CreateOfflineAuthCode.Size = new System.Drawing.Size(225, 30);
            this.CreateOfflineAuthCode.TabIndex = 13;
            this.CreateOfflineAuthCode.Text = "Create offline authorization code";
            this.CreateOfflineAuthCode.UseVisualStyleBackColor = true;
            this.CreateOfflineAuthCode.Click += new System.EventHandler(this.OfflineCode_Click);
            // 
            // URL_PortalWeb
            // 
            this.URL_PortalWeb.AutoSize = true;
            this.URL_PortalWeb.Location = new System.Drawing.Point(245, 253);
            this.URL_PortalWeb.Name = "URL_PortalWeb";
            this.URL_PortalWeb.Size = new System.Drawing.Size(273, 23);
            this.URL_PortalWeb.TabIndex = 12;
            this.URL_PortalWeb.TabStop = true;
            this.URL_PortalWeb.Text = "http://www.lanvirel.com/portal";
            this.URL_PortalWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.URL_PortalWeb_LinkClicked);
            // 
            // PassCodeInput
            // 
            this.PassCodeInput.Location = new System.Drawing.Point(249, 414);
            this.PassCodeInput.Name = "PassCodeInput";
            this.PassCodeInput.Size = new System.Drawing.Size(451, 30);
            this.PassCodeInput.TabIndex = 9;
            this.PassCodeInput.TextChanged += new System.EventHandler(this.PassCodeInput_TextChanged);
            // 
            // KeyInput
            // 
            this.KeyInput.Location = new System.Drawing.Point(249, 84);
            this.KeyInput.Name = "KeyInput";
            this.KeyInput.Size = new System.Drawing.Size(451, 30);
            this.KeyInput.TabIndex = 11;
            this.KeyInput.TextChanged += new System.EventHandler(this.KeyInput_TextChanged);
            // 
            // LabelPassCode
            // 
            this.LabelPassCode.AutoSize = true;
            this.LabelPassCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelPassCode.Location = new System.Drawing.Point(48, 374);
            this.LabelPassCode.Name = "LabelPassCode";
            this.LabelPassCode.Size = new System.Drawing.Size(205, 23);
            this.LabelPassCode.TabIndex = 4;
            this.LabelPassCode.Text = "Your offline passcode:";
            // 
            // LabelLicense
            // 
            this.LabelLicense.AutoSize = true;
            this.LabelLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelLicense.Location = new System.Drawing.Point(143, 417);
            this.LabelLicense.Name = "LabelLicense";
            this.LabelLicense.Size = new System.Drawing.Size(100, 23);
            this.LabelLicense.TabIndex = 6;
            this.LabelLicense.Text = "License:";
            // 
            // Caption3
            // 
            this.Caption3.AutoSize = true;
            this.Caption3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Caption3.Location = new System.Drawing.Point(48, 225);
            this.Caption3.Name = "Caption3";
            this.Caption3.Size = new System.Drawing.Size(535, 23);
            this.Caption3.TabIndex = 4;
            this.Caption3.Text = "Login to your account and enter your offline passphare:";
            // 
            // Caption2
            // 
            this.Caption2.AutoSize = true;
            this.Caption2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Caption2.Location = new System.Drawing.Point(48, 45);
            this.Caption2.Name = "Caption2";
            this.Caption2.Size = new System.Drawing.Size(415, 23);
            this.Caption2.TabIndex = 7;
            this.Caption2.Text = "Enter your personal license key, looks xxxx-xxxx-xxxx-xxxx";
            // 
            // Caption1
            // 
            this.Caption1.AutoSize = true;
            this.Caption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Caption1.Location = new System.Drawing.Point(122, 87);
            this.Caption1.Name = "Caption1";
            this.Caption1.Size = new System.Drawing.Size(130, 23);
            this.Caption1.TabIndex = 6;
            this.Caption1.Text = "License key..";
            // 
            // CancelButton
            // 
            this.CancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CancelButton.Location = new System.Drawing.Point(626, 506);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(182, 36);
            this.CancelButton.TabIndex = 9;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ActiveateButton
            // 
            this.ActiveateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ActiveateButton.Location = new System.Drawing.Point(814, 506);
            this.ActiveateButton.Name = "ActiveateButton";
            this.ActiveateButton.Size = new System.Drawing.Size(182, 36);
            this.ActiveateButton.TabIndex = 10;
            this.ActiveateButton.Text = "Activate";
            this.ActiveateButton.UseVisualStyleBackColor = true;
            this.ActiveateButton.Click += new System.EventHandler(this.ButtonActivate_Click);
            // 
            // AuthCopyMessage
            // 
            this.AuthCopyMessage.AutoSize = true;
            this.AuthCopyMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AuthCopyMessage.Location = new System.Drawing.Point(563, 132);
            this.AuthCopyMessage.Name = "AuthCopyMessage";
            this.AuthCopyMessage.Size = new System.Drawing.Size(400, 23);
            this.AuthCopyMessage.TabIndex = 6;
            this.AuthCopyMessage.Text = "Auth code created and copied to the clipboard";
            // 
            // Page02b_Offline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OfflineActivate);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.ActiveateButton);
            this.Name = "Page02b_Offline";
            this.OfflineActivate.ResumeLayout(false);
            this.OfflineActivate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureLicenseValid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureLicenseError)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
