/*
 * Runs the first step of the licence wizard: the user picks one of four radio options and clicks
 * Next. ButtonNext_Click reads the checked option and either stores a new page in
 * FormAuth.State.NextPage or closes the wizard's form. For activation by id, it first awaits the
 * online call and stores the response in FormAuth.State.Response for the result page.
 * FormAuth.DisplayNextPage then shows the stored page.
 */
using System;
using System.Windows.Forms;
using GALNOTO.Auth.GUI.Actions;

namespace GALNOTO.Auth.GUI.Pages
{

    /// <summary>
    /// A page for selecting license actions.
    /// </summary>
    public class Page01_Select : Page
    {
        // 
        // Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox SelectionBox;
        private System.Windows.Forms.Label Caption1a;
        private System.Windows.Forms.Label Caption2a;
        private System.Windows.Forms.Label Caption3a;
        private System.Windows.Forms.Label Caption4a;
        /// <summary>
        /// The option numbers run bottom to top on screen: Option4a is placed at the top of the
        /// group box and Option1a at the bottom. Each option has a caption with the same number
        /// below it.
        /// </summary>
        private System.Windows.Forms.RadioButton Option1a;
        private System.Windows.Forms.RadioButton Option2a;
        private System.Windows.Forms.RadioButton Option3a;
        private System.Windows.Forms.RadioButton Option4a;
        private System.Windows.Forms.Button ButtonNext;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Page01_Select()
        {
            // Creates the controls and hooks ButtonNext's Click to ButtonNext_Click, so it must
            // run before any control is touched.
            InitializeComponent();
        }

        /// <summary>
        /// Event handler for the `Next` button click.
        /// </summary>
        /// <param name="sender">Event provider.</param>
        /// <param name="e">Event data.</param>
        async void ButtonNext_Click(object sender, EventArgs e)
        {
            // Disabled first so a second click can't start another activation while the await
            // below is pending.
            ButtonNext.Enabled = false;

            // Option4a is checked by default, so clicking Next without changing anything leads to
            // the key-entry page.
            if (Option4a.Checked)
            {

                FormAuth.State.NextPage = new Page02a_Online();
            
            } else if (Option3a.Checked)
            {

                // Only the page is created here. The offline flow does its own work after it is
                // displayed.
                FormAuth.State.NextPage = new Page02b_Offline();
            
            } else if (Option2a.Checked)
            {

                // Activation by id takes no licence key, so an empty key is passed.
                var action = new OnlineAuth(string.Empty, FormAuth.HttpClientFactory);
                // The await resumes on the UI thread, so the page and state can be updated
                // directly afterwards.
                FormAuth.State.Response = await action.ActivateByIdAsync();
                FormAuth.State.NextPage = new Page10_Result();
            } else if (Option1a.Checked)
            {

                // Closing the form ends the wizard. The early return skips page display and leaves
                // the button disabled, since the page is going away.
                FormAuth.State.FormInstance.Close();
                return;
            }

            // Shows whichever page was stored in NextPage by the branch above. After activation by
            // id, this is the result page carrying the stored response.
            FormAuth.DisplayNextPage();
            // Re-enabled after navigation so that Next works again if this page is shown again.
            ButtonNext.Enabled = true;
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
            this.SelectionBox = new System.Windows.Forms.GroupBox();
            this.Caption1a = new System.Windows.Forms.Label();
            this.Caption2a = new System.Windows.Forms.Label();
            this.Caption3a = new System.Windows.Forms.Label();
            this.Caption4a = new System.Windows.Forms.Label();
            this.Option1a = new System.Windows.Forms.RadioButton();
            this.Option2a = new System.Windows.Forms.RadioButton();
            this.Option3a = new System.Windows.Forms.RadioButton();
            this.Option4a = new System.Windows.Forms.RadioButton();
            this.ButtonNext = new System.Windows.Forms.Button();
            this.SelectionBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SelectionBox
            // 
            this.SelectionBox.Controls.Add(this.Caption1a);
            this.SelectionBox.Controls.Add(this.Caption2a);
            this.SelectionBox.Controls.Add(this.Caption3a);
            this.SelectionBox.Controls.Add(this.Caption4a);
            this.SelectionBox.Controls.Add(this.Option1a);
            this.SelectionBox.Controls.Add(this.Option2a);
            this.SelectionBox.Controls.Add(this.Option3a);
            this.SelectionBox.Controls.Add(this.Option4a);
            this.SelectionBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SelectionBox.Location = new System.Drawing.Point(12, 9);
            this.SelectionBox.Name = "SelectionBox";
            this.SelectionBox.Size = new System.Drawing.Size(984, 491);
            this.SelectionBox.TabIndex = 4;
            this.SelectionBox.TabStop = false;
            this.SelectionBox.Text = "Select one of the following actions";
            // 
            // Caption1a
            // 
            this.Caption1a.AutoSize = true;
            this.Caption1a.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Caption1a.Location = new System.Drawing.Point(113, 407);
            this.Caption1a.Name = "Caption1a";
            this.Caption1a.Size = new System.Drawing.Size(478, 46);
            this.Caption1a.TabIndex = 1;
            this.Caption1a.Text = "Force the license to activate on this computer\r\nUse this if you whish to move a l" +
    "icense from one\r\ncomputer to another";
            // 
            // Caption2a
            // 
            this.Caption2a.AutoSize = true;
            this.Caption2a.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Caption2a.Location = new System.Drawing.Point(113, 181);
            this.Caption2a.Name = "Caption2a";
            this.Caption2a.Size = new System.Drawing.Size(601, 46);
            this.Caption2a.TabIndex = 1;
            this.Caption2a.Text = "Activate a license on a computer that is not connected\r\nto the internet";
            // 
            // Caption3a
            // 
            this.Caption3a.AutoSize = true;
            this.Caption3a.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Caption3a.Location = new System.Drawing.Point(113, 68);
            this.Caption3a.Name = "Caption3a";
            this.Caption3a.Size = new System.Drawing.Size(487, 23);
            this.Caption3a.TabIndex = 1;
            this.Caption3a.Text = "Activate a valid license using our online service";
            // 
            // Caption4a
            // 
            this.Caption4a.AutoSize = true;
            this.Caption4a.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Caption4a.Location = new System.Drawing.Point(113, 294);
            this.Caption4a.Name = "Caption4a";
            this.Caption4a.Size = new System.Drawing.Size(475, 46);
            this.Caption4a.TabIndex = 1;
            this.Caption4a.Text = "Use the online license auth service to name a computer\r\nand activate a valid licen" +
    "se";
            // 
            // Option1a
            // 
            this.Option1a.AutoSize = true;
            this.Option1a.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Option1a.Location = new System.Drawing.Point(51, 377);
            this.Option1a.Name = "Option1a";
            this.Option1a.Size = new System.Drawing.Size(208, 27);
            this.Option1a.TabIndex = 0;
            this.Option1a.Text = "I don\'t wish to do anything more, close";
            this.Option1a.UseVisualStyleBackColor = true;
            // 
            // Option2a
            // 
            this.Option2a.AutoSize = true;
            this.Option2a.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Option2a.Location = new System.Drawing.Point(51, 264);
            this.Option2a.Name = "Option2a";
            this.Option2a.Size = new System.Drawing.Size(136, 27);
            this.Option2a.TabIndex = 0;
            this.Option2a.Text = "Force Activate now";
            this.Option2a.UseVisualStyleBackColor = true;
            // 
            // Option3a
            // 
            this.Option3a.AutoSize = true;
            this.Option3a.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Option3a.Location = new System.Drawing.Point(51, 151);
            this.Option3a.Name = "Option3a";
            this.Option3a.Size = new System.Drawing.Size(319, 27);
            this.Option3a.TabIndex = 0;
            this.Option3a.Text = "Offline Auth";
            this.Option3a.UseVisualStyleBackColor = true;
            // 
            // Option4a
            // 
            this.Option4a.AutoSize = true;
            this.Option4a.Checked = true;
            this.Option4a.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Option4a.Location = new System.Drawing.Point(51, 38);
            this.Option4a.Name = "Option4a";
            this.Option4a.Size = new System.Drawing.Size(319, 27);
            this.Option4a.TabIndex = 0;
            this.Option4a.TabStop = true;
            this.Option4a.Text = "Activate using a License Key";
            this.Option4a.UseVisualStyleBackColor = true;
            // 
            // ButtonNext
            // 
            this.ButtonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonNext.Location = new System.Drawing.Point(814, 506);
            this.ButtonNext.Name = "ButtonNext";
            this.ButtonNext.Size = new System.Drawing.Size(182, 36);
            this.ButtonNext.TabIndex = 5;
            this.ButtonNext.Text = "Next";
            this.ButtonNext.UseVisualStyleBackColor = true;
            this.ButtonNext.Click += new System.EventHandler(this.ButtonNext_Click);
            // 
            // Page01_Select
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SelectionBox);
            this.Controls.Add(this.ButtonNext);
            this.Name = "Page01_Select";
            this.SelectionBox.ResumeLayout(false);
            this.SelectionBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
