/*
 * Contract for a processor that can be told to reload.
 */
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IEngineProcessor
    {
        void Reload();
    }
}
