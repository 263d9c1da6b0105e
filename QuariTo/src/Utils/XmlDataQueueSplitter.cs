/*
 * Splits a document's XML text into chunks no longer than Constants.MaxQueueMessageSize
 * characters, and joins such chunks back into a parsed document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace QuariTo.Utils
{
    public class XmlDataQueueSplitter
    {        
        public static List<string> GetParts(XmlDocument xmlDoc)
        {
            List<string> listStrings = new List<string>();
            string bodyString = xmlDoc.OuterXml;

            if (bodyString.Length < AlbeNix.Archiver.Constants.MaxQueueMessageSize)
            {
                listStrings.Add(bodyString);
            }
            else
            {
                // Text of exactly the maximum length also takes this branch. For example, text 2.5
                // times the maximum gives two full chunks and one half chunk, and the loop ends
                // when the remaining length reaches 0.
                int index = 0;
                int length;
                do
                {
                    length = Math.Min(bodyString.Length - index, AlbeNix.Archiver.Constants.MaxQueueMessageSize);
                    if (length > 0)
                    {
                        listStrings.Add(bodyString.Substring(index, length));
                    }
                    index += length;
                }
                while (length > 0);
            }

            return listStrings;
        }

        /// <summary>
        /// Concatenates the parts in list order, so they must be in the order GetParts produced
        /// them. A parse failure, including one from an empty list, is reported with the merged
        /// text and rethrown.
        /// </summary>
        public static XmlDocument MergeParts(List<string> listParts)
        {
            StringBuilder mergedString = new StringBuilder();
            foreach (string str in listParts)
            {
                mergedString.Append(str);
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.LoadXml(mergedString.ToString());
            }
            catch (Exception ex)
            {
                AlbeNix.Archiver.ErrorReporting.Report(AlbeNix.Archiver.ErrorCodeEnum.FailedToAddToMessageQueue, mergedString.ToString());
                throw ex;
            }

            return xmldoc;
        }
    }
}
