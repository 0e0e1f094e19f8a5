/*
 * Shows the result of a licence check as the closing page of an authentication wizard:
 * verification message, error text, key, machine name, plan and expiry date. The constructor
 * builds the controls and then fills them once from the shared FormAuth.State. The plan name comes
 * from a License built from the activation response's flags. If building that License fails, the
 * plan name comes from a License with default values. The OK button marks the wizard's form as
 * finished and closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GALNOTO.Auth.GUI.Models;
using GALNOTO.Auth.Models.Data;
using GALNOTO.Config;
using GALNOTO.Config.SubConfig;
using GALNOTO.Models.Data;
using License = GALNOTO.Config.SubConfig.License;
using Environment = System.Environment;
namespace GALNOTO.Auth.GUI.Pages
{
	public class Page10_Result : Page
	{
		private IContainer components;
		private GroupBox groupBox;
		private Button btnOk;
		private Label lblMessage;
		private Label lblHasExpired;
		private Label lblExpireDate;
		private Label lblPlanName;
		private Label lblErrorMessage;
		private Label lblErrorMessageCaption;
		private Label lblPlanNameCaption;
		private Label lblExpireDateCaption;
		private Label lblMessageCaption;
		private Label lblUserName;
		private Label lblKey;
		private Label lblUserNameCaption;
		private Label lblKeyCaption;

		public Page10_Result()
		{
			InitializeComponent();
			// Runs during construction, so FormAuth.State.Response and LicenseKey must already be
			// set before this page is created.
			LoadData(FormAuth.State.Response, FormAuth.State.LicenseKey);
		}


		/// <summary>
		/// The label named for the user name is filled with the machine name instead. The success
		/// message depends only on IsSuccess, while the error label always shows ErrorMessage.
		/// </summary>
		void LoadData(AuthResponse response, string GALNOTOKey)
		{
			lblMessage.Text = response.IsSuccess
				? "Sua licença foi verificada e validada com sucesso no servidor."
				: "Falha na verificação de sua licença.";
			lblErrorMessage.Text = response.ErrorMessage;
			lblKey.Text = GALNOTOKey;
			lblUserName.Text = Environment.MachineName;

			var plan = GetPlanName(response.A4f2Response);
			lblPlanName.Text = plan;

			// Only the RCToolsOnlyTitle plan counts as unlimited: it shows no date and never shows
			// the expired warning.
			if (plan == License.RCToolsOnlyTitle)
			{
				lblExpireDate.Text = "Tempo Ilimitado";
				lblHasExpired.Visible = false;
				return;
			}

			var expireDate = response.A4f2Response.ExpireDate;
			lblExpireDate.Text = expireDate.ToShortDateString();
			// Compares against today's date, so a licence whose expiry date is today is not yet
			// shown as expired.
			lblHasExpired.Visible = expireDate < DateTime.Today;
		}


		void btnOk_Click(object sender, EventArgs e)
		{
			// Setting DialogResult to OK before closing lets the caller of the wizard tell a
			// finished run apart from a cancelled one.
			FormAuth.State.FormInstance.DialogResult = DialogResult.OK;
			FormAuth.State.FormInstance.Close();
		}


		/// <summary>
		/// Any exception while building the License or reading its PlanName, such as a null Flag,
		/// is caught. The plan name of a License with default values is then returned, so a failed
		/// response still gets a plan name to show.
		/// </summary>
		string GetPlanName(Activate4fugo2Response activationResponse)
		{
			try
			{
				var license = new License
				{
					ExpireDate = activationResponse.ExpireDate
					, ProEnabled = activationResponse.Flag.ProEnabled
					, RewriteEnabled = activationResponse.Flag.RewriteEnabled
					, FigPlan = (License.FigPlanName)activationResponse.Flag.FigPlanCode
					, RCToolsEnabled = activationResponse.Flag.RCToolsEnabled
				};
				return license.PlanName;
			}
			catch
			{
				return new License
				{
					ExpireDate = new DateTime()
					, ProEnabled = false
					, RewriteEnabled = false
					, FigPlan = default(License.FigPlanName)
					, RCToolsEnabled = false
				}.PlanName;
			}
		}


		/// <summary>
		/// Controls placed on the page are disposed by the base class, so only the components
		/// container needs disposing here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Layout is suspended while every control is created and added, so it runs once when
		/// ResumeLayout is called at the end.
		/// </summary>
		void InitializeComponent()
		{
			groupBox = new GroupBox();
			lblMessage = new Label();
			lblHasExpired = new Label();
			lblExpireDate = new Label();
			lblUserName = new Label();
			lblKey = new Label();
			lblPlanName = new Label();
			lblErrorMessage = new Label();
			lblErrorMessageCaption = new Label();
			lblUserNameCaption = new Label();
			lblKeyCaption = new Label();
			lblPlanNameCaption = new Label();
			lblExpireDateCaption = new Label();
			lblMessageCaption = new Label();
			btnOk = new Button();
			groupBox.SuspendLayout();
			SuspendLayout();
			// groupBox
			groupBox.Controls.Add(lblMessage);
			groupBox.Controls.Add(lblHasExpired);
			groupBox.Controls.Add(lblExpireDate);
			groupBox.Controls.Add(lblUserName);
			groupBox.Controls.Add(lblKey);
			groupBox.Controls.Add(lblPlanName);
			groupBox.Controls.Add(lblErrorMessage);
			groupBox.Controls.Add(lblErrorMessageCaption);
			groupBox.Controls.Add(lblUserNameCaption);
			groupBox.Controls.Add(lblKeyCaption);
			groupBox.Controls.Add(lblPlanNameCaption);
			groupBox.Controls.Add(lblExpireDateCaption);
			groupBox.Controls.Add(lblMessageCaption);
			groupBox.Font = new Font(StringTable.bl(-600564353), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			groupBox.Location = new Point(12, 9);
			groupBox.Name = StringTable.bl(-600563974);
			groupBox.Size = new Size(984, 491);
			groupBox.TabIndex = 8;
			groupBox.TabStop = false;
			groupBox.Text = StringTable.bl(-600566398);
			// lblMessage
			lblMessage.AutoSize = true;
			lblMessage.Font = new Font(StringTable.bl(-600564353), 11.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblMessage.Location = new Point(221, 67);
			lblMessage.Name = StringTable.bl(-600566387);
			lblMessage.Size = new Size(97, 23);
			lblMessage.TabIndex = 0;
			lblMessage.Text = StringTable.bl(-600566426);
			// lblHasExpired
			lblHasExpired.AutoSize = true;
			lblHasExpired.Font = new Font(StringTable.bl(-600564353), 11.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblHasExpired.ForeColor = Color.Red;
			lblHasExpired.Location = new Point(323, 315);
			lblHasExpired.Name = StringTable.bl(-600566439);
			lblHasExpired.Size = new Size(250, 23);
			lblHasExpired.TabIndex = 0;
			lblHasExpired.Text = StringTable.bl(-600566470);
			// lblExpireDate
			lblExpireDate.AutoSize = true;
			lblExpireDate.Font = new Font(StringTable.bl(-600564353), 11.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblExpireDate.Location = new Point(219, 315);
			lblExpireDate.Name = StringTable.bl(-600566499);
			lblExpireDate.Size = new Size(98, 23);
			lblExpireDate.TabIndex = 0;
			lblExpireDate.Text = StringTable.bl(-600566025);
			// lblUserName
			lblUserName.AutoSize = true;
			lblUserName.Location = new Point(219, 230);
			lblUserName.Name = StringTable.bl(-600566041);
			lblUserName.Size = new Size(51, 23);
			lblUserName.TabIndex = 0;
			lblUserName.Text = StringTable.bl(-600566050);
			// lblKey
			lblKey.AutoSize = true;
			lblKey.Location = new Point(219, 189);
			lblKey.Name = StringTable.bl(-600566075);
			lblKey.Size = new Size(178, 23);
			lblKey.TabIndex = 0;
			lblKey.Text = StringTable.bl(-600566081);
			// lblPlanName
			lblPlanName.AutoSize = true;
			lblPlanName.Font = new Font(StringTable.bl(-600564353), 11.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblPlanName.Location = new Point(221, 273);
			lblPlanName.Name = StringTable.bl(-600566117);
			lblPlanName.Size = new Size(107, 23);
			lblPlanName.TabIndex = 0;
			lblPlanName.Text = StringTable.bl(-600566129);
			// lblErrorMessage
			lblErrorMessage.AutoSize = true;
			lblErrorMessage.Font = new Font(StringTable.bl(-600564353), 11.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblErrorMessage.ForeColor = Color.Red;
			lblErrorMessage.Location = new Point(221, 107);
			lblErrorMessage.Name = StringTable.bl(-600566174);
			lblErrorMessage.Size = new Size(265, 23);
			lblErrorMessage.TabIndex = 0;
			lblErrorMessage.Text = StringTable.bl(-600566182);
			// lblErrorMessageCaption
			lblErrorMessageCaption.AutoSize = true;
			lblErrorMessageCaption.Location = new Point(160, 107);
			lblErrorMessageCaption.Name = StringTable.bl(-600564165);
			lblErrorMessageCaption.Size = new Size(55, 23);
			lblErrorMessageCaption.TabIndex = 0;
			lblErrorMessageCaption.Text = StringTable.bl(-600566237);
			// lblUserNameCaption
			lblUserNameCaption.AutoSize = true;
			lblUserNameCaption.Location = new Point(79, 230);
			lblUserNameCaption.Name = StringTable.bl(-600566228);
			lblUserNameCaption.Size = new Size(134, 23);
			lblUserNameCaption.TabIndex = 0;
			lblUserNameCaption.Text = StringTable.bl(-600566242);
			// lblKeyCaption
			lblKeyCaption.AutoSize = true;
			lblKeyCaption.Location = new Point(85, 189);
			lblKeyCaption.Name = StringTable.bl(-600565769);
			lblKeyCaption.Size = new Size(130, 23);
			lblKeyCaption.TabIndex = 0;
			lblKeyCaption.Text = StringTable.bl(-600565432);
			// lblPlanNameCaption
			lblPlanNameCaption.AutoSize = true;
			lblPlanNameCaption.Location = new Point(145, 273);
			lblPlanNameCaption.Name = StringTable.bl(-600564370);
			lblPlanNameCaption.Size = new Size(70, 23);
			lblPlanNameCaption.TabIndex = 0;
			lblPlanNameCaption.Text = StringTable.bl(-600565791);
			// lblExpireDateCaption
			lblExpireDateCaption.AutoSize = true;
			lblExpireDateCaption.Location = new Point(85, 315);
			lblExpireDateCaption.Name = StringTable.bl(-600564031);
			lblExpireDateCaption.Size = new Size(130, 23);
			lblExpireDateCaption.TabIndex = 0;
			lblExpireDateCaption.Text = StringTable.bl(-600565808);
			// lblMessageCaption
			lblMessageCaption.AutoSize = true;
			lblMessageCaption.Location = new Point(130, 67);
			lblMessageCaption.Name = StringTable.bl(-600563903);
			lblMessageCaption.Size = new Size(85, 23);
			lblMessageCaption.TabIndex = 0;
			lblMessageCaption.Text = StringTable.bl(-600565813);
			// btnOk
			btnOk.Font = new Font(StringTable.bl(-600564353), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnOk.Location = new Point(814, 506);
			btnOk.Name = StringTable.bl(-600565832);
			btnOk.Size = new Size(182, 36);
			btnOk.TabIndex = 10;
			btnOk.Text = StringTable.bl(-600565842);
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += btnOk_Click;
			// Page10_Result
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(groupBox);
			Controls.Add(btnOk);
			Name = StringTable.bl(-600565861);
			groupBox.ResumeLayout(false);
			groupBox.PerformLayout();
			ResumeLayout(false);
		}
	}
}
