/*
 * Downloader states; Stopped is 0 and so the default value.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public enum Pop3DownloaderStateEnum {
		Stopped = 0,
		Started = 1
	}
}
