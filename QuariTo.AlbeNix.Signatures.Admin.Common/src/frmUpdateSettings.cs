using System;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// Whether and how often the installation looks for product updates (the PPS_UPDATE_SETTINGS setting).
	/// </summary>
	public class frmUpdateSettings : Form
	{
		private const string constSettingName = "PPS_UPDATE_SETTINGS";
		private IAlbeNixSignaturesInstallation _installation;
		private IUpdateSetting _updateSetting;
		private CheckBox chkEnable = new CheckBox();
		private NumericUpDown txtInterval = new NumericUpDown();
		private ComboBox comboInterval = new ComboBox();

		public frmUpdateSettings(IAlbeNixSignaturesInstallation installation)
		{
			_installation = installation;
			Text = ResourceUtils.GetString("FRMAUTOUPDATES_CAPTION");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = MaximizeBox = MinimizeBox = false;
			ClientSize = new System.Drawing.Size(360, 110);
			chkEnable.Text = ResourceUtils.GetString("FRMAUTOUPDATES_CHKENABLE");
			chkEnable.SetBounds(8, 10, 340, 20);
			txtInterval.SetBounds(8, 40, 60, 20);
			txtInterval.Minimum = 1;
			txtInterval.Maximum = 99;
			comboInterval.SetBounds(76, 40, 150, 20);
			comboInterval.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (string k in new string[] { "ALLFORMS_COMBO_RANGE_HOURS", "ALLFORMS_COMBO_RANGE_DAYS", "ALLFORMS_COMBO_RANGE_WEEKS", "ALLFORMS_COMBO_RANGE_MONTHS" })
				comboInterval.Items.Add(ResourceUtils.GetString(k));
			Button btnOK = new Button(), btnCancel = new Button();
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnOK.SetBounds(170, 76, 86, 26);
			btnCancel.SetBounds(264, 76, 86, 26);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnOK.Click += new EventHandler(btnOK_Click);
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { chkEnable, txtInterval, comboInterval, btnOK, btnCancel });

			using (TableSettings db = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
			{
				ISetting setting = db.GetSettingByName(constSettingName);
				_updateSetting = setting != null ? (IUpdateSetting)setting.Data : new UpdateSetting(true, new TimeSpanEx(TimeSpanExOperatorEnum.Weeks, 1), DateTime.MinValue);
			}
			chkEnable.Checked = _updateSetting.Enable;
			txtInterval.Value = Math.Max(1, Math.Min(99, _updateSetting.Interval.Value));
			comboInterval.SelectedIndex = Math.Max(0, Math.Min(3, Convert.ToInt32(_updateSetting.Interval.Operator) - 2));
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			_updateSetting.Enable = chkEnable.Checked;
			_updateSetting.Interval = new TimeSpanEx((TimeSpanExOperatorEnum)(comboInterval.SelectedIndex + 2), (int)txtInterval.Value);
			using (TableSettings db = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				db.UpdateSetting(_installation.User, SettingTypeEnum.Global, constSettingName, SettingVersionEnum.AlbeNixSignatures2, _updateSetting);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
