using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin
{
	/// <summary>
	/// Shown instead of a folder's task pad when the user may not view the folder.
	/// </summary>
	public class ucForbidden : ucSimpleTaskpad
	{
		public ucForbidden()
		{
			Name = "ucForbidden";
			lblCaption.Text = ResourceUtils.GetString("PP_FORBIDDEN_TASKPAD_CAPTION");
			lblDesc.Text = ResourceUtils.GetString("PP_FORBIDDEN_TASKPAD_LBLDESC");
		}
	}
}
