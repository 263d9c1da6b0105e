// Stand-in for ADODB (msado15.dll interop): the enums that the late-bound CDO/ADODB interfaces of
// the Exchange 2003 parser name in their signatures.
namespace ADODB
{
    public enum DataTypeEnum { adEmpty = 0, adInteger = 3, adBoolean = 11, adVariant = 12, adBSTR = 8, adVarChar = 200, adVarBinary = 204 }
    public enum FieldAttributeEnum { adFldUnspecified = -1, adFldMayDefer = 2, adFldUpdatable = 4, adFldIsNullable = 0x20 }
    public enum ResyncEnum { adResyncUnderlyingValues = 1, adResyncAllValues = 2 }
    public enum LineSeparatorEnum { adCR = 13, adCRLF = -1, adLF = 10 }
    public enum SaveOptionsEnum { adSaveCreateNotExist = 1, adSaveCreateOverWrite = 2 }
    public enum StreamWriteEnum { adWriteChar = 0, adWriteLine = 1 }
}
