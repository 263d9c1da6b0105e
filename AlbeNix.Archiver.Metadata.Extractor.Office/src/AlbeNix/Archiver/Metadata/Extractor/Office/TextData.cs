using System;
using System.IO;
using System.Text;
using System.Threading;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Metadata.Extractors.Office;
using QuariTo.Utils.IFilter;

namespace AlbeNix.Archiver.Metadata.Extractor.Office
{
	public static class TextData
	{
		// Create an IFilter sub-object
		public static string Read(string filename, int maxRead)
		{
			// Run the extraction in a thread, so a timeout can be applied.
			ReadDataThread threadCls = new ReadDataThread(filename, maxRead);
			DateTime timesOut = DateTime.Now.Add(Config.ExtractTimeout);
			var t1 = new Thread(threadCls.ReadThread);
			t1.Start();
			do 
			{
				// max time we block is 10s, so if we don't return we check again for time out
				if (t1.Join(new TimeSpan(0,0,10))) return threadCls.readData;
            }
			while(DateTime.Now < timesOut);
			// Unlike OfficeMetadata.Read, a timeout here throws instead of returning partial data.
			t1.Abort();
			throw new TimeoutException(string.Format("Timeout ({0} minutes) while running IFilter extraction on '{1}'.", Config.ExtractTimeout.TotalMinutes, filename));
		}

		public class ReadDataThread
		{
			private int maxRead;
			private string fileName = "";
			public string readData = "";

			public ReadDataThread(string fileName, int maxRead)
			{
				this.fileName = fileName;
				this.maxRead = maxRead;
			}

			public void ReadThread()
			{
				var result = new StringBuilder();
			    
                try
				{
                    using (var txtRead = new FilterReader(fileName))
                    {
                        char[] buffer = new char[4096];
                        int read = txtRead.Read(buffer, 0, 4096);
                        while (read > 0)
                        {
                            result.Append(buffer, 0, read);
                            // Up to one extra buffer is read past the limit and trimmed below.
                            // With maxRead 10000, the third read brings the length to 12288, the
                            // loop stops, and 10000 characters are kept.
                            if (maxRead > 0 && result.Length > maxRead)
                                break;
                            read = txtRead.Read(buffer, 0, 4096);
                        }
                        txtRead.Close();
                    }
				}
				catch(System.ArgumentException)
				{
					// exception: Le fichier crée dépasse la taille d'archive maximal possible.
				}
				catch(Exception ex)
				{
					// report the exception (and not return an error)
					ErrorReporting.Report(ErrorCodeEnum.FILTER_ERROR, ex, fileName);
					try
					{
						if(Config.Debug) File.Copy(fileName, Path.Combine(Config.DebugFolder, QuariTo.Utils.TmpPath.GetFileName(fileName,true)));
					}
					catch
					{}
				}
				// A maxRead of zero or less means no limit. Text read before an exception is still
				// returned.
				if(maxRead > 0 && result.Length > maxRead) readData = result.ToString().Substring(0,maxRead);
				else readData = result.ToString();
			}
		}
	}
}
