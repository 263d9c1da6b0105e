/*
 * Runs on a thread that MetadataExtractorQueue starts for one queued document. It tries each
 * enabled component from Config.MetaDataExtractorComponents in order until one reports an
 * extraction. That component's output document goes to the metadata storage queue, and any
 * sub-items go to the queue named by its ResendToQueue. The outcome is left in the public result
 * field, which the queue reads after joining the thread, and is also passed to AnalyzeCompleted
 * handlers. Per-component counters are kept in a static table shared by all workers, so each
 * counter is created once per component name and then reused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Messaging;
using System.Xml;
using QuariTo.Logger;
using QuariTo.AlbeNix.Archiver.Classes.Exceptions;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Queuing;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Queues
{
	/// <summary>
	/// Worker thread to run through queue of registered metadata extractors
	/// </summary>
	public class MetadataExtractorWorker : IDisposable
	{
		private MetadataExtractorQueue queueMetadataExtractor;
		private QueueMonitor queueMonitorDataCheck;
		private QueueMonitor queueMonitorMetadataStorage;
		private MessageQueueTransaction transaction;
		private XmlDocument xmlDoc;

        /// <summary>
        /// performanceCounterObjects for performance counter of every extractorComponent
        /// </summary>
        private static Hashtable performanceCounterObjects = new Hashtable();

		/// <summary>
		/// Result from analyze run
		/// </summary>
		public MetaExtractorResult result = MetaExtractorResult.Success;

		/// <summary>
		/// Event run when analysis is complete
		/// </summary>
		public event AnalyzeCompleteEventHandler AnalyzeCompleted;

        /// <summary>
        /// The storage monitor is created before the data check monitor. A failure in either is
        /// reported with the initialize code and rethrown, which lands in the queue handler's
        /// General failure path before any thread starts.
        /// </summary>
        public MetadataExtractorWorker(MetadataExtractorQueue queueMetadataExtractor, MessageQueueTransaction transaction, XmlDocument xmlDoc)
		{
			this.queueMetadataExtractor = queueMetadataExtractor;
			this.transaction = transaction;
			this.xmlDoc = xmlDoc;
			
			// Prepare monitors
			try
			{
				queueMonitorMetadataStorage = new QueueMonitor(Config.MetaDataStorageQueuePath, true);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.initialize, ex);
				throw ex;
			}

			// Start queue monitor
			try
			{
				queueMonitorDataCheck = new QueueMonitor(Config.DataCheckQueuePath, true);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.initialize, ex);
				throw ex;
			}
		}

		/// <summary>
		/// Dispose this object
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Run analyze on xml data
		/// </summary>
		public void Analyze()
		{
			AnalyzeCompleteEventArgs e = new AnalyzeCompleteEventArgs(xmlDoc, transaction);

			// Read path, for error logging purpose only
			string path = this.GetPath();

			try
			{
				// Success starts as false, so the result is Failed when the component list is
				// empty, when every component is disabled, or when every enabled one returns
				// false.
				e.Success = false;

				// Loop enabled registered components
				foreach (IMetaExtractorComponent extracterComponent in Config.MetaDataExtractorComponents)
				{
					if (extracterComponent.Enabled)
					{
						// AnalyzeAndExtract handles its own errors and returns false, so a failing
						// component just moves the loop on. For example, with A disabled, B
						// failing, C extracting and D last, A is skipped, B returns false, C ends
						// the loop and D never runs.
						if (this.AnalyzeAndExtract(path, extracterComponent))
						{
							// Success, allow stop
							e.Success = true;
							break;
						}
						else continue;
					}
				}
			}
			finally
			{
				try
				{
					// The forced collection and the wait for finalizers run after all extractor
					// work for this document, whether or not the loop threw. An error here is
					// reported and leaves e.Success unchanged.
					GC.Collect(); 
					GC.WaitForPendingFinalizers();
				}
				catch (Exception ex)
				{
					ErrorReporting.Report(ex);
				}
			}

			// Done
			result = (e.Success) ? MetaExtractorResult.Success : MetaExtractorResult.Failed;
			
			// The event is raised only after result is assigned, so handlers that read the worker
			// see the final value.
			if (AnalyzeCompleted != null) AnalyzeCompleted(this, e);
		}

		/// <summary>
		/// Get path from xml data
		/// </summary>
		private string GetPath()
		{
			string path = "";
			try
			{
				// Uses the same lookup as the queue handler: the path attribute of the last child
				// of ROOT/DATA/VALUE_REFERENCES. Any failure returns an empty string.
				path = xmlDoc.SelectSingleNode("ROOT/DATA/VALUE_REFERENCES").LastChild.Attributes["path"].Value;
			}
			catch{}
			
			return path;
		}

		/// <summary>
		/// Run analyzer on xml data, and extract metadata
		/// </summary>
        private bool AnalyzeAndExtract(string path, IMetaExtractorComponent extractorComponent)
		{
			// Every exception is reported and turned into false so the next extractor gets its
			// turn, except a failed sub-item forward after the storage add. A result with neither
			// Failed nor Extracted also returns false.
			try
			{
                // Start analyze counter
                long t1 = 0;
                // The timestamp is taken before the component runs, so the per-component time
                // covers its Analyze call and the result logging, up to the counter update.
                PerformanceCounterUtils.QueryPerformanceCounter(ref t1);
                
                Log.Write(String.Format("MetadataExtractorWorker: Running:{0} at path {1}", extractorComponent.Name, path));

				XmlDocument xmlDocExtractor = null;
				List<XmlDocument> xmlDocExtractorSubItems = null;

				// Try extraction
				MetaExtractorResult result = extractorComponent.Analyze(xmlDoc, out xmlDocExtractor, out xmlDocExtractorSubItems);
				// The component fills both out values. xmlDocExtractor is what goes to the storage
				// queue, and the list holds extra documents to re-send.
				Log.Write(String.Format("MetadataExtractorWorker: Result:{0} at path {1}", result, path));

				// Failed
				if ((result & MetaExtractorResult.Failed) != 0)
				{
					XmlDataException ex = new XmlDataException(xmlDoc, ErrorCodeEnum.XMLOutputError);
					LocalizedException locEx = new LocalizedException(path, ex.Message, ex);
					ErrorReporting.Report(locEx);
					throw new MetadataExtractorFailedException("Metadata extraction failed");
				}

				// Success
				if ((result & MetaExtractorResult.Extracted) != 0)
				{
                    // increate performance about extracted items
                    IncreatePerformanceCounters(extractorComponent, t1);
					
					// Add metadata to next queue
					if (!queueMonitorMetadataStorage.Add(xmlDocExtractor))
					{
                        // Counters have already been updated by this point. A failed storage add
                        // throws into the general catch, which reports it and returns false, so
                        // the next component is tried even though this one was counted.
                        throw new XmlDataException(xmlDoc, ErrorCodeEnum.queueError, new LocalizedException(path, String.Format("Failed to add item to Metadata storage queue ({0})", extractorComponent.Name)));
					}

					// Extract extra subitems
					if (xmlDocExtractorSubItems != null && xmlDocExtractorSubItems.Count > 0)
					{
						// Sub-items are forwarded one at a time. A failure (reported in
						// ExtractSubItems) ends the loop, but the storage add and any earlier
						// sub-items stand, so the item still counts as extracted.
						try
						{
							// Sub-items are sent in list order. For example, with three items
							// where the second add fails, the first is already queued, the third
							// is never sent, and the method still returns true.
							foreach (XmlDocument xmlNewDoc in xmlDocExtractorSubItems) this.ExtractSubItems(path, extractorComponent, xmlNewDoc);
						}
						catch (XmlDataException){}
					}

					// Done
					return true;
				}
			}
			catch (MetadataExtractorFailedException){}
			catch (Exception ex)
			{
				ErrorReporting.Report(ex);
			}

			// Extract failed
            return false;

		}

		/// <summary>
		/// Handle resend of extraction results
		/// </summary>
        private void ExtractSubItems(string path, IMetaExtractorComponent extractorComponent, XmlDocument xmlNewDoc)
		{
			try
			{
				// If ResendToQueue matches neither case, the sub-item is not forwarded and no
				// error is raised.
				switch (extractorComponent.ResendToQueue)
				{
					case MetaExtractorSendToQueueEnum.dataCheckQueue:
						// A failed add is turned into a plain exception here so that the catch
						// below wraps every queue failure the same way.
						if (!queueMonitorDataCheck.Add(xmlNewDoc)) throw new Exception(String.Format("Failed to add item to Data storage queue ({0})", extractorComponent.Name));
						break;

					case MetaExtractorSendToQueueEnum.metaDataExtractorQueue:
						if (!Config.MetaDataExtractorQueueMonitor.Add(xmlNewDoc)) throw new Exception(String.Format("Failed to add item to Metadata extractor queue ({0})", extractorComponent.Name));
						break;
				}
			}
			catch (Exception ex)
			{
				// The wrapping XmlDataException refers to the parent document, not the sub-item,
				// and the localized report carries the parent's path.
				XmlDataException xmlEx = new XmlDataException(xmlDoc, ErrorCodeEnum.queueError, ex);
				LocalizedException locEx = new LocalizedException(path, xmlEx.Message, xmlEx);
				ErrorReporting.Report(locEx);
                // Rethrown as XmlDataException so AnalyzeAndExtract stops forwarding sub-items.
                throw xmlEx;
			}
		}

        /// <summary>
        ///  increase performance counter
        /// </summary>
        /// <param name="startTime"></param>
        private void IncreatePerformanceCounters(IMetaExtractorComponent extractorComponent,long startTime)
        {
            try
            {
                long t2 = 0;
                PerformanceCounterUtils.QueryPerformanceCounter(ref t2);

                // Keys combine the component name with a suffix. For example, a component named
                // Scan gets Scan_total, Scan_avgtime and Scan_avgtime_base, each a writable
                // counter in the extractor category with the component name as its instance.
                string perfCounterKey = String.Format("{0}_total", extractorComponent.Name);
                // ContainsKey is checked without the lock and again inside it. Two threads may
                // each build a counter, but only the first one added to the table is kept and
                // used.
                if (performanceCounterObjects.ContainsKey(perfCounterKey) == false)
                {
                    lock (performanceCounterObjects)
                    {
                        PerformanceCounter perfCounterNumberOfItemsProcessedInExtractor = new PerformanceCounter(Constants.perfCounterExtractorCategoryName,
                                                                                                                 Constants.perfCounterNumberOfItemsProcessedInExtractorName,
                                                                                                                 extractorComponent.Name,
                                                                                                                 false);
                        if (performanceCounterObjects.ContainsKey(perfCounterKey) == false)
                        {
                            performanceCounterObjects.Add(perfCounterKey, perfCounterNumberOfItemsProcessedInExtractor);
                        }
                    }
                }
                (performanceCounterObjects[perfCounterKey] as PerformanceCounter).Increment();

                // The time counter follows the same pattern. It receives the timestamp difference,
                // while the base below gets one per item, for example 2500 and 1.
                perfCounterKey = String.Format("{0}_avgtime", extractorComponent.Name);
                if (performanceCounterObjects.ContainsKey(perfCounterKey) == false)
                {
                    lock (performanceCounterObjects)
                    {
                        PerformanceCounter perfCounterAvgTimeOfItemsProcessedInExtractor = new PerformanceCounter(Constants.perfCounterExtractorCategoryName,
                                                                                                                  Constants.perfCounterAvgTimeOfItemsProcessedInExtractorName,
                                                                                                                  extractorComponent.Name,
                                                                                                                  false);
                        if (performanceCounterObjects.ContainsKey(perfCounterKey) == false)
                        {
                            performanceCounterObjects.Add(perfCounterKey, perfCounterAvgTimeOfItemsProcessedInExtractor);
                        }
                    }
                }
                (performanceCounterObjects[perfCounterKey] as PerformanceCounter).IncrementBy(t2 - startTime);

                perfCounterKey = String.Format("{0}_avgtime_base", extractorComponent.Name);
                if (performanceCounterObjects.ContainsKey(perfCounterKey) == false)
                {
                    lock (performanceCounterObjects)
                    {
                        PerformanceCounter perfCounterAvgTimeOfItemsProcessedInExtractorBase = new PerformanceCounter(Constants.perfCounterExtractorCategoryName,
                                                                                                                      Constants.perfCounterAvgTimeOfItemsProcessedInExtractorBaseName,
                                                                                                                      extractorComponent.Name,
                                                                                                                      false);
                        if (performanceCounterObjects.ContainsKey(perfCounterKey) == false)
                        {
                            performanceCounterObjects.Add(perfCounterKey, perfCounterAvgTimeOfItemsProcessedInExtractorBase);
                        }
                    }
                }
                (performanceCounterObjects[perfCounterKey] as PerformanceCounter).Increment();
            }
            catch (Exception ex)
            {
                // Counter errors are reported and swallowed, so a missing counter category never
                // turns a successful extraction into a failure.
                ErrorReporting.Report(ErrorCodeEnum.PerformanceCounter, ex);
            }
        }
	}
}
