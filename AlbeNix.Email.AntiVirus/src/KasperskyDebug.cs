/*
 * Turns debug logging on or off for an antivirus installation by editing files in the given
 * folder. Updater logging is toggled through attributes in updsdk.xml, which is created with
 * defaults first if missing. Engine logging depends on whether kave.ini exists.
 */
using System.IO;
using System.Text;
using System.Xml;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.AntiVirus {
   public static class KasperskyDebug {

      public static void SetUpdateDebugMode(string kavPath, bool enable) {

         // Creating the file first means the existence check below normally passes, so even a
         // first call can enable logging.
         CreateUpdateDebugFile(kavPath);
         var fileName = Path.Combine(kavPath, "updsdk.xml");

         if (File.Exists(fileName)) {

            var doc = XmlUtils.LoadXmlDocument(fileName);

            var element = (XmlElement)doc.DocumentElement.SelectSingleNode("Output/FileLogging");
            // XmlConvert writes the boolean as lowercase "true" or "false".
            element.SetAttribute("enabled", XmlConvert.ToString(enable));

            element = (XmlElement)doc.DocumentElement.SelectSingleNode("Output/ConsoleLogging");
            element.SetAttribute("enabled", XmlConvert.ToString(enable));

            doc.Save(fileName);

         }

      }

      public static void SetEngineDebugMode(string kavPath, bool enable) {

         var fileName = Path.Combine(kavPath, "kave.ini");

         if (File.Exists(fileName) == true) {
            // The file is removed every time, so disabling leaves no kave.ini and enabling
            // rewrites it from scratch.
            File.Delete(fileName);
         }

         if (enable == true) {

            var sb = new StringBuilder();
            sb.AppendLine("[LOGGING]");
            sb.AppendLine("WriteLog=9");
            sb.AppendLine("Append=0");
            sb.AppendLine("LogsFolder=\".\"");
            File.WriteAllText(fileName, sb.ToString());

         }

      }

      /// <summary>
      /// Writes a default updsdk.xml with file and console logging both off, only when none exists,
      /// so an existing file is never overwritten.
      /// </summary>
      private static void CreateUpdateDebugFile(string kavPath) {

         var fileName = Path.Combine(kavPath, "updsdk.xml");

         if (File.Exists(fileName) == false) {

            var doc = new XmlDocument();

            doc.AppendChild(doc.CreateElement("UpdaterSdkSettings"));

            var output = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("Output"));

            var element = (XmlElement)output.AppendChild(doc.CreateElement("FileLogging"));
            element.SetAttribute("enabled", XmlConvert.ToString(false));
            element.SetAttribute("filename", "updatersdk8.log");

            element = (XmlElement)output.AppendChild(doc.CreateElement("ConsoleLogging"));
            element.SetAttribute("enabled", XmlConvert.ToString(false));

            doc.Save(fileName);

         }

      }

   }

}
