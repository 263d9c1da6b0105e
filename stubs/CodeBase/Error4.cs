// Stand-in for the CodeBase (c4dll) .NET wrapper, which no registry serves: the error object that
// Report4 derives from and Expr4 uses to report a bad call. It keeps the last error code.
namespace CodeBase
{
    public class Error4
    {
        public int errorCode;

        /// <summary>Records the error and hands it back, as the callers return it.</summary>
        public int throwError(int code, long extra)
        {
            errorCode = code;
            return code;
        }
    }
}
