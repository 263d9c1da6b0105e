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
		// Names the callers use that the members above lack.
		ACTIVEMONITORING = 1000, AFC = 1001, AGENT_ARCHIVING = 1002, AGENT_BCC = 1003, AGENT_POLICY = 1004,
		ALWAYSDELIVER = 1005, AUDIT = 1006, AllAuthorizedMail = 1007, AllMail = 1008, AllMessages = 1009,
		AllNonSpamMail = 1010, AllType = 1011, Archive = 1012, ArchiveRetrieval = 1013, Archiving = 1014,
		ArchivingRule = 1015, ArchivingType = 1016, Attachment = 1017, Blocking = 1018, CHECK = 1019,
		CategoryFilter = 1020, Common = 1021, ContentFilter = 1022, DURINGOFFICE = 1023, Decrypter = 1024,
		Delivery = 1025, DisclaimerRule = 1026, EXOutbound = 1027, EX_InboundType = 1028, Email = 1029,
		EntireMessage = 1030, FileDecryption = 1031, FileEncryption = 1032, FileFilter = 1033, Filter = 1034,
		GeneralArchivingRule = 1035, GeneralMirrorRule = 1036, Generic = General, Global = 1038, GlobalMessage = 1039,
		Handover = 1040, Header = 1041, INBOUND = 1042, INFILTER = 1043, INTERNAL = 1044, InBound = INBOUND,
		Inbound = INBOUND, Incoming = 1045, Ingoing_Service = 1046, Input = 1047, InputInternalOutput = 1048,
		InputOutput = 1049, Internal = INTERNAL, Internal_Service = 1050, JournalingInbound = 1051,
		JournalingOutbound = 1052, LateralScanning = 1053, Local = 1054, MDA = 1055, Mark = 1056, Marker = 1057,
		Message = 1058, MessagesFromInternalSendersToExternalRecipients = 1059, MimePart = 1060, NoFilter = 1061,
		OUTBOUND = 1062, OUTFILTER = 1063, Outbound = OUTBOUND, OutboundMessagesOnly = 1064, Outgoing = 1065,
		Outgoing_Service = 1066, Output = 1067, PickUp = 1068, Quarantine = 1069, RECIPIENT = 1070,
		RecipientArchived = 1071, RecipientInbound = 1072, RecipientInternal = 1073, RecipientOutbound = 1074,
		Reporting = 1075, RiskModel = 1076, RoutingRule = 1077, Rule = 1078, SENDER = 1079, ServerSetup = 1080,
		Stream = 1081, Stub = 1082, TransportMarker = 1083, TransportRule = 1084, UserDefined = 1085,
		VIRUSCHECK = 1086,
	}
}
