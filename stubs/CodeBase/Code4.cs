// Stand-in for the CodeBase (c4dll) .NET wrapper, which no registry serves: the engine object.
// The native engine is not rebuilt; cod() is the handle handed to the c4dll calls (0 here).
namespace CodeBase
{
    public partial class Code4 : Error4
    {
        protected int code;

        public int cod() { return code; }
    }
}
