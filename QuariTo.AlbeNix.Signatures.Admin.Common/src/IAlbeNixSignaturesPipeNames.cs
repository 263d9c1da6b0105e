/*
 * Provides four read-only pipe names: configuration, folders, events and history.
 */
namespace QuariTo.AlbeNix.Signatures.Admin.Common 
{
	public interface IAlbeNixSignaturesPipeNames 
	{
		string Configuration { get; }
		string Folders { get; }
		string Events { get; }
		string History { get; }
	}
}
