using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin
{
	/// <summary>
	/// The task pad of the root node: the product and the computers registered below it.
	/// </summary>
	public class ucMainTaskpad : ucSimpleTaskpad
	{
		public ucMainTaskpad(SmartTreeView tree)
		{
			Name = "ucMainTaskpad";
			lblCaption.Text = ResourceUtils.GetString("FRM_MAINFORM_ROOTNODE_CAPTION");
			int computers = tree.Items.Count > 0 ? ((Node)tree.Items[0]).Items.Count : 0;
			lblDesc.Text = ResourceUtils.GetString("PP_MAINPAD_TASKPAD_LBLDESC") + "\n" + computers;
		}
	}
}
