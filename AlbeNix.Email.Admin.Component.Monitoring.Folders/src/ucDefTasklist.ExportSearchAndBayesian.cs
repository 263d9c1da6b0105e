/*
 * Implements three context actions for the folder task list grid: exporting the selected rows to a
 * tab-separated text file, jumping to the Search component, and training the remote Bayesian
 * learner with the selected messages as legitimate or spam. Export and Bayesian import both act
 * only on gridItems.SelectedRows and advance a ProgressForm once per row. The Bayesian path first
 * asks for confirmation, then connects a Learner over remoting, trains it row by row and flushes
 * its cache at the end. Errors in search navigation and Bayesian import are shown in dialogs
 * instead of escaping the handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Xceed.Grid;
using Xceed.SmartUI;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucDefTasklist : ucBaseTasklist
	{
		private void contextMenuItemExport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Nothing happens while the control is loading or when no row is selected, so the save
			// dialog never opens with nothing to export.
			if(!Loading && gridItems.SelectedRows.Count > 0)
			{
				using(SaveFileDialog sf = new SaveFileDialog())
				{
					sf.CheckPathExists = true;
					sf.OverwritePrompt = true;
					sf.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_CAPTION");
					sf.Filter = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_FILTER");
					sf.FileName = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_DEFFILENAME");
					if(sf.ShowDialog(FindForm()) == DialogResult.OK)
					{
						// The selected row count sizes the progress bar, and each written row
						// calls StepStatus once.
						using(ProgressForm pf = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_EXPORTING"), gridItems.SelectedRows.Count, false))
						{
							// FileMode.Create truncates an existing file; the OverwritePrompt set
							// above has already asked the user about that.
							using(System.IO.FileStream fs = new FileStream(sf.FileName, FileMode.Create, FileAccess.Write))
							{
								using(StreamWriter sw = new StreamWriter(fs))
								{
									// Header and footer lines start with ';' to set them apart
									// from data rows; the column line names the five tab-separated
									// fields written per row.
									sw.WriteLine(";[AlbeNix] folder list export");
									sw.WriteLine(";Folder name      :" + Folder.Name);
									sw.WriteLine(";Number of entries:" + gridItems.SelectedRows.Count);
									sw.WriteLine(";");
									sw.WriteLine(";Date[TAB]Sender[TAB]Recipient(s)[TAB]Subject[TAB]Size (KB)");
									for(int i = 0 ; i < gridItems.SelectedRows.Count ; i++)
									{
										Xceed.Grid.DataRow dr = (Xceed.Grid.DataRow)gridItems.SelectedRows[i];
										// DATE_SENT is cast to DateTime and written with
										// StreamWriter's default formatting, which follows the
										// current culture.
										DateTime dt = (DateTime)dr.Cells["DATE_SENT"].Value;
										sw.Write(dt);
										sw.Write("\t");
										sw.Write(dr.Cells["SENDER"].Value);
										sw.Write("\t");
										sw.Write(dr.Cells["RECIPIENTS"].Value);
										sw.Write("\t");
										sw.Write(dr.Cells["SUBJECT"].Value);
										sw.Write("\t");
										sw.Write(dr.Cells["SIZE"].Value);
										sw.Write(Environment.NewLine);
										pf.StepStatus();
									}
									sw.WriteLine(";End of file");
								}
							}
						}
					}
				}
			}
		}


		private void linkSearch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Delegates to the picture's click handler, so the link and the picture behave the
			// same.
			picSearch_Click(sender, new EventArgs());
		}


		private void picSearch_Click(object sender, EventArgs e) 
		{
			try 
			{
				if (Loading) 
				{
					return;
				}
				IAlbeNixEmailComponent component = Installation.GetComponent("AlbeNix.Email.Admin.Component.Monitoring.Search.dll");
				if (component == null) 
				{
					throw new Exception("Search component not found");
				}
				// Navigates by making the search component's parent node the selected item of the
				// smart control that holds it.
				component.ParentFolder.ParentNode.ParentSmartControl.SelectedItem = component.ParentFolder.ParentNode;
			} 
			catch (Exception ex) 
			{
				// Any failure, including the missing-component exception thrown above, ends up in
				// this exception dialog.
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}

		private void contextMenuItemBayesianLegitimate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			ImportBayesian(true);
		}

		private void contextMenuItemBayesianSpam_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			ImportBayesian(false);
		}

		/// <summary>
		/// legitimate selects both the confirmation text and the class passed to LearnSync: 1 when
		/// true, 2 when false.
		/// </summary>
		private void ImportBayesian(bool legitimate)
		{
			if(gridItems.SelectedRows.Count > 0)
			{
				Form f = FindForm();

				var confirmString = legitimate ? "PP4_FOLDERS_BAYEISIAN_HAM_IMPORT_CONFIRM": "PP4_FOLDERS_BAYEISIAN_SPAM_IMPORT_CONFIRM";

				if(MessageBox.Show(
					f, 
					ResourceUtils.GetString(confirmString, gridItems.SelectedRows.Count.ToString()), 
					ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}


				AntiSpam.Bayesian.BayesianFilter.Learner learner = null;
				try
				{
					learner = (AntiSpam.Bayesian.BayesianFilter.Learner)RemoteUtils.Connect(
						Installation.Computer,
						typeof(AntiSpam.Bayesian.BayesianFilter.Learner),
						Settings.Default.UseNetSecurity);
				}
				catch(Exception ex)
				{
					Form ff = FindForm();
					// A failed connection is reported with the computer name and error text, and
					// the method returns before any progress form is shown.
					MessageBox.Show(
						ff, 
						ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), 
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					return;
				}
				try
				{
					using(ProgressForm pf = new ProgressForm(ParentForm, ResourceUtils.GetString("PP4_ANTISPAM_BAYESIANIMPORT_PROGRESS_IMPORTMESSAGES"), gridItems.SelectedRows.Count, true))
					{
						foreach(Xceed.Grid.DataRow dr in gridItems.SelectedRows)
						{
							QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolderItem item = (QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolderItem)dr.Tag;
							
							// Each row's Tag holds its IMonitoringFolderItem, whose message
							// content is fetched through mfis and learned synchronously.
							learner.LearnSync(mfis.GetMessageContent(item), legitimate ? 1 : 2);
							pf.StepStatus();
							// Cancel is checked after each row, so rows learned before cancelling
							// stay learned.
							if (pf.Cancel) break;
						}
						// The cache is flushed after normal completion or cancel, but not when a
						// row throws, because control then jumps to the catch block.
						learner.FlushCache();
					}
				}
				catch(Exception ex)
				{
					Form ff = ParentForm;
					MessageBox.Show(
						ff, 
						ResourceUtils.GetString("PP4_ANTISPAM_BAYESIANIMPORT_ERROR", ex.Message), 
						ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
				}
			}
		}
	}
}
