using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin
{
	/// <summary>
	/// The task pad of a registered computer: its display name, address and remoting port.
	/// </summary>
	public class ucComputerTaskpad : ucSimpleTaskpad
	{
		private IAlbeNixSignaturesComputer _computer;

		public ucComputerTaskpad(IAlbeNixSignaturesComputer computer, StatusBarUpdateEventHandler statusbarEventHandler)
		{
			Name = "ucComputerTaskpad";
			_computer = computer;
			StatusBarEvent = statusbarEventHandler;
			lblCaption.Text = _computer.DisplayName;
			lblDesc.Text = ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LBLDESC");
		}

		public override void UpdateInformation()
		{
			lblDesc.Text = string.Format("{0}: {1} ({2})", _computer.DisplayName, _computer.Name, _computer.RemotePort);
		}
	}
}
