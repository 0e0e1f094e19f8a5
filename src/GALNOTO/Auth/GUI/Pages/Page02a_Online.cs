/*
 * Online activation page: the constructor disables Activate and preloads any license key already
 * held in FormAuth.State, and KeyInput_TextChanged keeps Activate enabled only while
 * Validator.IsLicenseKey accepts the text. Activate saves the trimmed key to shared state, awaits
 * OnlineAuth.ActivateAsync, stores the result in FormAuth.State.Response and moves to the result
 * page, while Cancel returns to the selection page. Every move sets FormAuth.State.NextPage before
 * calling FormAuth.DisplayNextPage.
 */
using System;
using System.Windows.Forms;
using GALNOTO.Auth.GUI.Actions;

namespace GALNOTO.Auth.GUI.Pages
{

    /// <summary>
    /// A page for online activation.
    /// </summary>
    public class Page02a_Online : Page
    {
        // 
        // Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox IdBox;
        private System.Windows.Forms.Button ActivateButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.TextBox KeyInput;
        private System.Windows.Forms.Label KeyLabel;
        private System.Windows.Forms.Label Caption;
        private System.Windows.Forms.PictureBox ErrorImage;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Page02a_Online()
        {
            InitializeComponent();

            // These are set before the key is preloaded because assigning a stored key to
            // KeyInput.Text raises TextChanged, and that handler then re-enables Activate only if
            // the stored key validates.
            ActivateButton.Enabled = false;
            ErrorImage.Visible = false;

            if (!String.IsNullOrEmpty(FormAuth.State.LicenseKey))
            {
                KeyInput.Text = FormAuth.State.LicenseKey;
            }
        }

        /// <summary>
        /// Event handler for the `Cancel` button click.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            FormAuth.State.NextPage = new Page01_Select();
            FormAuth.DisplayNextPage();
        }

        /// <summary>
        /// Event handler for `KeyInput` text changed.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        private void KeyInput_TextChanged(object sender, EventArgs e)
        {
            // This runs on every edit, so the button and the error icon always match the current
            // text. For example, clearing the box disables Activate and shows the icon.
            if (!Validator.IsLicenseKey(KeyInput.Text))
            {
                ActivateButton.Enabled = false;
                ErrorImage.Visible = true;
                return;
            }
            ActivateButton.Enabled = true;
            ErrorImage.Visible = false;
        }

        /// <summary>
        /// Event handler for the `Activate` button click.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        async void ActivateButton_Click(object sender, EventArgs e)
        {
            // Activate stays disabled while the request is awaited, so further clicks cannot start
            // a second activation in the meantime.
            ActivateButton.Enabled = false;
            // Surrounding whitespace is removed before the key is saved for other pages and passed
            // to OnlineAuth.
            var key = KeyInput.Text.Trim();
            FormAuth.State.LicenseKey = key;
            var action = new OnlineAuth(key, FormAuth.HttpClientFactory);
            // Control goes back to the UI thread during the await, so the window stays responsive,
            // and the page only changes once the response has been stored.
            FormAuth.State.Response = await action.ActivateAsync();
            FormAuth.State.NextPage = new Page10_Result();
            FormAuth.DisplayNextPage();
            ActivateButton.Enabled = true;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page02a_Online));
            this.IdBox = new System.Windows.Forms.GroupBox();
            this.ErrorImage = new System.Windows.Forms.PictureBox();
            this.KeyInput = new System.Windows.Forms.TextBox();
            this.KeyLabel = new System.Windows.Forms.Label();
            this.Caption = new System.Windows.Forms.Label();
            this.ActivateButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.IdBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorImage)).BeginInit();
            this.SuspendLayout();
            // 
            // IdBox
            // 
            this.IdBox.Controls.Add(this.ErrorImage);
            this.IdBox.Controls.Add(this.KeyInput);
            this.IdBox.Controls.Add(this.KeyLabel);
            this.IdBox.Controls.Add(this.Caption);
            this.IdBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.IdBox.Location = new System.Drawing.Point(12, 9);
            this.IdBox.Name = "IdBox";
            this.IdBox.Size = new System.Drawing.Size(984, 491);
            this.IdBox.TabIndex = 6;
            this.IdBox.TabStop = false;
            this.IdBox.Text = "Enter your license key API";
            // 
            // ErrorImage
            // 
            this.ErrorImage.Image = ((System.Drawing.Image)(resources.GetObject("ErrorImage.Image")));
            this.ErrorImage.Location = new System.Drawing.Point(676, 45);
            this.ErrorImage.Name = "ErrorImage";
            this.ErrorImage.Size = new System.Drawing.Size(26, 30);
            this.ErrorImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ErrorImage.TabIndex = 6;
            this.ErrorImage.TabStop = false;
            // 
            // KeyInput
            // 
            this.KeyInput.Location = new System.Drawing.Point(192, 45);
            this.KeyInput.Name = "KeyInput";
            this.KeyInput.Size = new System.Drawing.Size(478, 30);
            this.KeyInput.TabIndex = 5;
            this.KeyInput.TextChanged += new System.EventHandler(this.KeyInput_TextChanged);
            // 
            // KeyLabel
            // 
            this.KeyLabel.AutoSize = true;
            this.KeyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.KeyLabel.Location = new System.Drawing.Point(56, 48);
            this.KeyLabel.Name = "KeyLabel";
            this.KeyLabel.Size = new System.Drawing.Size(130, 23);
            this.KeyLabel.TabIndex = 3;
            this.KeyLabel.Text = "License Key:";
            // 
            // Caption
            // 
            this.Caption.AutoSize = true;
            this.Caption.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Caption.Location = new System.Drawing.Point(118, 92);
            this.Caption.Name = "Caption";
            this.Caption.Size = new System.Drawing.Size(612, 92);
            this.Caption.TabIndex = 4;
            this.Caption.Text = "This key is generated using the Pricing section of the portal\r\n. The license is " +
    "linked to your account, so computers that\r\ndon\'t have a unique id can still use t" +
    "he license.  So be aware...\r\nExceeding computers mean you need more computers.";
            // 
            // ActivateButton
            // 
            this.ActivateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ActivateButton.Location = new System.Drawing.Point(814, 506);
            this.ActivateButton.Name = "ActivateButton";
            this.ActivateButton.Size = new System.Drawing.Size(182, 36);
            this.ActivateButton.TabIndex = 7;
            this.ActivateButton.Text = "Activate";
            this.ActivateButton.UseVisualStyleBackColor = true;
            this.ActivateButton.Click += new System.EventHandler(this.ActivateButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.CausesValidation = false;
            this.CancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CancelButton.Location = new System.Drawing.Point(626, 506);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(182, 36);
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // Page02a_Online
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.IdBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.ActivateButton);
            this.Name = "Page02a_Online";
            this.IdBox.ResumeLayout(false);
            this.IdBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
