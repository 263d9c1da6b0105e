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
		UnknownMechanism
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
		DNSWL_HEADERS
	}
}
