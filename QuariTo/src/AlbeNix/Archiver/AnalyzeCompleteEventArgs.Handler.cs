/*
 * Declares the handler signature for events that carry AnalyzeCompleteEventArgs.
 */
using QuariTo.AlbeNix.Archiver.Classes;
using QuariTo.AlbeNix.Archiver.Enums;

namespace QuariTo.AlbeNix.Archiver
{
	public delegate void AnalyzeCompleteEventHandler(object sender, AnalyzeCompleteEventArgs e);
}
