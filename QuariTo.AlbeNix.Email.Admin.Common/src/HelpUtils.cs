/*
 * Maps the admin console's wizard pages to topics in a localized compiled help file and opens them
 * through Windows Forms Help. ShowWizardHelp picks a topic page in three steps. It looks first at
 * the component's Name, then at the sending control's Name, and for some pages at the
 * AdditionalInfo string. If that gives nothing, it tries a short list of control names that are
 * checked whatever the component. A chosen page goes to ShowHelp, which builds the help file path
 * from the product type in settings and the current resource language, checks that the file exists
 * and opens the topic. ShowHelp and ShowHelpIndex catch errors from resolving or opening the file
 * and show them in a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Keeps no state between calls. Each call reads Settings.Default and ResourceUtils.Language
	/// again instead of keeping a resolved path, so the path reflects whatever those values hold at
	/// the moment help is requested.
	/// </summary>
	public static class HelpUtils
	{
		/// <summary>
		/// The help file is looked for inside the localized admin help folder. ShowHelp also uses
		/// it as the file part of the topic string, so both the lookup and the topic prefix come
		/// from this one constant.
		/// </summary>
		private const string AdminHelpFilename = "PPE.chm";

		/// <summary>
		/// Opens the index of the help file, with the given control as parent. Errors while
		/// resolving or opening the file are caught and shown in a message box rather than passed
		/// to the caller.
		/// </summary>
		public static void ShowHelpIndex( Control sender )
		{
			// The path lookup sits inside the try because Enum.Parse throws when the
			// ProductTypeName setting is null, empty or not the name of a ProductTypeEnum member.
			// Enum.Parse matches case-sensitively, so a value that differs only in letter case
			// also throws.
			try
			{
				//	get name of help file
				var filename = PathUtils.GetLocalizedSubfolderFilename( ProductInformation.GetPath( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Settings.Default.ProductTypeName ), AlbeNixPathEnum.AdminHelp ), AdminHelpFilename, ResourceUtils.Language );
				
				//	check availablity
				if( !File.Exists( filename ) )
				{
					// The message uses resource key HELPUTILS_HELPFILENOTFOUND together with a
					// text that carries the full resolved path, so the user sees which localized
					// folder was searched. MSGBOX_ERROR_CAPTION gives the title.
					MessageBox.Show( ResourceUtils.GetString( "HELPUTILS_HELPFILENOTFOUND", "File not found (" + filename + ")" ), ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
					// Returning here means Help.ShowHelpIndex is only called with a path that
					// existed at the time of the check.
					return;
				}				
				
				//	show help
				Help.ShowHelpIndex( sender, filename );
			}
			catch( Exception ex )
			{
				// Any exception, for example from Enum.Parse or the path helpers, is reduced to
				// its Message and shown under the same resource key as a missing file. Callers
				// never receive the exception and cannot tell the two kinds of failure apart.
				MessageBox.Show( ResourceUtils.GetString( "HELPUTILS_HELPFILENOTFOUND", ex.Message ), ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}


		///<summary>
		///	Dispkays a help file
		///</summary>
		public static void ShowHelp( Control sender, string Link )
		{
			// Finds the help file the same way ShowHelpIndex does, and Link names a topic page
			// such as one chosen by ShowWizardHelp. The whole lookup is guarded because Enum.Parse
			// on the settings value and the path helpers can throw.
			try
			{
				//	get name of help file
				var filename = PathUtils.GetLocalizedSubfolderFilename( ProductInformation.GetPath( (ProductTypeEnum)Enum.Parse( typeof( ProductTypeEnum ), Settings.Default.ProductTypeName ), AlbeNixPathEnum.AdminHelp ), AdminHelpFilename, ResourceUtils.Language );				
				
				//	check availablity
				if( !File.Exists( filename ) )
				{
					// Shows the same not-found message as ShowHelpIndex, with the resolved path in
					// the text. Only the file itself is checked; whether the page named by Link
					// exists inside it is not tested here.
					MessageBox.Show( ResourceUtils.GetString( "HELPUTILS_HELPFILENOTFOUND", "File not found (" + filename + ")" ), ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
					// Stops before Help.ShowHelp, so that call only gets a file that existed when
					// it was checked.
					return;
				}

				// The topic string has the form file::page, made by joining the constant file name
				// and Link. For Link SpamReport.htm it becomes PPE.chm::SpamReport.htm. It is
				// passed as the keyword argument, while filename gives the full localized path to
				// open. String.Format turns a null Link into an empty string, which gives
				// PPE.chm:: with no page.
				Help.ShowHelp( sender, filename, String.Format( "{0}::{1}", AdminHelpFilename, Link ) );
			}
			catch( Exception ex )
			{
				// Shows the error under the same key as a missing file, with the exception message
				// where the not-found branch shows the path text.
				MessageBox.Show( ResourceUtils.GetString( "HELPUTILS_HELPFILENOTFOUND", ex.Message ), ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}


		///<summary>
		///	displays a help page for a certain wizard step
		///</summary>
		public static void ShowWizardHelp( Control sender, IAlbeNixEmailComponent component )
		{
			// The shortest overload passes an empty AdditionalInfo. An empty string picks the
			// pages keyed on "", such as the spam category wizard pages for ucStep1 and ucStep2 in
			// the shared anti-spam switch.
			ShowWizardHelp( sender, component, "" );
		}

		/// <summary>
		/// Passes TabIndex 0 and hands AdditionalInfo on unchanged. Every overload ends in the
		/// four-argument version below.
		/// </summary>
		public static void ShowWizardHelp( Control sender, IAlbeNixEmailComponent component, string AdditionalInfo )
		{
			ShowWizardHelp( sender, component, AdditionalInfo, 0 );
		}

		/// <summary>
		/// Works in three stages. First it looks up the component and the page, then it falls back
		/// to the page name alone, and finally it either calls ShowHelp or shows an information
		/// message. sender and component must not be null: their Name properties are read outside
		/// any try block, so a null would throw NullReferenceException to the caller. A null Name
		/// matches no case and carries on to the fallback and then the message.
		/// </summary>
		public static void ShowWizardHelp( Control sender, IAlbeNixEmailComponent component, string AdditionalInfo, int TabIndex )
		{
			// An empty string means no page has been found yet. Every assignment below sets a
			// non-empty page name, so the Length test after the lookup decides between the
			// fallback and showing help.
			string	sFile = "";

			// Component names are compared exactly and case-sensitively, because a C# string
			// switch uses ordinal equality. An unlisted component leaves sFile empty and goes on
			// to the fallback list.
			switch( component.Name )
			{
				///////////////////////////
				//	AS
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiSpam.dll":
					// The core anti-spam component maps its wizard steps and exclusion pages
					// straight from the control name. AdditionalInfo is ignored here, so ucStep1
					// always gives SpamCategoryWizard1.htm. Pages this table does not list, such
					// as ucStepModified and ucStepSecurity, are found through the fallback list
					// further down.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "SpamCategoryWizard0.htm";
							break;                   
						case "ucStep1":
							sFile = "SpamCategoryWizard1.htm";
							break;                   
						case "ucStep2":
							sFile = "SpamCategoryWizard2.htm";
							break;                        
						case "ucStep3":
							sFile = "SpamCategoryWizard3.htm";
							break;   
						case "ucStep_ConfigExcludeIP":
							sFile = "ExclusionsIPChecking.htm";
							break;
						case "ucStep_ConfigExcludeHelo":
							sFile = "ExclusionsDomains.htm";
							break;
						case "ucStep_ConfigDMZ":
							sFile = "ExclusionsDMZ.htm";
							break;
					}
					break;

				// Recipient lookup step 2 has one control per directory source, each with its own
				// page. The four sender-check controls at the end map to failure category pages,
				// and both SPF controls, ucStep_SPF_SFail and ucStep_SPF_HFail, open
				// SpamCategoryFailedSPF.htm.
				case "AlbeNix.Email.Admin.Component.AntiSpam.AddressVerification.dll":
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "RecipientLookupWizard0.htm";
							break;
						case "ucStep1":
							sFile = "RecipientLookupWizard1.htm";
							break;
						case "ucStep2_AD":
							sFile = "RecipientLookupWizardAD2.htm";
							break;
						case "ucStep2_EX55":
							sFile = "RecipientLookupWizardEX552.htm";
							break;
						case "ucStep2_LDAP":
							sFile = "RecipientLookupWizardOther2.htm";
							break;
						case "ucStep2_FILTER":
							sFile = "RecipientLookupWizardEmailDomain2.htm";
							break;


						case "ucStep_SMTP_Faill":
							sFile = "SpamCategoryFailedSMTPConnection.htm";
							break;
						case "ucStep_MX_Fail":
							sFile = "SpamCategoryNoMXRecord.htm";
							break;
						case "ucStep_SPF_SFail":
							sFile = "SpamCategoryFailedSPF.htm";
							break;
						case "ucStep_SPF_HFail":
							sFile = "SpamCategoryFailedSPF.htm";
							break;
					}
					break;


				// Four component names share this one switch. A control name therefore gives the
				// same page whichever of the four sent it, and a name added here works for all
				// four. Several control names lead to an inner switch on AdditionalInfo, which
				// tells apart the list or filter types that reuse one page control.
				case "AlbeNix.Email.Admin.Component.AntiSpam.Bayesian.dll":
				case "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll":
				case "AlbeNix.Email.Admin.Component.AntiSpam.ChallengeResponse.dll":
				case "AlbeNix.Email.Admin.Component.AntiSpam.SpamChar.dll":
					switch( sender.Name )
					{
						case "ucStep_cr":
							sFile = "CREmailNotification.htm";
							break;
						case "ucStep_Whitelist_Exclude":
							sFile = "EmailWhiteListExclusions.htm";
							break;
						case "ucStep_Bayesian":
							sFile = "SpamCategoryBayesianFiltering.htm";
							break;
						case "ucStep_ConfigExcludeIP":
							sFile = "ExclusionsIPChecking.htm";
							break;
						case "ucStep_ConfigExcludeHelo":
							sFile = "ExclusionsDomains.htm";
							break;
						case "ucStep_ConfigDMZ":
							sFile = "ExclusionsDMZ.htm";
							break;
						case "ucStep_ASReport":
							sFile = "SpamReport.htm";
							break;
						
						
						// The _RECIP names open the same recipient lookup pages as ucStep0,
						// ucStep1 and the ucStep2 variants in the address verification component.
						// Each name maps one to one, for example ucStep2_RECIP_AD to
						// RecipientLookupWizardAD2.htm.
						case "ucStep0_RECIP":
							sFile = "RecipientLookupWizard0.htm";
							break;
						case "ucStep1_RECIP":
							sFile = "RecipientLookupWizard1.htm";
							break;
						case "ucStep2_RECIP_AD":
							sFile = "RecipientLookupWizardAD2.htm";
							break;
						case "ucStep2_RECIP_EX55":
							sFile = "RecipientLookupWizardEX552.htm";
							break;
						case "ucStep2_RECIP_LDAP":
							sFile = "RecipientLookupWizardOther2.htm";
							break;
						case "ucStep2_RECIP_FILTER":
							sFile = "RecipientLookupWizardEmailDomain2.htm";
							break;
						
						// The plain components page and its 64 variant share one topic.
						case "ucStep_SpamComp":
						case "ucStep_SpamComp64":
							sFile = "AntiSpamComponents.htm";
							break;
						
						case "ucStep1_SpamHeaders":
							sFile = "ASCProperties.htm";
							break;
						
						case "ucStep_SpamLanguages":
							sFile = "Languages.htm";
							break;

						case "ucStep2_email":

							// The list type comes in AdditionalInfo, and only the four values
							// listed produce a page. Any other value, including the empty string
							// from the short overloads, leaves sFile empty. Since ucStep2_email is
							// not in the fallback list, that case ends with the not-implemented
							// message. Example: EMAILBLACKLIST gives EmailBlacklistFilter.htm.
							switch( AdditionalInfo )
							{
								                             
								case "EMAILWHITELIST":
									sFile = "EmailWhitelistFilter.htm";
									break;
								case "WHITELISTEXCLUDE":
									sFile = "EmailWhiteListExclusions.htm";
									break;
								case "EMAILBLACKLIST":
									sFile = "EmailBlacklistFilter.htm";
									break;
								case "CR":
									sFile = "CREmailNotification.htm";
									break;
							}
							break;
						
						case "ucStep2_word":
							
							// Word lists follow the same pattern: WORDWHITELIST and WORDBLACKLIST
							// are the only values that produce a page, and any other value ends
							// with no page found.
							switch( AdditionalInfo )
							{
								                             
								case "WORDWHITELIST":
									sFile = "WordPhraseWhitelist.htm";
									break;
								case "WORDBLACKLIST":
									sFile = "WordPhraseFilter.htm";
									break;
							}
							break;

						case "ucStepModified":

							// Every listed value and the default case give Modified.htm, so for
							// this control the result does not depend on AdditionalInfo. That
							// holds for null too, which a string switch sends to default.
							switch( AdditionalInfo )
							{
								                             
								case "EMAILWHITELIST":
									sFile = "Modified.htm";
									break;
								case "WORDWHITELIST":
									sFile = "Modified.htm";
									break;
								case "EMAILBLACKLIST":
									sFile = "Modified.htm";
									break;
								case "WORDBLACKLIST":
									sFile = "Modified.htm";
									break;
								case "SPAMCHAR":
									sFile = "Modified.htm";
									break;
								case "SPAMCHARLANG":
									sFile = "Modified.htm";
									break;
								case "CR":
									sFile = "Modified.htm";
									break;
								default:
									sFile = "Modified.htm";
									break;
							}
							break;
						// Security.htm is assigned here directly, so this name never reaches the
						// fallback list when one of these four components sends it.
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
						
						case "ucStep_Action":

							// The action page depends on the list or check type. Only the seven
							// listed values produce a page and there is no default.
							// SENDERCALLOUT_MX, for example, finds no page here, and because
							// ucStep_Action is not in the fallback list it ends with the
							// not-implemented message.
							switch( AdditionalInfo )
							{
								                             
								case "SPF":
									sFile = "SPFRecordAction.htm";
									break;
								case "BAYESIAN":
									sFile = "BayesianFilterActions.htm";
									break;
								case "EMAILBLACKLIST":
									sFile = "EmailBlacklistActions.htm";
									break;
								case "WORDBLACKLIST":
									sFile = "WordPhraseActions.htm";
									break;
								case "IPBLACKLIST":
									sFile = "IPRangeActions.htm";
									break;
								case "SPAMCHAR":
									sFile = "ASCActions.htm";
									break;
								case "SPAMCHARLANG":
									sFile = "LanguagesActions.htm";
									break;
							}
							break;

						case "ucStepCategory":

							// Gives the category page for each filter type. ucStepSpamCategory
							// below has an identical nine-entry table, so a new type needs adding
							// to both for the two control names to give the same result.
							switch( AdditionalInfo )
							{
								                             
								case "SPF":
									sFile = "SpamCategoryFailedSPF.htm";
									break;
								case "SENDERCALLOUT_MX":
									sFile = "SpamCategoryNoMXRecord.htm";
									break;
								case "SENDERCALLOUT_SMTP":
									sFile = "SpamCategoryFailedSMTPConnection.htm";
									break;
								case "BAYESIAN":
									sFile = "SpamCategoryBayesianFiltering.htm";
									break;
								case "EMAILBLACKLIST":
									sFile = "SpamCategoryEmailBlackList.htm";
									break;
								case "WORDBLACKLIST":
									sFile = "SpamCategoryWordPhrasesBlackList.htm";
									break;
								case "IPBLACKLIST":
									sFile = "SpamCategoryIPRangeBlackList.htm";
									break;
								case "SPAMCHAR":
									sFile = "SpamCategoryAntiSpamComponents.htm";
									break;
								case "SPAMCHARLANG":
									sFile = "SpamCategoryLanguages.htm";
									break;
								
							}
							break;
							
						case "ucStepSpamCategory":

							// Holds the same nine entries as ucStepCategory, mapping each filter
							// type to the same category page.
							switch( AdditionalInfo )
							{
								                             
								case "SPF":
									sFile = "SpamCategoryFailedSPF.htm";
									break;
								case "SENDERCALLOUT_MX":
									sFile = "SpamCategoryNoMXRecord.htm";
									break;
								case "SENDERCALLOUT_SMTP":
									sFile = "SpamCategoryFailedSMTPConnection.htm";
									break;
								case "BAYESIAN":
									sFile = "SpamCategoryBayesianFiltering.htm";
									break;
								case "EMAILBLACKLIST":
									sFile = "SpamCategoryEmailBlackList.htm";
									break;
								case "WORDBLACKLIST":
									sFile = "SpamCategoryWordPhrasesBlackList.htm";
									break;
								case "IPBLACKLIST":
									sFile = "SpamCategoryIPRangeBlackList.htm";
									break;
								case "SPAMCHAR":
									sFile = "SpamCategoryAntiSpamComponents.htm";
									break;
								case "SPAMCHARLANG":
									sFile = "SpamCategoryLanguages.htm";
									break;
								
							}
							break;
							
							//IP specific wizard
						case "ucStep1":
							// ucStep1 serves both the IP list wizard and the spam category wizard.
							// IPWHITELIST and IPBLACKLIST pick the IP range pages, and the empty
							// string, as passed by the shorter overloads, picks
							// SpamCategoryWizard1.htm. Null or any other value matches nothing
							// here, and ucStep1 is not in the fallback list.
							switch( AdditionalInfo )
							{
								case "IPWHITELIST":
									sFile = "IPRangeWhiteList.htm";
									break;
								case "IPBLACKLIST":
									sFile = "IPRangeBlacklist.htm";
									break;
								case "":
									sFile = "SpamCategoryWizard1.htm";
									break;
							}
							break;
							
						case "ucStep2":
							// Only IPBLACKLIST and the empty string are handled for ucStep2; any
							// other value leaves sFile empty and ends with the not-implemented
							// message.
							switch( AdditionalInfo )
							{
								case "IPBLACKLIST":
									sFile = "SpamCategoryIPRangeBlackList.htm";
									break;
								case "":
									sFile = "SpamCategoryWizard2.htm";
									break;
							}
							break;
							
						// ucStep3 needs no AdditionalInfo and always opens the third spam category
						// wizard page.
						case "ucStep3":
							sFile = "SpamCategoryWizard3.htm";
							break;
							
						case "ucStep2_email_cr":
							sFile = "CREmailNotification.htm";
							break;

					}
					break;


				///////////////////////////
				//	IPZone
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiSpam.IP.dll":
					// Unlike the shared anti-spam switch, the IP component's ucStep1 has a
					// default. Any AdditionalInfo other than the two list names, empty and null
					// included, gives IPRangeWizard1.htm. ucStep3 and ucStep4 both open
					// IPRangeWizard3.htm.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "IPRangeWizard0.htm";
							break;
						case "ucStep1":
							switch( AdditionalInfo )
							{
								case "IPBLACKLIST":
									sFile = "IPRangeBlacklist.htm";
									break;
								case "IPWHITELIST":
									sFile = "IPRangeWhiteList.htm";
									break;
								default:
									sFile = "IPRangeWizard1.htm";
									break;
							}
							
							break;
						case "ucStep2":
							sFile = "IPRangeWizard2.htm";
							break;
						case "ucStep3":
							sFile = "IPRangeWizard3.htm";
							break;
						case "ucStep4":
							sFile = "IPRangeWizard3.htm";
							break;
					}
					break;

				///////////////////////////
				//	SURBL
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiSpam.SURBL.dll":
					// SURBL, DNSBL and DNSWL below follow one pattern: steps 0 to 2 each have
					// their own page, and ucStep3 reuses the step 2 page.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "SURBLWizard0.htm";
							break;
						case "ucStep1":
							sFile = "SURBLWizard1.htm";
							break;
						case "ucStep2":
							sFile = "SURBLWizard2.htm";
							break;
						case "ucStep3":
							sFile = "SURBLWizard2.htm";
							break;
					}
					break;

				///////////////////////////
				//	DNSBL
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiSpam.DNSBL.dll":
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "DNSBLWizard0.htm";
							break;
						case "ucStep1":
							sFile = "DNSBLWizard1.htm";
							break;
						case "ucStep2":
							sFile = "DNSBLWizard2.htm";
							break;
						case "ucStep3":
							sFile = "DNSBLWizard2.htm";
							break;
					}
					break;

				///////////////////////////
				//	DNSWL
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiSpam.DNSWL.dll":
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "DNSWLWizard0.htm";
							break;
						case "ucStep1":
							sFile = "DNSWLWizard1.htm";
							break;
						case "ucStep2":
							sFile = "DNSWLWizard2.htm";
							break;
						case "ucStep3":
							sFile = "DNSWLWizard2.htm";
							break;
					}
					break;

				///////////////////////////
				//	Country Blocking
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiSpam.GeoIP.dll":
					// Country blocking gives each of its four steps, ucStep0 to ucStep3, its own
					// page. Any other name goes on to the fallback list.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "CountryBlockingWizard0.htm";
							break;
						case "ucStep1":
							sFile = "CountryBlockingWizard1.htm";
							break;
						case "ucStep2":
							sFile = "CountryBlockingWizard2.htm";
							break;
						case "ucStep3":
							sFile = "CountryBlockingWizard3.htm";
							break;
					}
					break;

				///////////////////////////
				// Greylist
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiSpam.Greylist.dll":
					// Greylisting combines two settings pages with the IP group wizard steps
					// ucStep0 to ucStep2, which open the NewIPGroup pages.
					switch( sender.Name )
					{
						case "ucStepGreylistSettings":
							sFile = "GreyListingGeneral.htm";
							break;

						case "ucStepGreylistGroups":
							sFile = "GreyListingGroups.htm";
							break;

						case "ucStep0":
							sFile = "NewIPGroup0.htm";
							break;
						
						case "ucStep1":
							sFile = "NewIPGroup1.htm";
							break;
						
						case "ucStep2":
							sFile = "NewIPGroup2.htm";
							break;

					}
					break;

				///////////////////////////
				//	Templates
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Templates.dll":
					// Both disclaimer controls and the stationary control share
					// TemplateWizard2Dis.htm. Apart from those, step 2 has one page per template
					// kind, email or tag.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "TemplateWizard0.htm";
							break;
						case "ucStep1":
							sFile = "TemplateWizard1.htm";
							break;
						case "ucStep2_email":
							sFile = "TemplateWizard2Email.htm";
							break;
						case "ucStep2_tag":
							sFile = "TemplateWizard2Tag.htm";
							break;
						case "ucStep2_disclaimer":
						case "ucStep2_disclaimer2":
						case "ucStep2_stationary":
							sFile = "TemplateWizard2Dis.htm";
							break;
						case "ucStep3":
							sFile = "TemplateWizard3.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
						case "ucStepFolder":
							sFile = "Folder.htm";
							break;
						
					}
					break;


				
				///////////////////////////
				//	Filter
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Filters.dll":
					// Filter wizard step 2 has one control per filter kind: word, file and email
					// map to pages 2a, 2b and 2c.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "FilterWizard0.htm";
							break;
						case "ucStep1":
							sFile = "FilterWizard1.htm";
							break;
						case "ucStep2_word":
							sFile = "FilterWizard2a.htm";
							break;
						case "ucStep2_file":
							sFile = "FilterWizard2b.htm";
							break;
						case "ucStep2_email":
							sFile = "FilterWizard2c.htm";
							break;
						case "ucStep3":
							sFile = "FilterWizard3.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
						case "ucStepFolder":
							sFile = "Folder.htm";
							break;
					}
					break;


				///////////////////////////
				//	Folder Agents
				/////////////////////////
				case "PPE_AGENTS.DLL":
					// This component is matched by an all-upper-case DLL name. Because matching is
					// case-sensitive, the component's Name must be exactly PPE_AGENTS.DLL for
					// these pages to be found.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "FolderAgentWizard0.htm";
							break;
						case "ucStep1":
							sFile = "FolderAgentWizard1.htm";
							break;
						case "ucStep2":
							sFile = "FolderAgentWizard2.htm";
							break;
						case "ucStep3":
							sFile = "FolderAgentWizard3.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
					}
					break;

				///////////////////////////
				//	Languages
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Languages.dll":
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "LanguagesWizard0.htm";
							break;
						case "ucStep1":
							sFile = "LanguagesWizard1.htm";
							break;
						case "ucStep2":
							sFile = "LanguagesWizard2.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
					}
					break;

				///////////////////////////
				//	Users
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Users.dll":
					// ucStep0 and ucImportStep0 share the first page. ucStep_User always opens
					// UserProperties.htm, while ucImportStep2_Manual opens it only for one
					// AdditionalInfo value.
					switch( sender.Name )
					{
						case "ucStep0":
						case "ucImportStep0":
							sFile = "UsersWizard0.htm";
							break;
						case "ucImportStep1":
							sFile = "UsersWizard1.htm";
							break;
						case "ucImportStep2_AD":
							sFile = "UsersWizard2AD.htm";
							break;
						case "ucImportStep2_Ex55":
							sFile = "UsersWizard2X55.htm";
							break;
						case "ucImportStep2_Notes":
							sFile = "UsersWizard2Notes.htm";
							break;
						case "ucImportStep2_Manual":
							// The comparison is exact and case-sensitive. Empty, null or any other
							// text opens the manual entry page instead.
							if( AdditionalInfo == "USERPROPERTIES" )
							{
								sFile = "UserProperties.htm";
							}
							else
							{
								sFile = "UsersWizard2Manual.htm";
							}
							break;
						case "ucImportStep3":
							sFile = "UsersWizard3AD.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
						case "ucStep_User":
							sFile = "UserProperties.htm";
							break;
					}
					break;
					
				///////////////////////////
				//	Monitoring Folder
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Monitoring.Folders.dll":
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "FolderWizard0.htm";
							break;
						case "ucStep1":
							// Both branches assign FolderWizard1.htm, so AdditionalInfo does not
							// change the page for this step.
							if( AdditionalInfo == "FOLDERPROPERTIES" )
							{
								sFile = "FolderWizard1.htm";
							}
							else
							{
								sFile = "FolderWizard1.htm";
							}
							break;
						case "ucStep2":
							sFile = "FolderWizard2.htm";
							break;
						case "ucStep3":
							sFile = "FolderWizard3.htm";
							break;
						case "ucStep4":
							sFile = "FolderWizard4.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
						// ucStep_FolderOptions opens the folder display page instead of a numbered
						// wizard page.
						case "ucStep_FolderOptions":
							sFile = "MonitoringFolderDisplay.htm";
							break;
					}
					break;


				///////////////////////////
				//	Rules - ENTERPRISE
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Rules.Enterprise.dll":
					// Enterprise rules map wizard steps 0 to 8, then one page per condition
					// control (ucCond...) and per action control (ucAct...). The condition and
					// action entries are repeated in the Disclaimer, Compression and MailBackup
					// switches, with some key names differing. Each switch stands alone, so adding
					// a control means adding an entry to every component that can show it.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "RuleWizard0.htm";
							break;
						case "ucStep1":
							sFile = "RuleWizard1.htm";
							break;
						case "ucStep2":
							sFile = "RuleWizard2.htm";
							break;
						case "ucStep3":
							sFile = "RuleWizard3.htm";
							break;
						case "ucStep4":
							sFile = "RuleWizard4.htm";
							break;
						case "ucStep5":
							sFile = "RuleWizard5.htm";
							break;
						case "ucStep6":
							sFile = "RuleWizard6.htm";
							break;
						case "ucStep7":
							sFile = "RuleWizard7.htm";
							break;
						case "ucStep8":
							sFile = "RuleWizard8.htm";
							break;

						// The condition names here include ucCondHeaderWordFilter and
						// ucCondMsgCountry. The Disclaimer and Compression tables key the header
						// condition as ucCondHeaderInFilter and have no country entry, so a
						// control name can find a page under one component and not under another.
						case "ucCondDBTrigger":
							sFile = "MessageSQLQuery.htm";
							break;
						case "ucCondMsgSCL":
							sFile = "MessageSCL.htm";
							break;
						case "ucCondMsgTagSpam":
							sFile = "MessageSpamCategory.htm";
							break;
						case "ucCondMsgSize":
							sFile = "MessageSize.htm";
							break;
						case "ucCondMsgDate":
							sFile = "MessageDate.htm";
							break;
						case "ucCondMsgPriority":
							sFile = "MessagePriority.htm";
							break;
						case "ucCondMsgSens":
							sFile = "MessageSensitivity.htm";
							break;
						case "ucCondMsgFormat":
							sFile = "MessageFormat.htm";
							break;
						case "ucCondMsgLanguage":
							sFile = "MessageLanguage.htm";
							break;
						case "ucCondMsgReport":
							sFile = "MessageIsReport.htm";
							break;
						case "ucCondSenderInFilter":
							sFile = "SenderAddressExists.htm";
							break;
						case "ucCondRecipientInFilter":
							sFile = "RecipientAddressExists.htm";
							break;
						case "ucCondRecipientCount":
							sFile = "NumberOfRecipients.htm";
							break;
						case "ucCondHeaderWordFilter":
							sFile = "HeadersContainWord.htm";
							break;
						case "ucCondHeaderNameValue":
							sFile = "HeaderNameValueExists.htm";
							break;
						case "ucCondSubjectInFilter":
							sFile = "SubjectContainsWord.htm";
							break;
						case "ucCondBodyInFilter":
							sFile = "BodyContainsWord.htm";
							break;
						case "ucCondFileExists":
							sFile = "AttachmentExists.htm";
							break;
						case "ucCondFileSize":
							sFile = "AttachmentSize.htm";
							break;
						case "ucCondFileSpoofed":
							sFile = "AttachmentSpoofed.htm";
							break;
						case "ucCondFileInFilter":
							sFile = "AttachmentNameType.htm";
							break;
						case "ucCondFileInWordFilter":
							sFile = "AttachmentContainsWord.htm";
							break;
						case "ucCondFileCount":
							sFile = "NumberOfAttachments.htm";
							break;
						case "ucCondMsgCountry":
							sFile = "MessageIsFromCountry.htm";
							break;
						
						// The action names here include ucActSaveAttach and ucActLogMessage. The
						// Disclaimer and Compression tables use ucActSaveAddAttach for saving
						// attachments and have no log action entry.
						case "ucActPriMove":
							sFile = "MoveMessage.htm";
							break;
						case "ucActPriRedirect":
							sFile = "RedirectMessage.htm";
							break;
						case "ucActAddToBayesian":
							sFile = "AddToBayesianFilter.htm";
							break;
						case "ucActSetSCL":
							sFile = "SetSCL.htm";
							break;
						case "ucActAddTag":
							sFile = "AddTagToSubject.htm";
							break;
						case "ucActAddXHeader":
							sFile = "AddXHeader.htm";
							break;
						case "ucActReplaceInSubj":
							sFile = "ReplaceWordInSubject.htm";
							break;
						case "ucActAddAttach":
							sFile = "AddAttachments.htm";
							break;
						case "ucActRemoveAttach":
							sFile = "RemoveAttachments.htm";
							break;
						case "ucActSetPriority":
							sFile = "ChangeMessagePriority.htm";
							break;
						case "ucActChangeFrom":
							sFile = "ChangeFromAddress.htm";
							break;
						case "ucActChangeReplyTo":
							sFile = "ChangeReplyToAddress.htm";
							break;
						case "ucActCustomDSN":
							sFile = "CustomizeDSN.htm";
							break;
						case "ucActSendBCC":
							sFile = "SendBlindCopy.htm";
							break;
						case "ucActPrint":
							sFile = "PrintMessage.htm";
							break;
						case "ucActSaveAttach":
							sFile = "SaveAttachments.htm";
							break;
						case "ucActEmailNotification":
							sFile = "SendEmailNotification.htm";
							break;
						case "ucActNetMsgNotification":
							sFile = "SendNetworkMessage.htm";
							break;
						case "ucActAddSenderFilter":
							sFile = "AddSenderToFilter.htm";
							break;
						case "ucActAddRecipientFilter":
							sFile = "AddRecipientToFilter.htm";
							break;
						case "ucActRemoveSenderFilter":
							sFile = "RemoveSenderFromFilter.htm";
							break;
						case "ucActRemoveRecipientFilter":
							sFile = "RemoveRecipientFromFilter.htm";
							break;
						case "ucActRunApplication":
							sFile = "RunApplication.htm";
							break;
						case "ucActAddDisclaimer":
							sFile = "AddDisclaimer.htm";
							break;
						case "ucActCompress":
							sFile = "CompressZipArchives.htm";
							break;
						case "ucActDecompress":
							sFile = "decompressZipArchives.htm";
							break;
						case "ucActLogMessage":
							sFile = "LogMessageToFile.htm";
							break;

						// These three shared page names are listed in this table as well, so they
						// resolve here without reaching the fallback list.
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
						
						case "ucStepFolder":
							sFile = "Folder.htm";
							break;
						
						
					}
					break;


				///////////////////////////
				//	Rule - Disclaimer
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Rules.Disclaimer.dll":
					// Disclaimer rules cover steps 0 to 7 and add entries only this table has.
					// ucActAddDisclaimer_v7 shares AddDisclaimer.htm with ucActAddDisclaimer,
					// while ucActRandomDisclaimer and ucStepDisclaimerMaps have pages of their
					// own.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "DisclaimerRuleWizard0.htm";
							break;
						case "ucStep1":
							sFile = "DisclaimerRuleWizard1.htm";
							break;
						case "ucStep2":
							sFile = "DisclaimerRuleWizard2.htm";
							break;
						case "ucStep3":
							sFile = "DisclaimerRuleWizard3.htm";
							break;
						case "ucStep4":
							sFile = "DisclaimerRuleWizard4.htm";
							break;
						case "ucStep5":
							sFile = "DisclaimerRuleWizard5.htm";
							break;
						case "ucStep6":
							sFile = "DisclaimerRuleWizard6.htm";
							break;
						case "ucStep7":
							sFile = "DisclaimerRuleWizard7.htm";
							break;
						
						case "ucCondDBTrigger":
							sFile = "MessageSQLQuery.htm";
							break;
						case "ucCondMsgSCL":
							sFile = "MessageSCL.htm";
							break;
						case "ucCondMsgTagSpam":
							sFile = "MessageSpamCategory.htm";
							break;
						case "ucCondMsgSize":
							sFile = "MessageSize.htm";
							break;
						case "ucCondMsgDate":
							sFile = "MessageDate.htm";
							break;
						case "ucCondMsgPriority":
							sFile = "MessagePriority.htm";
							break;
						case "ucCondMsgSens":
							sFile = "MessageSensitivity.htm";
							break;
						case "ucCondMsgFormat":
							sFile = "MessageFormat.htm";
							break;
						case "ucCondMsgLanguage":
							sFile = "MessageLanguage.htm";
							break;
						case "ucCondMsgReport":
							sFile = "MessageIsReport.htm";
							break;
						case "ucCondSenderInFilter":
							sFile = "SenderAddressExists.htm";
							break;
						case "ucCondRecipientInFilter":
							sFile = "RecipientAddressExists.htm";
							break;
						case "ucCondRecipientCount":
							sFile = "NumberOfRecipients.htm";
							break;
						// In this component the header word condition is keyed as
						// ucCondHeaderInFilter.
						case "ucCondHeaderInFilter":
							sFile = "HeadersContainWord.htm";
							break;
						case "ucCondHeaderNameValue":
							sFile = "HeaderNameValueExists.htm";
							break;
						case "ucCondSubjectInFilter":
							sFile = "SubjectContainsWord.htm";
							break;
						case "ucCondBodyInFilter":
							sFile = "BodyContainsWord.htm";
							break;
						case "ucCondFileExists":
							sFile = "AttachmentExists.htm";
							break;
						case "ucCondFileSize":
							sFile = "AttachmentSize.htm";
							break;
						case "ucCondFileSpoofed":
							sFile = "AttachmentSpoofed.htm";
							break;
						case "ucCondFileInFilter":
							sFile = "AttachmentNameType.htm";
							break;
						case "ucCondFileInWordFilter":
							sFile = "AttachmentContainsWord.htm";
							break;
						case "ucCondFileCount":
							sFile = "NumberOfAttachments.htm";
							break;
						
						case "ucActPriMove":
							sFile = "MoveMessage.htm";
							break;
						case "ucActPriRedirect":
							sFile = "RedirectMessage.htm";
							break;
						case "ucActAddToBayesian":
							sFile = "AddToBayesianFilter.htm";
							break;
						case "ucActSetSCL":
							sFile = "SetSCL.htm";
							break;
						case "ucActAddTag":
							sFile = "AddTagToSubject.htm";
							break;
						case "ucActAddXHeader":
							sFile = "AddXHeader.htm";
							break;
						case "ucActReplaceInSubj":
							sFile = "ReplaceWordInSubject.htm";
							break;
						case "ucActAddAttach":
							sFile = "AddAttachments.htm";
							break;
						case "ucActRemoveAttach":
							sFile = "RemoveAttachments.htm";
							break;
						case "ucActSetPriority":
							sFile = "ChangeMessagePriority.htm";
							break;
						case "ucActChangeFrom":
							sFile = "ChangeFromAddress.htm";
							break;
						case "ucActChangeReplyTo":
							sFile = "ChangeReplyToAddress.htm";
							break;
						case "ucActCustomDSN":
							sFile = "CustomizeDSN.htm";
							break;
						case "ucActSendBCC":
							sFile = "SendBlindCopy.htm";
							break;
						case "ucActPrint":
							sFile = "PrintMessage.htm";
							break;
						// In this table saving attachments is keyed as ucActSaveAddAttach, which
						// differs from the Enterprise key.
						case "ucActSaveAddAttach":
							sFile = "SaveAttachments.htm";
							break;
						case "ucActEmailNotification":
							sFile = "SendEmailNotification.htm";
							break;
						case "ucActNetMsgNotification":
							sFile = "SendNetworkMessage.htm";
							break;
						case "ucActAddSenderFilter":
							sFile = "AddSenderToFilter.htm";
							break;
						case "ucActAddRecipientFilter":
							sFile = "AddRecipientToFilter.htm";
							break;
						case "ucActRemoveSenderFilter":
							sFile = "RemoveSenderFromFilter.htm";
							break;
						case "ucActRemoveRecipientFilter":
							sFile = "RemoveRecipientFromFilter.htm";
							break;
						case "ucActRunApplication":
							sFile = "RunApplication.htm";
							break;
						case "ucActAddDisclaimer":
						case "ucActAddDisclaimer_v7":
							sFile = "AddDisclaimer.htm";
							break;
						case "ucActRandomDisclaimer":
							sFile = "AddRandomDisclaimer.htm";
							break;
						case "ucActCompress":
							sFile = "CompressZipArchives.htm";
							break;
						case "ucActDecompress":
							sFile = "decompressZipArchives.htm";
							break;
                        
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
						
						case "ucStepFolder":
							sFile = "Folder.htm";
							break;
						case "ucStepDisclaimerMaps":
							sFile = "DisclaimerPosMaps.htm";
							break;
						
						
						
					}
					break;


				///////////////////////////
				//	Rule - Compress
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Rules.Compression.dll":
					// Compression rules repeat the Disclaimer condition and action keys, with
					// steps 0 to 7 and without the disclaimer-only entries.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "CompressionRuleWizard0.htm";
							break;
						case "ucStep1":
							sFile = "CompressionRuleWizard1.htm";
							break;
						case "ucStep2":
							sFile = "CompressionRuleWizard2.htm";
							break;
						case "ucStep3":
							sFile = "CompressionRuleWizard3.htm";
							break;
						case "ucStep4":
							sFile = "CompressionRuleWizard4.htm";
							break;
						case "ucStep5":
							sFile = "CompressionRuleWizard5.htm";
							break;
						case "ucStep6":
							sFile = "CompressionRuleWizard6.htm";
							break;
						case "ucStep7":
							sFile = "CompressionRuleWizard7.htm";
							break;

						case "ucCondDBTrigger":
							sFile = "MessageSQLQuery.htm";
							break;
						case "ucCondMsgSCL":
							sFile = "MessageSCL.htm";
							break;
						case "ucCondMsgTagSpam":
							sFile = "MessageSpamCategory.htm";
							break;
						case "ucCondMsgSize":
							sFile = "MessageSize.htm";
							break;
						case "ucCondMsgDate":
							sFile = "MessageDate.htm";
							break;
						case "ucCondMsgPriority":
							sFile = "MessagePriority.htm";
							break;
						case "ucCondMsgSens":
							sFile = "MessageSensitivity.htm";
							break;
						case "ucCondMsgFormat":
							sFile = "MessageFormat.htm";
							break;
						case "ucCondMsgLanguage":
							sFile = "MessageLanguage.htm";
							break;
						case "ucCondMsgReport":
							sFile = "MessageIsReport.htm";
							break;
						case "ucCondSenderInFilter":
							sFile = "SenderAddressExists.htm";
							break;
						case "ucCondRecipientInFilter":
							sFile = "RecipientAddressExists.htm";
							break;
						case "ucCondRecipientCount":
							sFile = "NumberOfRecipients.htm";
							break;
						case "ucCondHeaderInFilter":
							sFile = "HeadersContainWord.htm";
							break;
						case "ucCondHeaderNameValue":
							sFile = "HeaderNameValueExists.htm";
							break;
						case "ucCondSubjectInFilter":
							sFile = "SubjectContainsWord.htm";
							break;
						case "ucCondBodyInFilter":
							sFile = "BodyContainsWord.htm";
							break;
						case "ucCondFileExists":
							sFile = "AttachmentExists.htm";
							break;
						case "ucCondFileSize":
							sFile = "AttachmentSize.htm";
							break;
						case "ucCondFileSpoofed":
							sFile = "AttachmentSpoofed.htm";
							break;
						case "ucCondFileInFilter":
							sFile = "AttachmentNameType.htm";
							break;
						case "ucCondFileInWordFilter":
							sFile = "AttachmentContainsWord.htm";
							break;
						case "ucCondFileCount":
							sFile = "NumberOfAttachments.htm";
							break;
						
						case "ucActPriMove":
							sFile = "MoveMessage.htm";
							break;
						case "ucActPriRedirect":
							sFile = "RedirectMessage.htm";
							break;
						case "ucActAddToBayesian":
							sFile = "AddToBayesianFilter.htm";
							break;
						case "ucActSetSCL":
							sFile = "SetSCL.htm";
							break;
						case "ucActAddTag":
							sFile = "AddTagToSubject.htm";
							break;
						case "ucActAddXHeader":
							sFile = "AddXHeader.htm";
							break;
						case "ucActReplaceInSubj":
							sFile = "ReplaceWordInSubject.htm";
							break;
						case "ucActAddAttach":
							sFile = "AddAttachments.htm";
							break;
						case "ucActRemoveAttach":
							sFile = "RemoveAttachments.htm";
							break;
						case "ucActSetPriority":
							sFile = "ChangeMessagePriority.htm";
							break;
						case "ucActChangeFrom":
							sFile = "ChangeFromAddress.htm";
							break;
						case "ucActChangeReplyTo":
							sFile = "ChangeReplyToAddress.htm";
							break;
						case "ucActCustomDSN":
							sFile = "CustomizeDSN.htm";
							break;
						case "ucActSendBCC":
							sFile = "SendBlindCopy.htm";
							break;
						case "ucActPrint":
							sFile = "PrintMessage.htm";
							break;
						case "ucActSaveAddAttach":
							sFile = "SaveAttachments.htm";
							break;
						case "ucActEmailNotification":
							sFile = "SendEmailNotification.htm";
							break;
						case "ucActNetMsgNotification":
							sFile = "SendNetworkMessage.htm";
							break;
						case "ucActAddSenderFilter":
							sFile = "AddSenderToFilter.htm";
							break;
						case "ucActAddRecipientFilter":
							sFile = "AddRecipientToFilter.htm";
							break;
						case "ucActRemoveSenderFilter":
							sFile = "RemoveSenderFromFilter.htm";
							break;
						case "ucActRemoveRecipientFilter":
							sFile = "RemoveRecipientFromFilter.htm";
							break;
						case "ucActRunApplication":
							sFile = "RunApplication.htm";
							break;
						case "ucActAddDisclaimer":
							sFile = "AddDisclaimer.htm";
							break;
						case "ucActCompress":
							sFile = "CompressZipArchives.htm";
							break;
						case "ucActDecompress":
							sFile = "decompressZipArchives.htm";
							break;
					
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
						
						case "ucStepFolder":
							sFile = "Folder.htm";
							break;
					}
					break;

				///////////////////////////
				//	AV
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiVirus.dll":
					// The anti-virus category wizard gives each of steps 0 to 4 its own page.
					// Other names, Modified and Security included, go on to the fallback list.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "AntiVirusCategoryWizard0.htm";
							break;
						case "ucStep1":
							sFile = "AntiVirusCategoryWizard1.htm";
							break;
						case "ucStep2":
							sFile = "AntiVirusCategoryWizard2.htm";
							break;
						case "ucStep3":
							sFile = "AntiVirusCategoryWizard3.htm";
							break;
						case "ucStep4":
							sFile = "AntiVirusCategoryWizard4.htm";
							break;
					}
					break;


				///////////////////////////
				//	AV Plugin Kaspersky
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiVirus.Kaspersky.dll":
					// The Kaspersky and BitDefender plugin components below have identical tables.
					// Both open the same three message-type pages plus the shared Modified and
					// Security pages.
					switch( sender.Name )
					{
						case "ucStep_Infected":
							sFile = "InfectedMessages.htm";
							break;
						case "ucStep_Suspicious":
							sFile = "SuspiciousMessages.htm";
							break;
						case "ucStep_PasswordProtected":
							sFile = "PasswordProtectedMessages.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
					}
					break;

				///////////////////////////
				//	AV Plugin BitDefender
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AntiVirus.BitDefender.dll":
					// Has the same five entries as the Kaspersky table above.
					switch( sender.Name )
					{
						case "ucStep_Infected":
							sFile = "InfectedMessages.htm";
							break;
						case "ucStep_Suspicious":
							sFile = "SuspiciousMessages.htm";
							break;
						case "ucStep_PasswordProtected":
							sFile = "PasswordProtectedMessages.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
					}
					break;

				///////////////////////////
				//	Auto Replies
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AutoReplies.dll":
					// The auto reply wizard gives steps 0 to 4 their own pages and also lists the
					// shared Modified and Security pages. Other control names go on to the
					// fallback.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "AutoReplyWizard0.htm";
							break;
						case "ucStep1":
							sFile = "AutoReplyWizard1.htm";
							break;
						case "ucStep2":
							sFile = "AutoReplyWizard2.htm";
							break;
						case "ucStep3":
							sFile = "AutoReplyWizard3.htm";
							break;
						case "ucStep4":
							sFile = "AutoReplyWizard4.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
					}
					break;

				///////////////////////////
				//	POP3
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.POP3.dll":
					// The POP3 wizard has three steps, 0 to 2, plus the shared Modified and
					// Security pages.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "POP3Wizard0.htm";
							break;
						case "ucStep1":
							sFile = "POP3Wizard1.htm";
							break;
						case "ucStep2":
							sFile = "POP3Wizard2.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
					}
					break;

				///////////////////////////
				//	Schedules
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Schedules.dll":
					// The schedule wizard has the same shape as POP3: steps 0 to 2 plus the shared
					// Modified and Security pages.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "ScheduleWizard0.htm";
							break;
						case "ucStep1":
							sFile = "ScheduleWizard1.htm";
							break;
						case "ucStep2":
							sFile = "ScheduleWizard2.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
					}
					break;

				///////////////////////////
				//	SISA Maps
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.AttachmentMaps.dll":
					// ucStep0 and ucStep1 both open AttachmentMaps.htm.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "AttachmentMaps.htm";
							break;
						case "ucStep1":
							sFile = "AttachmentMaps.htm";
							break;
						case "ucStepModified":
							sFile = "Modified.htm";
							break;
						case "ucStepSecurity":
							sFile = "Security.htm";
							break;
					}
					break;

				///////////////////////////
				//	Mail Backup Maps
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.MailBackup.dll":
					// Mail backup lists only its archive steps and condition controls, using the
					// Enterprise key names ucCondHeaderWordFilter and ucCondMsgCountry. It has no
					// action entries, so an action control name reaching here finds no page here
					// or in the fallback list.
					switch( sender.Name )
					{
						case "ucStep_Users":
							sFile = "ArchiveUsers.htm";
							break;
						case "ucStep_Cond1":
							sFile = "ArchiveConditions.htm";
							break;
						case "ucStep_Cond2":
							sFile = "ArchiveExceptions.htm";
							break;

						case "ucCondDBTrigger":
							sFile = "MessageSQLQuery.htm";
							break;
						case "ucCondMsgSCL":
							sFile = "MessageSCL.htm";
							break;
						case "ucCondMsgTagSpam":
							sFile = "MessageSpamCategory.htm";
							break;
						case "ucCondMsgSize":
							sFile = "MessageSize.htm";
							break;
						case "ucCondMsgDate":
							sFile = "MessageDate.htm";
							break;
						case "ucCondMsgPriority":
							sFile = "MessagePriority.htm";
							break;
						case "ucCondMsgSens":
							sFile = "MessageSensitivity.htm";
							break;
						case "ucCondMsgFormat":
							sFile = "MessageFormat.htm";
							break;
						case "ucCondMsgLanguage":
							sFile = "MessageLanguage.htm";;
							break;
						case "ucCondMsgReport":
							sFile = "MessageIsReport.htm";;
							break;
						case "ucCondSenderInFilter":
							sFile = "SenderAddressExists.htm";
							break;
						case "ucCondRecipientInFilter":
							sFile = "RecipientAddressExists.htm";
							break;
						case "ucCondRecipientCount":
							sFile = "NumberOfRecipients.htm";
							break;
						case "ucCondHeaderWordFilter":
							sFile = "HeadersContainWord.htm";
							break;
						case "ucCondHeaderNameValue":
							sFile = "HeaderNameValueExists.htm";
							break;
						case "ucCondSubjectInFilter":
							sFile = "SubjectContainsWord.htm";
							break;
						case "ucCondBodyInFilter":
							sFile = "BodyContainsWord.htm";
							break;
						case "ucCondFileExists":
							sFile = "AttachmentExists.htm";
							break;
						case "ucCondFileSize":
							sFile = "AttachmentSize.htm";
							break;
						case "ucCondFileSpoofed":
							sFile = "AttachmentSpoofed.htm";
							break;
						case "ucCondFileInFilter":
							sFile = "AttachmentNameType.htm";
							break;
						case "ucCondFileInWordFilter":
							sFile = "AttachmentContainsWord.htm";
							break;
						case "ucCondFileCount":
							sFile = "NumberOfAttachments.htm";
							break;
						case "ucCondMsgCountry":
							sFile = "MessageIsFromCountry.htm";
							break;
					}
					break;

				///////////////////////////
				//	Report
				/////////////////////////
				case "AlbeNix.Email.Admin.Component.Monitoring.Reports.dll":
					// The admin and user variants of steps 2 and 4 share one page each; steps 0,
					// 1, 3, 5 and 6 each have their own.
					switch( sender.Name )
					{
						case "ucStep0":
							sFile = "QuarantineReportWizard0.htm";
							break;
						case "ucStep1":
							sFile = "QuarantineReportWizard1.htm";
							break;
						case "ucStep2_admin":
						case "ucStep2_user":
							sFile = "QuarantineReportWizard2.htm";
							break;
						case "ucStep3":
							sFile = "QuarantineReportWizard3.htm";
							break;
						case "ucStep4_admin":
						case "ucStep4_user":
							sFile = "QuarantineReportWizard4.htm";
							break;
						case "ucStep5":
							sFile = "QuarantineReportWizard5.htm";
							break;
						case "ucStep6":
							sFile = "QuarantineReportWizard6.htm";
							break;
					}
					break;
			}

			//	1. IF no help available, check other ways
			if( sFile.Length == 0 )
			{
				// This is reached when the component lookup found nothing: an unlisted component,
				// an unlisted control name, or an inner AdditionalInfo switch that matched no
				// value. These names are checked whatever the component. For example,
				// ucStepModified from the core anti-spam component, which has no entry of its own,
				// still opens Modified.htm. Names already resolved in a component switch never get
				// here.
				switch( sender.Name )
				{
					case "ucStepSysNotification":
						sFile = "SysConfigSystemNotifications.htm";
						break;
					case "ucStepSysExclude":
						sFile = "ExcludeIP.htm";
						break;
					case "ucStepSysParams":
						sFile = "SystemParameters.htm";
						break;
					case "ucStepModified":
						sFile = "Modified.htm";
						break;
					case "ucStepComponent":
						sFile = "CompComponentProp.htm";
						break;
					case "ucStepSecurity":
						sFile = "Security.htm";
						break;
					case "ucStepSISA":
						sFile = "EmailModifications.htm";
						break;
				}
			}


			//	2. display help topic
			if( sFile.Length > 0 )
			{
				// ShowHelp finds the localized help file again and reports a missing file or an
				// error itself, so nothing more is needed here. The return skips the
				// not-implemented message that follows, which is only shown when both lookups left
				// sFile empty.
				ShowHelp( sender, sFile );
				return;
			}


			//	++++++++++++++++++++
			//	3. NO HELP FOUND
			//	++++++++++++++++++++
			MessageBox.Show( ResourceUtils.GetString( "HELPUTILS_HELPNOTIMPLEMENTED" ), ResourceUtils.GetString( "MSGBOX_INFORMATION_CAPTION" ), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
		}

	}
}
