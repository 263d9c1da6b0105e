/*
 * Holds a pointer to a natively allocated stream encoder, created in the constructor; Dispose
 * calls Dispose(true) and then suppresses finalization.
 */
namespace Xceed.Compression.PPMd
{
	public partial class PPMdEncoder : System.IDisposable
	{
		unsafe private PPMdStreamEncoder* m_streamEncoder;
		public unsafe PPMdEncoder()
		{
			auto_gc<PPMdStreamEncoder> _auto_gc_temp0 = new auto_gc<PPMdStreamEncoder>();

			_auto_gc_temp0.assign_auto_gc(new PPMdStreamEncoder());

			m_streamEncoder = _auto_gc_temp0.release();
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
