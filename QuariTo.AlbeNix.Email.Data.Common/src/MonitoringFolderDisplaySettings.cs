using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class MonitoringFolderDisplaySettings : IMonitoringFolderDisplaySettings, IXmlSerializable
	{
		#region Field(s)

		private MonitoringFolderPagingEnum _paging;
		private Int32 _itemsPerPage;

		#endregion

		#region Constructor(s)

		/// <summary>
		/// By default there is no paging and zero items per page.
		/// </summary>
		public MonitoringFolderDisplaySettings()
			: this(MonitoringFolderPagingEnum.NoPaging, 0)
		{
		}
		public MonitoringFolderDisplaySettings(MonitoringFolderPagingEnum paging, Int32 itemsPerPage)
		{
			_paging = paging;
			_itemsPerPage = itemsPerPage;
		}
		#endregion

		#region Public Property

		public MonitoringFolderPagingEnum Paging
		{
			get { return _paging; }
			set { _paging = value; }
		}
		public Int32 ItemsPerPage
		{
			get { return _itemsPerPage; }
			set { _itemsPerPage = value; }
		}
		#endregion

		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			XmlSerializationUtils.PopulateObject(reader, this);
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
			{
				// Paging is written by enum name, so renaming an enum member breaks stored XML.
				xmlWriter.WriteElementString("Paging", Paging.ToString());
				xmlWriter.WriteElementString("ItemsPerPage", XmlConvert.ToString(ItemsPerPage));
			}
		}
		#endregion


	}
}
