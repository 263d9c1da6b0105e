using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
using System.Data.SqlClient;

using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.MergeFields;
using QuariTo.AlbeNix.Email.Engine.Common;
using System.Collections;
using QuariTo.Zip;

namespace QuariTo.AlbeNix.Email.Engine
{
	public class Conditions : IDisposable
	{
		private Log _log;
		private IDataSessionManager _dsm;
		private IInstallation _installation;
		private IDictionary<string, ConditionResultEnum> _conditionCache;

		public ConditionResultEnum AttachmentExists(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Clip file info from the condition data
				bool attachmentInline = conditionData.Contains("I");
				bool attachmentNonInline = conditionData.Contains("N");
				bool includeMessageAttachments = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTEXISTS_INCLUDEMSG", false);

				// Iterate through parsed attachments
				foreach (IEmailAttachment ea in fork.Parser.Attachments)
				{
					// Only check embedded attachments if specifically enabled
                    if (!ea.IsEmbedded || includeMessageAttachments)
					{
						// Check inline and noninline status
						if ((attachmentInline && ea.IsInline) || (attachmentNonInline && !ea.IsInline))
						{
							result = ConditionResultEnum.True;
							break;
						}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and set result to failed
				_log.Error("AttachmentExists failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum AttachmentIsOfSize(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Clip parameters from condition data
				bool attachmentSum = conditionData.Contains("SUM");
				bool attachmentInline = conditionData.Contains("INL");
				bool attachmentNonInline = conditionData.Contains("NON");
				bool includeMessageAttachments = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTSIZE_INCLUDEMSG", false);

				List<string> conditionDataList = new List<string>(conditionData.Split('|'));
				SizeOperatorEnum sizeOp = EnumParsers.GetSizeOperator(conditionDataList[0][0]);
				long size1 = 0, size2 = 0;

				// Get check size based on first size in condition data
				size1 = Conversions.GetByteSize(Convert.ToInt32(conditionDataList[0].Substring(3)),
					conditionDataList[0].Substring(1, 2).Equals("KB") ? SizeUnitEnum.KiloByte : SizeUnitEnum.MegaByte);

				// Get second check size if we're between two values
				if (sizeOp == SizeOperatorEnum.Between || sizeOp == SizeOperatorEnum.NotBetween)
					size2 = Conversions.GetByteSize(Convert.ToInt32(conditionDataList[1].Substring(2)),
						conditionDataList[1].Substring(0, 2).Equals("KB") ? SizeUnitEnum.KiloByte : SizeUnitEnum.MegaByte);

				if (attachmentSum)
				{
					// Combine all sizes into one and check
					long totalAttachmentSize = 0;
					foreach (IEmailAttachment ea in fork.Parser.Attachments)
					{
						// Only check embedded attachments if specifically enabled
						if (!ea.IsEmbedded || includeMessageAttachments)
						{
							// Check inline and noninline status
							if ((attachmentInline && ea.IsInline) || (attachmentNonInline && !ea.IsInline))
								// Add files length to running total
								totalAttachmentSize += ea.Content.Length;
						}
					}

					// Check the sum against the conditions
					if (AttachmentIsOfSizeCheck(totalAttachmentSize, sizeOp, size1, size2))
						result = ConditionResultEnum.True;
				}
				else
				{
					// Check any one attachment
					foreach (IEmailAttachment ea in fork.Parser.Attachments)
					{
						// Only check embedded attachments if specifically enabled
						if (!ea.IsEmbedded || includeMessageAttachments)
						{
							// Check inline and noninline status
							if ((attachmentInline && ea.IsInline) || (attachmentNonInline && !ea.IsInline))
								// Check the attachment size against the conditions
								if (AttachmentIsOfSizeCheck(ea.Content.Length, sizeOp, size1, size2))
								{
									result = ConditionResultEnum.True;
									break;
								}

						}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and set result to failed
				_log.Error("AttachmentIsOfSize failed", e);
				return ConditionResultEnum.Failed;
			}
			
			// Return result
			return result | ConditionResultEnum.Executed;
		}

		private bool AttachmentIsOfSizeCheck(long checkSize, SizeOperatorEnum sizeOp, long size1, long size2)
		{
			switch (sizeOp)
			{
				case SizeOperatorEnum.MoreThan:
					if (checkSize > size1)
						return true;
					break;
				case SizeOperatorEnum.LessThan:
					if (checkSize < size1)
						return true;
					break;
				case SizeOperatorEnum.Between:
					if (checkSize >= size1 && checkSize <= size2)
						return true;
					break;
				case SizeOperatorEnum.NotBetween:
					if (checkSize < size1 || checkSize > size2)
						return true;
					break;
			}

			return false;
		}

		public ConditionResultEnum AttachmentExistsInFilter(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Clip parameters from condition data
				bool attachmentInline = conditionData.Contains("I");
				bool attachmentNonInline = conditionData.Contains("N");
				bool attachmentAnd = conditionData.Contains("A");
				bool recursiveZip = conditionData.Contains("Z");
				bool recursiveZipSys = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTNAME_RECURSIVEZIP", true);
				bool includeMessageAttachments = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTNAME_INCLUDEMSG", true);

				// List for filtering attachment names
				List<IEmailAttachment> filterAttachments = new List<IEmailAttachment>();

				// Iterate through parsed attachments
				foreach (IEmailAttachment ea in fork.Parser.Attachments)
				{
					// Only check embedded attachments if specifically enabled
					if (!ea.IsEmbedded || includeMessageAttachments)
					{
						// Check inline and noninline status
						if ((attachmentInline && ea.IsInline) || (attachmentNonInline && !ea.IsInline))
						{
							// Append attachment name to the full list
							filterAttachments.Add(ea);

							// Do more advanced checks if it's zipped
							if (ea.IsZipArchive == true)
							{
								// Check zipped contents
								if (recursiveZip == true)
								{
									using (MemoryStream msm = new MemoryStream(ea.Content))
									{
										using(ZipArchive zipArchive = new ZipArchive(msm))
											filterAttachments.AddRange(AttachmentExistsInFilterZip(pdi, ea, zipArchive));
									}
								}
							}
						}
					}
				}

				// Check filter based on full list
				if (filterAttachments.Count > 0)
				{
					// The attachments are in the filter unless proven otherwise
					bool attachmentInFilter = true;

					using (Filter filter = new Filter(_log, _dsm, _installation))
					{
						// Iterate the filters in the condition data
						foreach (string filterId in conditionData.Split('|'))
						{
							// Make sure we're sane
							int filterIdInt = 0;
							if (int.TryParse(filterId, out filterIdInt))
							{
								// Check the attachment name against the filter
								if (filter.ExistsInFilter(filterIdInt, filterAttachments, pdi, attachmentAnd))
								{
									// Conditional exit
									if (attachmentAnd == true) continue;

									// We found a matching file name when we're looking for any
									// Doesn't change the fact that all the attachments might 
									// be in the filter, but can't hurt to check
									result = ConditionResultEnum.True;
									break;
								}
								else
								{
									// Conditional exit
									if (attachmentAnd == true)
									{
										// If we couldn't find the clear the flag so 
										//    we know if all the attachments were in 
										//    the filter in the end
										attachmentInFilter = false;
									}
								}
							}
						}
					}

					// We didn't succeed on any other attempt to find
					// a matching file name so we check whether they are all in the filter
					if (attachmentAnd == true)
					{
						if (attachmentInFilter == true)
							result = ConditionResultEnum.True;
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and set result to failed
				_log.Error("AttachmentExistsInFilter failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		// Check contents of a Zip File for matching attachment names
		public List<IEmailAttachment> AttachmentExistsInFilterZip(IProcessDocumentItem pdi, IEmailAttachment attachment, ZipArchive zipArchive)
		{
			List<IEmailAttachment> filterAttachments = new List<IEmailAttachment>();

			try
			{
				for (int zaIndex = 0; zaIndex < zipArchive.FileCount; zaIndex++)
				{
					bool attachmentIsZip = Path.GetExtension(zipArchive.GetFileName(zaIndex)).ToLower().Equals(".zip");
					if (attachmentIsZip == false)
					{
						// Add file name as a new attachment
						filterAttachments.Add(new EmailAttachment("", zipArchive.GetFileName(zaIndex), "", attachment.IsInline, attachment.IsEmbedded, attachment.IsEmailMessage, null, null));
					}
					else
					{
						using (Stream strm = zipArchive.GetFileReadStream(zaIndex))
						{
							using (ZipArchive zipArchiveNew = new ZipArchive(strm))
								// Make a recursive call to this function
								filterAttachments.AddRange(AttachmentExistsInFilterZip(pdi, attachment, zipArchiveNew));
						}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				_log.Error("AttachmentExistsInFilterZip failed", e);
			}

			return filterAttachments;
		}

		public ConditionResultEnum AttachmentContainsWordPhrase(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Clip parameters from condition data
				bool attachmentZipped = conditionData.Contains("Z");
				bool attachmentAnd = conditionData.Contains("A");
				bool recursiveZipSys = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTWORD_RECURSIVEZIP", true);
				bool includeMessageAttachments = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTWORD_INCLUDEMSG", true);
				int maxBufferSize = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTWORD_BUFFERSIZE", (int)Conversions.GetByteSize(10, SizeUnitEnum.KiloByte));
				bool useIFilter = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTWORD_USE_IFILTER", false);
				List<string> iFilterExtensions = new List<string>(SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTWORD_IFILTER_EXT", new string[] { }));

				if (useIFilter == true)
				{
					_log.Debug("AttachmentContainsWordPhrase: Using IFilters to extract attachment content");
				}
				_log.DebugFormat("AttachmentContainsWordPhrase: Checking max {0}KB of content", Conversions.ConvertByteSize(maxBufferSize, SizeUnitEnum.Byte, SizeUnitEnum.KiloByte));

				using (Filter filter = new Filter(_log, _dsm, _installation))
				{
					// Iterate through parsed attachments
					foreach (IEmailAttachment ea in fork.Parser.Attachments)
					{
						// Only check embedded attachments if specifically enabled
						if (!ea.IsEmbedded || includeMessageAttachments)
						{
							// If the attachment is not a Zip archive or we shouldn't look
							// within the Zip then process in the usual method
							if (ea.IsZipArchive == false)
							{
								// Get the attachment contents to be checked
								string content = AttachmentGetContent(ea, maxBufferSize, useIFilter, iFilterExtensions);

								if (!String.IsNullOrEmpty(content))
								{
									// Iterate the filters in the condition data
									foreach (string filterId in conditionData.Split('|'))
									{
										// Make sure we're sane
										int filterIdInt = 0;
										if (int.TryParse(filterId, out filterIdInt))
											if (filter.ExistsInFilter(filterIdInt, content, pdi))
											{
												result = ConditionResultEnum.True; 
												break;
											}
									}
								}
							}
							else if (attachmentZipped == true)
							{
								using (MemoryStream msm = new MemoryStream(ea.Content))
								{
									using (ZipArchive zipArchive = new ZipArchive(msm))
									{
										if (AttachmentContainsWordPhraseZip(pdi, conditionData, zipArchive, maxBufferSize, useIFilter, iFilterExtensions) == true)
										{
											result = ConditionResultEnum.True; 
											break;
										}
									}
								}
								
							}
						}
						// Break from the foreach if the condition has been met
						if (result == ConditionResultEnum.True) break;
					} // End foreach (ref: All attachments)
				} // End using filter
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and set result to failed
				_log.Error("AttachmentContainsWordPhrase failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		private bool AttachmentContainsWordPhraseZip(IProcessDocumentItem pdi, string conditionData, ZipArchive zipArchive, int maxBufferSize, bool useIFilter, List<string> iFilterExtensions)
		{
			try
			{
				using (Filter filter = new Filter(_log, _dsm, _installation))
				{
					// Iterate through all the file within this Zip file
					for (int zaIndex = 0; zaIndex < zipArchive.FileCount; zaIndex++)
					{
						// Check for recursive Zip
						bool attachmentIsZip = Path.GetExtension(zipArchive.GetFileName(zaIndex)).ToLower().Equals(".zip");
						if (attachmentIsZip == false)
						{
							// Get the attachment contents to be checked
							using (Stream strm = zipArchive.GetFileReadStream(zaIndex))
							{
								using (StreamEx stmEx = new StreamEx(strm))
								{
									string content = AttachmentGetContent(zipArchive.GetFileName(zaIndex), stmEx, maxBufferSize, useIFilter, iFilterExtensions);
									if (!String.IsNullOrEmpty(content))
									{
										// Iterate the filters in the condition data
										foreach (string filterId in conditionData.Split('|'))
										{
											// Make sure we're sane
											int filterIdInt = 0;
											if (int.TryParse(filterId, out filterIdInt))
												if (filter.ExistsInFilter(filterIdInt, content, pdi))
													return true;
										}
									}
								}// stmEx
							}// strm
						}
						else
						{
							// Get the stream
							using (Stream strm = zipArchive.GetFileReadStream(zaIndex))
							{
								// Create a filled Zip stream based on the file in this Zip
								using (ZipArchive zipArchiveNew = new ZipArchive(strm))
								{
									// Calls itself recursively to process all inner Zip files
									if (AttachmentContainsWordPhraseZip(pdi, conditionData, zipArchiveNew, maxBufferSize, useIFilter, iFilterExtensions) == true)
										return true;
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				_log.Error("AttachmentContainsWordPhraseZip failed", e);
			}

			return false;
		}

		private string AttachmentGetContent(IEmailAttachment ea, int maxBufferSize, bool useIFilter, List<string> iFilterExtensions)
		{
			string result = null;

			try
			{
				if (useIFilter == true)
				{
					// Check if IFilters wants to operate on the attachment
					if ((iFilterExtensions.Count == 0 || iFilterExtensions.Contains(Path.GetExtension(ea.ShortName).ToLower())) == true)
					{
						// Write the in memory attachment to a file so IFilters can filter it
						string attachmentTempFile = Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.AlbeNix), String.Format("{0}_{1}", Guid.NewGuid(), Path.GetFileName(ea.ShortName)));
						try
						{
							File.WriteAllBytes(attachmentTempFile, ea.Content);

							// We can't open a *FilterReader in read mode without declaring the character set, so we must resort to hackery.
							// by initializing a FIlterReader with parse flag set, extract however much 'maxBufferSize' is...then close it
							using (QuariTo.Utils.IFilter.FilterReader fr = new QuariTo.Utils.IFilter.FilterReader(attachmentTempFile))
							{
								char[] buffer = new char[maxBufferSize];
								int offSet = fr.Read(buffer, 0, buffer.Length);
								result = new string(buffer, 0, offSet);
							}
						}
						catch (Exception e)
						{
							_log.Debug(String.Format("IFilter checking failed for file '{0}'.", ea.ShortName), e);
						}

						// Remove temporary file
						try
						{
							File.Delete(attachmentTempFile);
						}
						catch (Exception e)
						{
							_log.Warn(String.Format("Failed to remove temporary file '{0}'", attachmentTempFile), e);
						}
					}
				}
				if (String.IsNullOrEmpty(result))
				{
					// Get the attachment contents to be checked
					using (MemoryStream msm = new MemoryStream(ea.Content))
					{
						using (StreamReader sr = new StreamReader(msm, true))
						{
							char[] buffer = new char[maxBufferSize];
							int offSet = sr.Read(buffer, 0, buffer.Length);
							result = new string(buffer, 0, offSet);
						}
					}
				}
			}
			catch (Exception e)
			{
				_log.Error("Failed to extract content from attachment '" + ea.ShortName + "'", e);
			}

			return result;
		}

		private string AttachmentGetContent(string fileName, StreamEx stm, int maxBufferSize, bool useIFilter, List<string> iFilterExtensions)
		{
			string result = null;

			try
			{
				if (useIFilter == true)
				{
                     // Check if IFilters wants to operate on the attachment
                    if ((iFilterExtensions.Count == 0 || iFilterExtensions.Contains(Path.GetExtension(fileName).ToLower())) == true)
					{
						// Write the in memory attachment to a file so IFilters can filter it
						string attachmentTempFile = Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.AlbeNix), String.Format("{0}_{1}", Guid.NewGuid(), Path.GetFileName(fileName)));
						try
						{
							stm.SaveToFile(attachmentTempFile);

							// We can't open a *FilterReader in read mode without declaring the character set, so we must resort to hackery.
							// by initializing a FIlterReader with parse flag set, extract however much 'maxBufferSize' is...then close it
							using (QuariTo.Utils.IFilter.FilterReader fr = new QuariTo.Utils.IFilter.FilterReader(attachmentTempFile))
							{
								char[] buffer = new char[maxBufferSize];
								int offSet = fr.Read(buffer, 0, buffer.Length);
								result = new string(buffer, 0, offSet);
							}
						}
						catch (Exception e)
						{
							_log.Debug(String.Format("IFilter checking failed for file '{0}'.", fileName), e);
						}

						// IFilters can only parse file to earlier versions of Word, Word 2007 documents not suppored
						// so if the readstream is empty, try the old default way.
						if (String.IsNullOrEmpty(result))
						{
                            using (Stream sr = File.OpenRead(attachmentTempFile))
							{
								using (StreamReader streamReader = new StreamReader(sr, true))
								{
									char[] buffer = new char[maxBufferSize];
									int offSet = streamReader.Read(buffer, 0, buffer.Length);
									result = new string(buffer, 0, offSet);
								}
							}
						}

						// Remove temporary file
						try
						{
							File.Delete(attachmentTempFile);
						}
						catch (Exception e)
						{
							_log.Warn(String.Format("Failed to remove temporary file '{0}'", attachmentTempFile), e);
						}
					}
				}
				if (String.IsNullOrEmpty(result))
				{
					// Get the zipped file contents to be checked
					using (StreamReader streamReader = new StreamReader(stm, true))
					{
						char[] buffer = new char[maxBufferSize];
						int offSet = streamReader.Read(buffer, 0, buffer.Length);
						result = new string(buffer, 0, offSet);
					}
				}
			}
			catch (Exception e)
			{
				_log.Error("Failed to extract content from attachment '" + fileName + "'", e);
			}

			return result;
		}

		public ConditionResultEnum NumberOfAttachments(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Clip condition data
				List<string> conditionDataList = new List<string>(conditionData.Split('|'));
				bool attachmentInline = conditionData.Contains("I");
				bool attachmentNonInline = conditionData.Contains("N");
				bool includeMessageAttachments = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_COND_ATTCNT_INCLUDEMSG", false);
				long size1 = 0, size2 = 0, attCount = 0;

				// Get the attachment count
				// skip the first character, the one specifying the operator
				size1 = Convert.ToInt32(conditionDataList[0].Substring(1));

				foreach (IEmailAttachment ea in fork.Parser.Attachments)
				{
					// Only check embedded attachments if specifically enabled
					if (!ea.IsEmbedded || includeMessageAttachments)
					{
						// Check inline and noninline status
						if ((attachmentInline && ea.IsInline) || (attachmentNonInline && !ea.IsInline))
							// Count the attachment
							attCount++;
					}
				}

				switch (EnumParsers.GetSizeOperator(conditionDataList[0][0]))
				{
					case SizeOperatorEnum.Equal:
						if (attCount == size1)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.MoreThan:
						if (attCount > size1)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.LessThan:
						if (attCount < size1)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.Between:
						size2 = Convert.ToInt32(conditionDataList[1]);
						if (attCount >= size1 && attCount <= size2)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.NotBetween:
						size2 = Convert.ToInt32(conditionDataList[1]);
						if (attCount < size1 || attCount > size2)
							result = ConditionResultEnum.True;
						break;
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and set result to failed
				_log.Error("NumberOfAttachments failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum AttachmentIsSpoofed(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

            try
			{
                // Iterate through parsed attachments
                foreach (IEmailAttachment ea in fork.Parser.Attachments)
                {
                    // Check for a GUID extension
                    if (conditionData.Contains("C") && ea.DisplayName.Contains("{"))
                    {
						pdi.AddAttribute("filename", ea.DisplayName);
						pdi.AddAttribute("methodTriggered", "clsid");
                        result = ConditionResultEnum.True;
                        break;
                    }

                    // Check if file claims to be binary
                    if (conditionData.Contains("B"))
                    {
                        if (Path.GetExtension(ea.DisplayName).ToLower().Equals(".txt") || Path.GetExtension(ea.DisplayName).ToLower().Equals(".csv"))
                        {
                            // Look at the content and see if there are any binary null's to be found
							// if we find one file ok
                            for (int eaContentIndex = 0; eaContentIndex < Math.Min(500, ea.Content.Length); eaContentIndex++)
                            {
								
                                if (ea.Content[eaContentIndex] != '\0' &&
                                    (ea.Content[eaContentIndex] < 8 ||
                                    ea.Content[eaContentIndex] > 253))
                                {
                                    pdi.AddAttribute("filename", ea.DisplayName);
                                    pdi.AddAttribute("methodTriggered", "bintxt");
                                    // There's a bit of something binary, clear result, break Iteration
                                    result = ConditionResultEnum.True;
                                    break;
                                }
                            }
                        }
                        // The file has already been spoofed
                        if (result == ConditionResultEnum.True) break;
                    }

                    // Checking for multiple Extensions
                    if (conditionData.Contains("M"))
                    {
                        int extCount = 0;
                        string extTest = "";

                        for (int i = ea.DisplayName.Length-1; i > 0; i--)
                        {
                            extTest = extTest.Insert(0, ea.DisplayName.Substring(i, 1));

                            // This will only count the valid extensions and not
                            // .as4.us
                            if (extTest[0] == '.')
                            {
								using (TableAttachmentType att = new TableAttachmentType(_installation, _dsm))
								{
									IAttachmentType attachmentType = att.GetAttachmentTypeByExtension(extTest);
                                    
									if (attachmentType != null)
										extCount++;
								}
								if (extCount > 1)
								{
									pdi.AddAttribute("filename", ea.DisplayName);
									pdi.AddAttribute("methodTriggered", "multiext");
									result = ConditionResultEnum.True;
									break;
								}
                            }
                        }

                        // The file has already been spoofed
                        if (result == ConditionResultEnum.True) break;
                    }

                    // Check File verification
                    if (conditionData.Contains("V"))
                    {
						// get the extension
						string ext = Path.GetExtension(ea.DisplayName).ToLower();

						// make sure we hacve something
						if (!String.IsNullOrEmpty(ext.TrimStart('.')))
						{
							// obtain the extension ojbect
							using (TableAttachmentType att = new TableAttachmentType(_installation, _dsm))
							{
								IAttachmentType attachmentType = att.GetAttachmentTypeByExtension(ext);
									
								// valid type?
								if (attachmentType != null)
								{
									// check the mappings
									using (TableAttachmentTypeMap tatm = new TableAttachmentTypeMap(_installation, _dsm))
									{
										bool mime_Found = true;
										foreach (IAttachmentTypeMap map in tatm.AttachmentTypeMaps(attachmentType))
										{
											mime_Found = true;
											// User can specify as many Header Bytes, as many rows in the DB he wants, 
											// but the file be verified only using the header_bytesCount, 
											// any diference wont be used to mime type check.
											for (int i = 0; i < Math.Min(map.Map.Length, ea.Content.Length); i++)
											{
												if (map.Map[i] != ea.Content[i])
													mime_Found = false;
											}
											// exit of the loop without others checks to others header bytes.(the same extension can contains more than one header bytes)
											if (mime_Found == true)
												break;
										}

										// No Mimie Type found !!!
										if (mime_Found == false)
										{
											pdi.AddAttribute("filename", ea.DisplayName);
											pdi.AddAttribute("methodTriggered", "verifyext");
											result = ConditionResultEnum.True;
											break;
										}
									} // end using TableAttachmentTypeMap
								}
							} // using TableAttachmentType
						}
                    }
				} // end foreach (IEmailAttachment)
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("AttachmentIsSpoofed failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum SenderExistsInFilter(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			// Have to check the Return-Path & MIME From: headers in
			// addition to the actual envelope MAIL FROM: command

			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Initialize the email addresses we will use and add the envelope one...
				IAlbeNixUserList users = new AlbeNixUserList();
				users.Add(cmd.Sender);

				// Check if we haven't got the same email address already, add the other address
				users.Add(new AlbeNixUser(fork.Parser.From));
				if (conditionData.Contains("RPLY")) users.AddRange(fork.Parser.ReplyTo);

				using (Filter filter = new Filter(_log, _dsm, _installation))
				{
					// Iterate the filters in the condition data
					foreach (string filterId in conditionData.Split('|'))
					{
						// Make sure we're sane
						int filterIdInt = 0;
						if (int.TryParse(filterId, out filterIdInt))
							// Check the sender addresses against the filter
							if (filter.ExistsInFilter(filterIdInt, users, null, pdi))
							{
								result = ConditionResultEnum.True;
								break;
							}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("SenderExistsInFilter failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum RecipientExistsInFilter(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			// Have to check the RCPT TO:, TO: & CC: headers in
			// addition to the actual envelope RCPT TO: command

			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Initialize the email addresses we will use and add the envelope one...
				IAlbeNixUserList users = new AlbeNixUserList();
				if (!conditionData.Contains("NOXREC")) users.Add(recipient);

				// Check if we haven't got the same email address already, add the other addresses
				if (conditionData.Contains("RFC"))
				{
					users.AddRange(fork.Parser.To);
					users.AddRange(fork.Parser.Cc);
				}

				using (Filter filter = new Filter(_log, _dsm, _installation))
				{
					// Iterate the filters in the condition data
					foreach (string filterId in conditionData.Split('|'))
					{
						// Make sure we're sane
						int filterIdInt = 0;
						if (int.TryParse(filterId, out filterIdInt))
							// Check the recipient addresses against the filter
							if (filter.ExistsInFilter(filterIdInt, users, null, pdi))
							{
								result = ConditionResultEnum.True;
								break;
							}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("RecipientExistsInFilter failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum NumberOfRecipients(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			// Have to check the RCPT TO: & TO/CC: headers in

			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				long recipientCount = (conditionData.Contains("TOCC")) ? fork.Parser.To.Count + fork.Parser.Cc.Count:cmd.Recipients.Count;

				List<string> conditionDataList = new List<string>(conditionData.Replace("TOCC", "").Split('|'));
				long size1 = Convert.ToInt32(conditionDataList[0].Substring(1)), size2 = 0;

				switch (EnumParsers.GetSizeOperator(conditionDataList[0][0]))
				{
					case SizeOperatorEnum.Equal:
						if (recipientCount == size1)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.MoreThan:
						if (recipientCount > size1)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.LessThan:
						if (recipientCount < size1)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.Between:
						size2 = Convert.ToInt32(conditionDataList[1]);
						if (recipientCount >= size1 && recipientCount <= size2)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.NotBetween:
						size2 = Convert.ToInt32(conditionDataList[1]);
						if (recipientCount < size1 || recipientCount > size2)
							result = ConditionResultEnum.True;
						break;
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("NumberOfRecipients failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum HeadersContainsWordPhrase(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			// Headers *must* be unfolded to be caught

			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Add spaces to either end of parsed message headers, rearranging colon to make a single block  we will use as search text
				StringBuilder searchText = new StringBuilder(" ");
				foreach (string messageHeader in fork.Parser.MessageHeaders)
					searchText.Append(String.Format(" {0} ", messageHeader.Replace(":", " ")));

				// Check filter against message header
				using (Filter filter = new Filter(_log, _dsm, _installation))
				{
					// Iterate the filters in the condition data
					foreach (string filterId in conditionData.Split('|'))
					{
						// Make sure we're sane
						int filterIdInt = 0;
						if (int.TryParse(filterId, out filterIdInt))
							// Check the merged headers against the filter
							if (filter.ExistsInFilter(filterIdInt, searchText.ToString(), pdi))
							{
								result = ConditionResultEnum.True;
								break;
							}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("HeadersContainsWordPhrase failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum ContainsHeader(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			// Headers *must* be unfolded to be caught

			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Get list, warning user could enter two or more different headers
				List<string> conditionDataList = new List<string>(conditionData.Split('|'));
				foreach (string cond in conditionDataList)
				{
					List<string> headerNameAndValueList = new List<string>(cond.Split(':'));
					if (headerNameAndValueList.Count > 1)
					{
						foreach (string messageHeader in fork.Parser.FindHeader(headerNameAndValueList[0]))
						{
							if (messageHeader.Contains(":"))
							{
								string messageHeaderValue = messageHeader.Substring(messageHeader.IndexOf(":") + 1);
								// user selects any value, stop search and return true
								if (headerNameAndValueList[1].Trim().Equals("*"))
								{
									result = ConditionResultEnum.True;
									break;
								}
								// he uses any char at the start of, for example: ".ezine.com"
								if (headerNameAndValueList[1].Contains("*"))
								{
									FilterExpression fe = new FilterExpression(headerNameAndValueList[1], FilterExpressionTypeEnum.Wildcard, false);
									if (fe.Match(messageHeaderValue))
									{
										result = ConditionResultEnum.True;
										break;
									}
								}

								// If value is not empty and match
								if (!String.IsNullOrEmpty(messageHeaderValue) && String.Compare(messageHeaderValue, headerNameAndValueList[1], true) == 0)
								{
									result = ConditionResultEnum.True;
									break;
								}
							}
						} //end foreach
					}
					if (result == ConditionResultEnum.True)
						break;
				} //end foreach
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("ContainsHeader failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}


		public ConditionResultEnum SenderExistsInDatabase(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			// Have to check the Return-Path & MIME From: headers in
			// addition to the actual envelope MAIL FROM: command

			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				using (SqlConnection cn = new SqlConnection())
				{
					using (SqlCommand cm = new SqlCommand())
					{
						// Parse the condition data into the required elements
						foreach (string data in conditionData.Split('|'))
						{
							// Establish the connection
							if (data[0] == 'C')
								cn.ConnectionString = System.Text.RegularExpressions.Regex.Replace(data.Substring(1),
									"provider=[^;]+;", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
							// Establish the command
							else if (data[0] == 'Q')
								cm.CommandText = data.Substring(1).Replace("%EMAIL%", cmd.Sender.EmailAddress.Address.Replace("'", "''"));
						}

						// Open connections
						cn.Open();
						cm.Connection = cn;

						// Query database
						if (cm.ExecuteReader().HasRows)
							result = ConditionResultEnum.True;
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("SenderExistsInDatabase failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum RecipientExistsInDatabase(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			// Have to check the RCPT TO:, TO: & CC: headers in
			// addition to the actual envelope RCPT TO: command

			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				using (SqlConnection cn = new SqlConnection())
				{
					using (SqlCommand cm = new SqlCommand())
					{
						// Parse the condition data into the required elements
						foreach (string data in conditionData.Split('|'))
						{
							// Establish the connection
							if (data[0] == 'C')
								cn.ConnectionString = System.Text.RegularExpressions.Regex.Replace(data.Substring(1),
									"provider=[^;]+;", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
							// Establish the command
							else if (data[0] == 'Q')
								cm.CommandText = data.Substring(1).Replace("%EMAIL%", recipient.EmailAddress.Address.Replace("'", "''"));
						}

						// Open connections
						cn.Open();
						cm.Connection = cn;

						// Query database
						if (cm.ExecuteReader().HasRows)
							result = ConditionResultEnum.True;
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("RecipientExistsInDatabase failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result;
		}

		public ConditionResultEnum SubjectIsEmpty(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Blank or whitespace??
				if (String.IsNullOrEmpty(fork.Parser.Subject) || String.IsNullOrEmpty(fork.Parser.Subject.Trim()))
					result = ConditionResultEnum.True;
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("SubjectIsEmpty failed", e);
				return ConditionResultEnum.Failed;
			}

			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum SubjectContainsWordPhrase(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				using (Filter filter = new Filter(_log, _dsm, _installation))
				{
					// Iterate the filters in the condition data
					foreach (string filterId in conditionData.Split('|'))
					{
						// Make sure we're sane
						int filterIdInt = 0;
						if (int.TryParse(filterId, out filterIdInt))
							// Check the subject against the filter
							if (filter.ExistsInFilter(filterIdInt, fork.Parser.Subject, pdi))
							{
								result = ConditionResultEnum.True;
								break;
							}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("SubjectContainsWordPhrase failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		#region Constructors & Destructors

		public Conditions(Log log, IDataSessionManager dsm, IInstallation installation)
		{
			_log = log;
			_dsm = dsm;
			_installation = installation;
			// Create the instance of the cache
			_conditionCache = new Dictionary<string, ConditionResultEnum>();
		}
		public void Dispose()
		{
		}

		#endregion

		#region Cache

		public bool TryGetCacheResult(RuleConditionEnum condition, string conditionData, out ConditionResultEnum result)
		{
			result = ConditionResultEnum.Irrelevant;

			// Client sessions per recipient invalidates the cache, so have to go for it
			string key = MakeCacheKey(condition, conditionData);

			if (_conditionCache.ContainsKey(key))
			{
				result = _conditionCache[key];
				return true;
			}
			else
			{
				return false;
			}
		}

		public void CacheResult(RuleConditionEnum condition, string conditionData, ConditionResultEnum result)
		{
			// Client sessions per recipient invalidates the cache, so have to go for it
			string key = MakeCacheKey(condition, conditionData);

			// Try and add to the cache if it hasn't beent raced (dict doesn't overwrite existing keys, so an exception will be thrown)
			if (!_conditionCache.ContainsKey(key))
			{
				_conditionCache.Add(key, result);
			}
		}

		private string MakeCacheKey(RuleConditionEnum condition, string conditionData)
		{
			return String.Format("{0}%{1}"
				, condition
				, conditionData);
		}

		#endregion

		#region Message Condition's

		public ConditionResultEnum MessageIsEncrypted(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Check if the message isencrypted
				if (fork.Parser.IsEncrypted)
					result = ConditionResultEnum.True;
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsEncrypted failed", e);
				return ConditionResultEnum.Failed;
			}

			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageIsSigned(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Check the message is signed
				if (fork.Parser.IsSigned)
					result = ConditionResultEnum.True;
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsSigned failed", e);
				return ConditionResultEnum.Failed;
			}

			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageIsOfFormat(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Check the parsers
				if (((int)fork.Parser.EmailBodyFormat & (int)EmailBodyFormatBitmaskEnum.RichText) > 0 && conditionData.IndexOf("R") != -1)
					result = ConditionResultEnum.True;
				if (((int)fork.Parser.EmailBodyFormat & (int)EmailBodyFormatBitmaskEnum.HTML) > 0 && conditionData.IndexOf("H") != -1)
					result = ConditionResultEnum.True;
				if (((int)fork.Parser.EmailBodyFormat & (int)EmailBodyFormatBitmaskEnum.PlainText) > 0 && conditionData.IndexOf("P") != -1)
					result = ConditionResultEnum.True;
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsOfFormat failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageIsOfPriority(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Check the priority
				switch (fork.Parser.Priority)
				{
					case EmailPriorityEnum.High:
						if (conditionData.IndexOf("H") != -1) result = ConditionResultEnum.True;
						break;
					case EmailPriorityEnum.Normal:
						if (conditionData.IndexOf("N") != -1) result = ConditionResultEnum.True;
						break;
					case EmailPriorityEnum.Low:
						if (conditionData.IndexOf("L") != -1) result = ConditionResultEnum.True;
						break;
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsOfPriority failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageIsOfSensitivity(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Check the sensitivity
				switch (fork.Parser.Sensitivity)
				{ 
					case EmailSensitivityEnum.None:
						if (conditionData.IndexOf("N") != -1) result = ConditionResultEnum.True;
						break;
					case EmailSensitivityEnum.Private:
						if (conditionData.IndexOf("P") != -1) result = ConditionResultEnum.True;
						break;
					case EmailSensitivityEnum.Restricted:
						if (conditionData.IndexOf("R") != -1) result = ConditionResultEnum.True;
						break;
					case EmailSensitivityEnum.Confidential:
						if (conditionData.IndexOf("C") != -1) result = ConditionResultEnum.True;
						break;
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsOfSensitivity failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageHasReadReceipt(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Check the message has a read receipt
				if (fork.Parser.HasReadReceipt)
					result = ConditionResultEnum.True;
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageHasReadReceipt failed", e);
				return ConditionResultEnum.Failed;
			}

			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageHasDeliveryReceipt(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Check the message has a delivery receipt for the successfull delivery of NON-Delivery Receipts
				if (((int)recipient.EmailAddress.Reports & (int)ConfigurationReportsBitmaskEnum.NonDeliveryReportNo) != 0
					|| ((int)recipient.EmailAddress.Reports & (int)ConfigurationReportsBitmaskEnum.NonDeliveryReportYes) != 0
					|| ((int)recipient.EmailAddress.Reports & (int)ConfigurationReportsBitmaskEnum.SuccessfulDeliveryReport) != 0)
					result = ConditionResultEnum.True;
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageHasDeliveryReceipt failed", e);
				return ConditionResultEnum.Failed;
			}

			return result;
		}

		public ConditionResultEnum MessageIsReport(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Check the report type
				if (fork.Parser.MessageClass.StartsWith("Report."))
				{
					if (conditionData.IndexOf("O") != -1)
						result = ConditionResultEnum.True;
					else if (fork.Parser.MessageClass.EndsWith(".NDR") && conditionData.IndexOf("F") != -1)
						result = ConditionResultEnum.True;
					else if (fork.Parser.MessageClass.EndsWith(".DR") && conditionData.IndexOf("S") != -1)
						result = ConditionResultEnum.True;
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsReport failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

        public ConditionResultEnum MessageHasScl(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
        {
            ConditionResultEnum result = ConditionResultEnum.Irrelevant;

            try
            {
                int currentSCL = fork.Parser.SCL;

                string[] condData = conditionData.Split('|');
                int size1 = 0, size2 = 0;

                size1 = Convert.ToInt32(condData[0].Substring(1));

                switch (Conversions.CharToSizeOperator(condData[0][0]))
                {
                    case SizeOperatorEnum.Equal:
                        if (currentSCL == size1) result = ConditionResultEnum.True;
                        break;
                    case SizeOperatorEnum.MoreThan:
                        if (currentSCL > size1) result = ConditionResultEnum.True;
                        break;
                    case  SizeOperatorEnum.LessThan:
                        if (currentSCL < size1) result = ConditionResultEnum.True;
                        break;
                    case SizeOperatorEnum.Between:
                        size2 = Convert.ToInt32(condData[1]);
                        if (currentSCL >= size1 && currentSCL <= size2) result = ConditionResultEnum.True;
                        break;
                    case SizeOperatorEnum.NotBetween:
                        size2 = Convert.ToInt32(condData[1]);
                        if (currentSCL < size1 || currentSCL > size2) result = ConditionResultEnum.True;
                        break;
                }
            }
            catch (Exception e)
            {
                // Add error info to the rule log
                pdi.AddAttribute("error", e.Message);

                // Write to log and return result failed
                _log.Error("MessageHasScl failed", e);
                return ConditionResultEnum.Failed;
            }

            return result | ConditionResultEnum.Executed;

        }

		public ConditionResultEnum MessageSqlQuery(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				using (SqlConnection cn = new SqlConnection())
				{
					using (SqlCommand cm = new SqlCommand())
					{
						cm.Connection = cn;

						// Parse the condition data into the required elements
						foreach (string data in conditionData.Split('|'))
						{
							// Establish the connection
							if (data[0] == 'C')
								cn.ConnectionString = System.Text.RegularExpressions.Regex.Replace(data.Substring(1),
									"provider=[^;]+;", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
							// Build up the command
							else if (data[0] == 'Q')
							{
								using (MergeFieldDecoder mfd = new MergeFieldDecoder(_log, _dsm, _installation, cmd, fork, recipient, null, fork.ProcessDocument))
									cm.CommandText = mfd.DecodeFields(data.Substring(1), SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_FIELDS_IGNORE_ONBEHALF", false),
										MergeFieldTextFormatEnum.TextSql, MergeFieldTexOrientationEnum.OnlyRight);
							}
						}

						// Open connections
						cn.Open();

						// Query database
						using (SqlDataReader sdr = cm.ExecuteReader())
							if (sdr.HasRows)
								result = ConditionResultEnum.True;

						// Close database connection
						cn.Close();
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageSqlQuery failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageIsOfLanguage(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// The parser determines the most suitable codepage of text,
				// however the body may contain other encodings so we need to check each one
				List<Encoding> encodings = new List<Encoding>();
				encodings.Add(fork.Parser.EmailBodyEncoding);

				// Database Lookup!
				using (TableLanguage tl = new TableLanguage(_installation, _dsm))
				{
					// Loop through all linked languages
					using (TableLanguageElem tle = new TableLanguageElem(_installation, _dsm))
					{
						// This may be more than one when multiple languages are detected
						foreach (string o in conditionData.Split('|'))
						{
							// Make sure we're sane
							int languageId = 0;
							if (int.TryParse(o, out languageId))
							{
								ILanguage language = tl.GetLanguageByID(languageId);

								if (language != null)
								{
									foreach (Encoding e in encodings)
									{
										ILanguageElem le = tle.GetLanguageElemByIdAndEncoding(language, e);

										if (le != null)
										{
											pdi.AddAttribute("languageNameFound", language.Name);
											pdi.AddAttribute("charsetFound", e.HeaderName);
											result = ConditionResultEnum.True;
											break;
										}
									}

									if (result == ConditionResultEnum.True)
										break;
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsOfLanguage failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageIsOfDate(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Clip condition data
				List<string> conditionDataList = new List<string>(conditionData.Split('|'));
				bool checkYear = conditionDataList.Contains("IGY");

				// Pass the current date to the comparison but blank out the year
				//    if we're going to ignore it - for repeating an event
				DateTime currentDate = fork.Parser.DateSentLocal;
				DateTime currentDateNoTimeYear = new DateTime(checkYear ? 1 : currentDate.Year,
					currentDate.Month,
					currentDate.Day);

				// Get the parameters from condition data - one for greater than, less than & equal
				// two for between
				DateTime compareDate1 = new DateTime((checkYear ? 1 : Convert.ToInt32(conditionDataList[0].Substring(1, 4))),	// Skip the date operator
					Convert.ToInt32(conditionDataList[0].Substring(5, 2)),
					Convert.ToInt32(conditionDataList[0].Substring(7, 2)));
				switch (EnumParsers.GetDateOperator(conditionDataList[0][0]))
				{
					case DateOperatorEnum.Equal:
						if (currentDateNoTimeYear == compareDate1)
							result = ConditionResultEnum.True;
						break;
					case DateOperatorEnum.MoreThan:
						if (currentDateNoTimeYear > compareDate1)
							result = ConditionResultEnum.True;
						break;
					case DateOperatorEnum.LessThan:
						if (currentDateNoTimeYear < compareDate1)
							result = ConditionResultEnum.True;
						break;
					case DateOperatorEnum.Between:
						DateTime compareDate2 = new DateTime((checkYear ? 1 : Convert.ToInt32(conditionDataList[1].Substring(0, 4))),
							Convert.ToInt32(conditionDataList[1].Substring(4, 2)),
							Convert.ToInt32(conditionDataList[1].Substring(6, 2)),
							23,
							59,
							59);
						if (currentDateNoTimeYear >= compareDate1 && currentDateNoTimeYear <= compareDate2)
							result = ConditionResultEnum.True;
						break;
					case DateOperatorEnum.NotBetween:
						DateTime compareDate3 = new DateTime((checkYear ? 1 : Convert.ToInt32(conditionDataList[1].Substring(0, 4))),
							Convert.ToInt32(conditionDataList[1].Substring(4, 2)),
							Convert.ToInt32(conditionDataList[1].Substring(6, 2)),
							23,
							59,
							59);
						if (currentDateNoTimeYear < compareDate1 || currentDateNoTimeYear > compareDate3)
							result = ConditionResultEnum.True;
						break;
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsOfDate failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageIsOfSize(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Clip condition data
				List<string> conditionDataList = new List<string>(conditionData.Split('|'));

				// Get the size of the message
				long currentSize = fork.ContentBuffer.Length;

				// Get the parameters from condition data - one for greater than, less than & equal
				// two for between
				SizeUnitEnum size1Unit = conditionDataList[0].Substring(1, 2).Equals("KB") ? SizeUnitEnum.KiloByte : SizeUnitEnum.MegaByte;
				long size1 = Conversions.GetByteSize(Convert.ToInt32(conditionDataList[0].Substring(3)), size1Unit);
				switch (EnumParsers.GetSizeOperator(conditionDataList[0][0]))
				{
					case SizeOperatorEnum.MoreThan:
						if (currentSize > size1)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.LessThan:
						if (currentSize < size1)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.Between:
						SizeUnitEnum size2Unit = conditionDataList[1].Substring(0, 2).Equals("KB") ? SizeUnitEnum.KiloByte : SizeUnitEnum.MegaByte;
						long size2 = Conversions.GetByteSize(Convert.ToInt32(conditionDataList[1].Substring(2)), size2Unit);

						if (currentSize >= size1 && currentSize <= size2)
							result = ConditionResultEnum.True;
						break;
					case SizeOperatorEnum.NotBetween:
						SizeUnitEnum size3Unit = conditionDataList[1].Substring(0, 2).Equals("KB") ? SizeUnitEnum.KiloByte : SizeUnitEnum.MegaByte;
						long size3 = Conversions.GetByteSize(Convert.ToInt32(conditionDataList[1].Substring(2)), size3Unit);

						if (currentSize < size1 || currentSize > size3)
							result = ConditionResultEnum.True;
						break;
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsOfSize failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageIsTaggedAsSpam(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Get the actions from the condition data
				List<string> actionList = new List<string>(conditionData.Split('|'));
				
				// Check each action in turn
				foreach (string action in actionList)
				{
					// Check if this message has been tagged with the current action
					int actionId = 0;
					if (int.TryParse(action, out actionId) && fork.AntiSpamActions.Contains(actionId))
					{
						result = ConditionResultEnum.True;
						break;
					}
				}

			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsTaggedAsSpam failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum MessageIsFromCountry(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// Clip condition data
				List<string> conditionDataList = new List<string>(conditionData.Split('|'));

				// Database Lookup!
				using (CountryLookup cl = new CountryLookup(_dsm, _installation))
				{
					foreach (ICountry c in cl.GetGeoIpCountries(cmd, fork))
						if (conditionDataList.Contains(c.Code))
						{
							result = ConditionResultEnum.True;
							break;
						}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("MessageIsFromCountry failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		public ConditionResultEnum BodyContainsWordPhrase(ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IProcessDocumentItem pdi, string conditionData)
		{
			ConditionResultEnum result = ConditionResultEnum.Irrelevant;

			try
			{
				// The content that will be used for the check
				string searchText = null;

				// Are we specifically checking the raw HTML?
				if (conditionData.Contains("RAW") && ((int)fork.Parser.EmailBodyFormat & (int)EmailBodyFormatBitmaskEnum.HTML) > 0)
                    searchText = fork.Parser.HtmlBody;
                // Whether we use the full content check (HTML & attachments), or select parts depends on a this flag
				else if (conditionData.Contains("NREC") || SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_CONTENTCHECK_NO_RECURSIVE", false))
				{
					// Only check the text content and no attachments
                    searchText = fork.Parser.PlainTextBody;
					if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_CONTENTCHECK_STRIP_LINKS", false))
						searchText = ContentCheckUtils.TrimPlainTextLinks(searchText);
				}
				else
				{
					// Use our special content checking function which also extracts the attachment content too
					searchText = fork.Parser.ContentCheckText;
					if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_CONTENTCHECK_STRIP_LINKS", false))
						searchText = ContentCheckUtils.TrimPlainTextLinks(searchText);
				}

				using (Filter filter = new Filter(_log, _dsm, _installation))
				{
					// Iterate the filters in the condition data
					foreach (string filterId in conditionData.Split('|'))
					{
						// Make sure we're sane
						int filterIdInt = 0;
						if (int.TryParse(filterId, out filterIdInt))
							// Check the body text against the filter
							if (filter.ExistsInFilter(filterIdInt, searchText, pdi))
							{
								result = ConditionResultEnum.True;
								break;
							}
					}
				}
			}
			catch (Exception e)
			{
				// Add error info to the rule log
				pdi.AddAttribute("error", e.Message);

				// Write to log and return result failed
				_log.Error("BodyContainsWordPhrase failed", e);
				return ConditionResultEnum.Failed;
			}

			// Return result
			return result | ConditionResultEnum.Executed;
		}

		#endregion
	}
}
