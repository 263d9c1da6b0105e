// Stand-in for the CodeBase (c4dll) .NET wrapper, which no registry serves: a data file, known by
// its native handle (0 when no file is open).
namespace CodeBase
{
    public partial class Data4 : Error4
    {
        protected int data;

        public Data4() { }
        public Data4(int handle) { data = handle; }

        public int dat() { return data; }
        public int getErrorCode() { return errorCode; }
    }
}
