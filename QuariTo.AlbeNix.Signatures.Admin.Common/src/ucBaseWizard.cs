using System.Drawing;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// Base of the wizard steps and property pages (the Email admin's ucBaseWizard is typed on the
	/// Email folder and installation, so the Signatures steps get this one on their own interfaces).
	/// </summary>
	public class ucBaseWizard : UserControl
	{
		private Size _minsize = new Size(400, 150);

		public virtual void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage,
			out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = TitleDesc = InformationText = "";
			WizardImage = PropertiesImage = null;
			StepIndex = StepCount = 0;
			EnableBack = EnableNext = false;
		}

		public virtual bool ValidateData(bool ShowMessages) { return true; }
		public virtual ucBaseWizard GetNextStep() { return null; }
		public virtual ucBaseWizard GetPrevStep() { return null; }
		public virtual void Leaving() { }
		public virtual bool LoadPropertyData(object Item) { return true; }
		public virtual bool SavePropertyData() { return true; }

		public bool Loading { get; set; }
		public bool PropertiesMode { get; set; }
		public IAlbeNixSignaturesFolder Folder { get; set; }
		public ItemDataList ItemDataList { get; set; }
		public IAlbeNixSignaturesInstallation Installation { get { return (IAlbeNixSignaturesInstallation)Folder.Installation; } }
		public IAlbeNixSignaturesComponent Component { get { return Folder.Component; } }
		public IAlbeNixSignaturesComputer Computer { get { return Installation.AlbeNixComputer; } }
		public Size MinSize { get { return _minsize; } set { _minsize = value; } }
	}
}
