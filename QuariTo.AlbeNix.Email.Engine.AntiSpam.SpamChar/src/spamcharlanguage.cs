/*
 * Blocks or flags a message by the charset of its body, using a configured list of language ids.
 * Each listed language's elements are searched for a charset whose EncodingName equals the body
 * encoding's, stopping at the first match. The list type then decides the outcome: a match
 * triggers the configured generic action for a reject list, while no match triggers it for an
 * accept-only list. The result and any match are recorded as attributes on a child of the process
 * document item.
 */
using System;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
	public class SpamCharLanguage : IDisposable
	{
		private IDataSessionManager _dsm;
		private IInstallation _installation;
		private IProcessDocumentItem _pdi;

		public SpamCharLanguage(IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
		{
			_dsm = dsm;
			_installation = installation;
			_pdi = pdi;
		}

		public AntiSpamStatusEnum Check(ISmtpCommand cmd, IEmailMessageFork fork, out IGenericAction action)
		{
            action = null;

			IProcessDocumentItem pdiCheckLanguage = _pdi.AddItem("LANGUAGE_BLOCKING");
			
			// Starts from the fork's current status; only the Block cases below change it.
			AntiSpamStatusEnum _response = fork.AntiSpamStatus;
            try
            {
                using (StopWatch sw = new StopWatch(pdiCheckLanguage))
                {
                    using (TableSettings ts = new TableSettings(_installation, _dsm))
                    {
                        ISetting settingLang = ts.GetSettingByName("PPE_AS_SPAMLANG");

                        // Without the setting no check runs and the fork's status is returned
                        // unchanged.
                        if (settingLang != null)
                        {
                            ISpamLanguageList list = (ISpamLanguageList)settingLang.Data;
                            pdiCheckLanguage.AddAttribute("checked", true);
                            pdiCheckLanguage.AddAttribute("acceptOnlyListed", list.Type == SpamLanguageListTypeEnum.AcceptOnlyMessage);
                            pdiCheckLanguage.AddAttribute("checkEncoding", fork.Parser.EmailBodyEncoding.EncodingName);

                            //determine if the body charset was listed or not...
                            using (TableLanguage tl = new TableLanguage(_installation, _dsm))
                            {
                                using (TableLanguageElem tle = new TableLanguageElem(_installation, _dsm))
                                {
                                    bool found = false;

                                    // An empty language list leaves found false, so an accept-only
                                    // list with an action id then triggers for every message.
                                    foreach (int langID in list.Languages)
                                    {
                                        // Ids with no language record are skipped.
                                        ILanguage lang = tl.GetLanguageByID(langID);

                                        if (lang != null)
                                        {
                                            foreach (ILanguageElem elem in tle.LanguageElems(lang))
                                            {
                                                // Compared by EncodingName with an ordinal,
                                                // case-sensitive string Equals, so two encodings
                                                // match only if their display names are identical.
                                                if (elem.Charset.EncodingName.Equals(fork.Parser.EmailBodyEncoding.EncodingName))
                                                {
                                                    pdiCheckLanguage.AddAttribute("foundId", lang.Id);
                                                    pdiCheckLanguage.AddAttribute("foundName", lang.Name);
                                                    pdiCheckLanguage.AddAttribute("foundCharset", elem.Charset.EncodingName);
                                                    found = true;
                                                    // Breaks only the inner loop; the check below the
                                                    // inner loop ends the search at the first match.
                                                    break;
                                                }
                                            }
                                        }

                                        if (found)
                                            break;
                                    }

                                    // A list type other than these two matches no case and leaves
                                    // action null and the status unchanged.
                                    switch (list.Type)
                                    {
                                        case SpamLanguageListTypeEnum.RejectMessages:
                                            //reject these messages if found!
                                            if (found && list.GenericActionId.HasValue)
                                            {
                                                // Example: a body in a listed charset under a reject
                                                // list with an action id set loads the action; it
                                                // blocks only if StopProcessing is set.
                                                using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                                                {
                                                    action = tga.GetGenericActionByID(list.GenericActionId.Value);
                                                }
                                                
                                                if (action != null && action.StopProcessing)
                                                {
                                                    _response = AntiSpamStatusEnum.Block;
                                                }
                                            }
                                            break;
                                        case SpamLanguageListTypeEnum.AcceptOnlyMessage:
                                            //these are ok, everything else should be rejected
                                            if (!found && list.GenericActionId.HasValue)
                                            {
                                                // Mirror of the reject case: a body charset absent
                                                // from every listed language loads the action.
                                                using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                                                {
                                                    action = tga.GetGenericActionByID(list.GenericActionId.Value);
                                                }

                                                if (action != null && action.StopProcessing)
                                                {
                                                    _response = AntiSpamStatusEnum.Block;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        return _response;
                    }
                }
            }
            finally
            {
                // Written on every exit; triggered means an action was found, whatever the list
                // type.
                pdiCheckLanguage.AddAttribute("triggered", action != null);
                pdiCheckLanguage.AddAttribute("result", _response.ToString());
            }
		}

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
	}
}
