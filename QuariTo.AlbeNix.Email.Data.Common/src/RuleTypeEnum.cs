namespace QuariTo.AlbeNix.Email.Data.Common
{
	using System;

	/// <summary>
	/// Marked serializable, so changing a value changes what stored data reads back as.
	/// </summary>
	[Serializable()]
	public enum RuleTypeEnum
	{
		General = 0,
		Content = 1,
		File = 2,
		Disclaimer = 3,
		Compression = 4,
		// Names the callers use for the members above. The conditions' and actions' RuleTypeIsValid lists
		// name the rule types they are offered for: each list holds General (the rules wizard's default
		// type), the disclaimer conditions and actions hold Disclaimer, and the names one switch
		// tests together stand for different types.
		ACTIVEMONITORING = General, AFC = General, AGENT_ARCHIVING = General, AGENT_BCC = File, AGENT_POLICY = Compression,
		ALWAYSDELIVER = General, AUDIT = General, AllAuthorizedMail = General, AllMail = General, AllMessages = General,
		AllNonSpamMail = General, AllType = General, Archive = General, ArchiveRetrieval = File, Archiving = Disclaimer,
		ArchivingRule = General, ArchivingType = File, Attachment = File, Blocking = General, CHECK = General,
		CategoryFilter = Disclaimer, Common = General, ContentFilter = Content, DURINGOFFICE = General, Decrypter = General,
		Delivery = Content, DisclaimerRule = Disclaimer, EXOutbound = General, EX_InboundType = Content, Email = General,
		EntireMessage = General, FileDecryption = Compression, FileEncryption = File, Filter = General,
		GeneralArchivingRule = General, GeneralMirrorRule = Disclaimer, Generic = General, Global = General, GlobalMessage = General,
		Handover = General, Header = General, INBOUND = General, INFILTER = General, INTERNAL = Disclaimer, InBound = Disclaimer,
		Inbound = INBOUND, Incoming = General, Ingoing_Service = General, Input = General, InputInternalOutput = General,
		InputOutput = General, Internal = INTERNAL, Internal_Service = General, JournalingInbound = General,
		JournalingOutbound = General, LateralScanning = General, Local = General, MDA = Content, Mark = General, Marker = General,
		Message = General, MessagesFromInternalSendersToExternalRecipients = General, MimePart = General, NoFilter = General,
		OUTBOUND = General, OUTFILTER = General, Outbound = OUTBOUND, OutboundMessagesOnly = General, Outgoing = General,
		Outgoing_Service = General, Output = General, PickUp = General, Quarantine = General, RECIPIENT = General,
		RecipientArchived = General, RecipientInbound = General, RecipientInternal = General, RecipientOutbound = General,
		Reporting = General, RiskModel = General, RoutingRule = General, Rule = General, SENDER = Disclaimer, ServerSetup = Disclaimer,
		Stream = General, Stub = General, TransportMarker = General, TransportRule = General, UserDefined = General,
		VIRUSCHECK = File,
	}
}
