/*
 * Numbers the two agent kinds, 1 and 2, each with an upper-case alias.
 */
namespace QuariTo.AlbeNix.Archiver
{
	public enum AgentTypeEnum
	{
		InformationStoreAgent = 1,
		FileSystemAgent = 2,
		INFORMATIONSTORE_AGENT = InformationStoreAgent, FILESYSTEM_AGENT = FileSystemAgent,
	}
}
