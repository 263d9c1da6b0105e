/*
 * Holds a pointer to a natively allocated stream decoder, creates it in the constructor and passes
 * it the caller's input stream in InitializeDecoder.
 */
namespace Xceed.Compression.PPMd
{
	public partial class PPMdDecoder : System.IDisposable
	{
		unsafe private PPMdStreamDecoder* m_streamDecoder;
		public unsafe PPMdDecoder()
		{
			auto_gc<PPMdStreamDecoder> _auto_gc_temp0 = new auto_gc<PPMdStreamDecoder>();

			_auto_gc_temp0.assign_auto_gc(new PPMdStreamDecoder());

			m_streamDecoder = _auto_gc_temp0.release();
		}
		unsafe public void InitializeDecoder(XceedStream* pInputStream)
		{
			m_streamDecoder->Initialize(pInputStream);
		}
		public void Dispose()
		{
			Dispose(true);
			// Finalization is skipped because Dispose(true) has already run.
			System.GC.SuppressFinalize(this);
		}
	}
}
