/*
 * Holds a process error as two strings, computer and xmldata, mapped to a PROCESS_ERROR XML
 * element. LoadFromXml finds that element and builds an instance from it. The document constructor
 * reuses LoadFromXml and copies the fields, and Exists tests whether the element is present.
 */
namespace QuariTo.AlbeNix.Archiver.XML
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using QuariTo.Utils;

	[Serializable]
	[XmlRoot("PROCESS_ERROR", DataType="QuariTo.AlbeNix.Archiver.Data.Classes.ProcessError", IsNullable=false)]
	public class ProcessError : INotification
	{
		[XmlElement(DataType="string")] 
		public string computer;
		[XmlElement(DataType="string")] 
		public string xmldata;

		public ProcessError()
		{

		}

		/// <summary>
		/// A constructor cannot replace this, so it loads a separate instance and copies its
		/// fields; a null document leaves both fields null.
		/// </summary>
		public ProcessError(XmlDocument xmldoc):this()
		{
			ProcessError c = LoadFromXml(xmldoc);
			CopyForm(c);
		}

		private void CopyForm(ProcessError Source)
		{
			if (Source==null)
				return;

			this.computer=Source.computer;
			this.xmldata=Source.xmldata;
		}

		public static ProcessError LoadFromXml(XmlDocument xmldoc)
		{
			if (xmldoc == null)
			{
				return null;
			}
			// The // prefix finds a ROOT element at any depth, and SelectSingleNode takes the
			// first PROCESS_ERROR under one, or null.
			XmlNode node = xmldoc.SelectSingleNode(XPath);
			return (ProcessError) XMLExImp.FromNode(typeof(ProcessError), node);
		}

		public static bool Exists(XmlDocument xmldoc)
		{
			if(xmldoc==null)
			{
				return false;
			}
			return(xmldoc.SelectSingleNode(XPath) != null);
		}

		/// <summary>Returns the XPath for reaching the element</summary>
		public static readonly string XPath = "//ROOT/PROCESS_ERROR";

		public string NotificationCode
		{
			get
			{ 
				return("ProcessError");
			}
		}
	}
}
