/*
 * Rule update settings with an added EmailSignature flag.
 */
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IRuleUpdateSettingsEx : IRuleUpdateSettings
    {
        bool EmailSignature
        {
            get;
            set;
        }
    }
}
