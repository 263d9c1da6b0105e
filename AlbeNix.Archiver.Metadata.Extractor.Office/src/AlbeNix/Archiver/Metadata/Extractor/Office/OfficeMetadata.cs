/*
 * Reads an Office document's summary properties (title, author, keywords and so on) through the
 * DSOFile COM component, with a time limit. Read runs a ReadDataThread on a new thread and waits
 * for it in 10-second steps until Config.ExtractTimeout has passed. The worker writes each
 * property into its public readData struct, and the caller returns that struct once the thread
 * ends. Failures inside the worker are reported, not thrown, so the caller gets whatever fields
 * were filled in.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office;

namespace AlbeNix.Archiver.Metadata.Extractor.Office
{
	public struct OfficeInfo
	{
		public string Title;
		public string Subject;
		public string Author;
		public string Manager;
		public string Company;
		public string Category;
		public string ContentStatus;
		public string Comments;
		public string Keywords;

		public string AllFields
		{
			// Null fields format as empty text, so an info with no values gives eight spaces.
			get { return string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}", Title,Subject,Author,Manager,Company,Category,ContentStatus,Comments,Keywords); }
		}
	}

	public static class OfficeMetadata
	{
		public static OfficeInfo Read(string docFilepath)
		{
			ReadDataThread threadCls = new ReadDataThread(docFilepath);
			// The deadline is checked only after each 10-second wait, so the real wait can run up
			// to 10 seconds past it. The do-while always makes at least one wait, even with a zero
			// timeout.
			DateTime timesOut = DateTime.Now.Add(Config.ExtractTimeout);
			var t1 = new Thread(threadCls.ReadThread);
			t1.Start();
			do 
			{
				if(t1.Join(new TimeSpan(0,0,10))) return threadCls.readData;
			}
			while(DateTime.Now < timesOut);

			// ups, timeout
			ErrorReporting.Report(ErrorCodeEnum.FILTER_ERROR, string.Format("Timeout ({0} minutes) while running DSOFile extraction on '{1}'.", Config.ExtractTimeout.TotalMinutes, docFilepath));

			// Fields are assigned one at a time, so after the abort the returned struct may be
			// only partly filled.
			t1.Abort();
			return threadCls.readData;
		}

		public class ReadDataThread
		{
			private string fileName = "";
			/// <summary>
			/// All string fields start as null, and any field the worker never reached stays null.
			/// </summary>
			public OfficeInfo readData = new OfficeInfo();

			public ReadDataThread(string fileName)
			{
				this.fileName = fileName;
			}

			public void ReadThread()
			{
				try
				{
					Interop.DSOFile.OleDocumentPropertiesClass oleDoc = null;
					try
					{
						oleDoc = new Interop.DSOFile.OleDocumentPropertiesClass();
						oleDoc.Open(fileName,true, Interop.DSOFile.dsoFileOpenOptions.dsoOptionOpenReadOnlyIfNoWriteAccess);

						readData.Category = oleDoc.SummaryProperties.Category;
						readData.Company = oleDoc.SummaryProperties.Company;
						// ContentStatus is not read from the document, so it is always empty on
						// success.
						readData.ContentStatus = "";
						readData.Author = oleDoc.SummaryProperties.Author;
						readData.Keywords = oleDoc.SummaryProperties.Keywords;
						readData.Manager = oleDoc.SummaryProperties.Manager;
						readData.Subject = oleDoc.SummaryProperties.Subject;
						readData.Title = oleDoc.SummaryProperties.Title;
						readData.Comments = oleDoc.SummaryProperties.Comments;
					}
					catch(Exception ex)
					{
						// report the exception (and not return an error)
						ErrorReporting.Report(ex);
						try
						{
							// The copy runs only in debug mode, and its own failure is swallowed
							// so the report above stands alone.
							if(Config.Debug) System.IO.File.Copy(fileName, System.IO.Path.Combine(Config.DebugFolder, QuariTo.Utils.TmpPath.GetFileName(fileName,true)));
						}
						catch
						{}
					}
					finally
					{
						if(oleDoc != null) 
						{
							// The document is closed before the COM reference is released.
							oleDoc.Close(false);
							// Only COM objects are released; a managed object is left to the garbage collector.
							if (Marshal.IsComObject(oleDoc))
								Marshal.ReleaseComObject(oleDoc);
							oleDoc = null;
						}
					}
					
				}
				catch(Exception ex)
				{
					// something wrong with the PPArchiver errorhandling?
					ErrorReporting.Report(ex);
				}
			}
		}
	}
}
