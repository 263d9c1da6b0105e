using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	public enum SpfResultEnum
	{
		Pass,
		NoRecord,
		SoftFail,
		HardFail,
		Error,
		Neutral,
		Unknown,
		UnknownMechanism,
		// Names the reporting uses.
		None = NoRecord, NeutralRecord = Neutral,
		// The later SPF names of the results that the SPF check reports (RFC 4408: "error" and "unknown").
		TempError = Error, PermError = Unknown
	}
	/// <summary>
	/// Process orders identify when in the rule's suite of tests the rule should be processed.
	/// </summary>
	public enum ProcessOrderEnum
	{
		WHITELIST_IP_SENDER,
		SPF_SENDER,
		WHITELIST_EMAIL_SENDER,
		WHITELIST_EMAIL_DB,
		BLACKLIST_IP_SENDER,
		BLACKLIST_EMAIL_SENDER,
		IPRANGE_SENDER,
		DNSBL_SENDER,
		AS_REPORTING,
		EXCHANGE_BYPASS,
		RECIPVER,
		GREYLIST,
		SENDERCALLOUT,
		WHITELIST_EMAIL_FROM,
		WHITELIST_IP_HEADERS,
		BLACKLIST_EMAIL_FROM,
		BLACKLIST_IP_HEADERS,
		SPF_REPLYTO,
		WHITELIST_WORD,
		BLACKLIST_WORD,
		IPRANGE_HEADERS,
		DNSBL_HEADERS,
		SURBL,
		SPAMCHAR_LANGUAGES,
		SPAMCHAR_COMPONENTS,
		GEOIP_BLOCK,
		BAYESIAN,
		CR_ALL,
		AV_BITDEFENDER,
		AV_KASPERSKY,
		DNSWL_SENDER,
		DNSWL_HEADERS,
		// Names the anti-virus scanner uses.
		PP4_ENGINE_ANTI_VIRUS_KASPERSKY = AV_KASPERSKY, PP4_ENGINE_ANTI_VIRUS_BITDEFENDER = AV_BITDEFENDER,
		// The names AntiSpam.Check switches on for the stored process-order names above.
		Whitelist_IP = WHITELIST_IP_SENDER, Whitelist_HeaderIP = WHITELIST_IP_HEADERS, Whitelist_Sender = WHITELIST_EMAIL_SENDER,
		Whitelist_HeaderSender = WHITELIST_EMAIL_FROM, Whitelist_WordPhrase = WHITELIST_WORD, AddressBook = WHITELIST_EMAIL_DB,
		Blacklist_IP = BLACKLIST_IP_SENDER, Blacklist_HeaderIP = BLACKLIST_IP_HEADERS, Blacklist_Sender = BLACKLIST_EMAIL_SENDER,
		Blacklist_HeaderSender = BLACKLIST_EMAIL_FROM, Blacklist_WordPhrase = BLACKLIST_WORD, SPF_Sender = SPF_SENDER,
		SPF_Header = SPF_REPLYTO, DNSWL_Sender = DNSWL_SENDER, DNSWL_Header = DNSWL_HEADERS, DNSBL_Sender = DNSBL_SENDER,
		DNSBL_Header = DNSBL_HEADERS, IP_Blocklist = IPRANGE_SENDER, IP_Blocklist_Headers = IPRANGE_HEADERS, GEOIP = GEOIP_BLOCK,
		Bayesian = BAYESIAN, Recipient_Verification = RECIPVER, Greylisting = GREYLIST, Sender_Callout = SENDERCALLOUT,
		SpamChar_Language = SPAMCHAR_LANGUAGES, SpamChar_Component = SPAMCHAR_COMPONENTS, Challenge_Response = CR_ALL
	}
}
