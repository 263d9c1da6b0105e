// Stand-in for the ADODB interop assembly (see Store.cs): the Stream members that the Exchange 2003
// parser's ADOStream wrapper reads (an in-memory stream is open for reading and writing).
namespace ADODB
{
    public partial class Stream
    {
        private ConnectModeEnum mode = ConnectModeEnum.adModeReadWrite;

        public ConnectModeEnum Mode { get { return mode; } set { mode = value; } }
        public int Size { get { return (int)Length; } }
        public bool EOS { get { return Position >= Length; } }
    }
}
