using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// The welcome step that opens a component's wizard (ucStep0): title, description and "don't show
	/// again", which LayoutUtils remembers per component. Each component names its next step.
	/// </summary>
	public class ucBaseWelcomeStep : ucBaseWizard
	{
		private CheckBox chkSkip = new CheckBox();
		private int _stepCount;

		public ucBaseWelcomeStep(string titleKey, string descKey, int stepCount)
		{
			_stepCount = stepCount;
			Label lblWelcome = new Label(), lblDesc = new Label();
			lblWelcome.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
			lblWelcome.Text = ResourceUtils.GetString(titleKey);
			lblWelcome.SetBounds(16, 16, 440, 28);
			lblDesc.Text = ResourceUtils.GetString(descKey);
			lblDesc.SetBounds(16, 52, 440, 120);
			chkSkip.Text = ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
			chkSkip.SetBounds(16, 190, 440, 22);
			Controls.AddRange(new Control[] { lblWelcome, lblDesc, chkSkip });
		}

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			base.Init(out Title, out TitleDesc, out InformationText, out WizardImage, out PropertiesImage, out StepIndex, out StepCount, out EnableBack, out EnableNext);
			StepCount = _stepCount;
			EnableNext = true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			if (chkSkip.Checked)
				LayoutUtils.SetSkipWelcomStepInWizard(Folder.Component.Name);
			return true;
		}
	}
}
