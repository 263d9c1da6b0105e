/*
 * Contract for a configurable metadata extractor with a priority, content types and extensions.
 * Analyze turns one item document into a metadata document and a list of further documents, and
 * ResendToQueue names a MetaExtractorSendToQueueEnum target.
 */
namespace QuariTo.AlbeNix.Archiver
{
	using System.Xml;
	using System.Collections.Generic;
	public interface IMetaExtractorComponent: IComponent, IConfiguration
	{
		int Priority{get;}
		string[] ContentTypes{get;}
		string[] Extensions{get;}
		MetaExtractorResult Analyze(XmlDocument xmlData
									,out XmlDocument xmlMetaData
									,out List<XmlDocument> listQueue
									);

		MetaExtractorSendToQueueEnum ResendToQueue { get;}
	}
}
