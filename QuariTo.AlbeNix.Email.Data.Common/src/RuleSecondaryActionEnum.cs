/*
 * Gives each secondary rule action a fixed number, with extra names that share those numbers. The
 * numbers leave gaps (10–29, 30–32, 40–44, 50–52, 60–61), so a cast from a number outside them
 * matches no member. Because an alias is the same value as its member, one switch cannot have case
 * labels for both, since that would not compile.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum RuleSecondaryActionEnum
	{
		AddDisclaimer = 10,
		AddTagToSubject = 11,
		AddXHeader = 12,
		SetSCL = 13,
		ReplaceWordInSubject = 14,
		ConvertToPlainText = 15,
		AttachvCard = 16,
		RemoveReadRequest = 17,
		RemoveDeliveryRequest = 18,
		CompressAttachments = 19,
		DecompressAttachments = 20,
		AddAttachments = 21,
		RemoveAttachments = 22,
		ChangePriority = 23,
		ChangeFromAddress = 24,
		ChangeReplyToAddress = 25,
		CustomizeDSN = 26,
		SendBlindCopy = 27,
		PrintMessage = 28,
		SaveAttachmentsToFolder = 29,
		/// <summary>
		/// LogMessage sits among the 20s and 30s in the listing but holds 51, between
		/// RunApplication (50) and ChangeRecipientDomain (52); casts and comparisons see the
		/// number, not the place in the list.
		/// </summary>
		LogMessage = 51,
		SendEmailNotification = 30,
		SendNetMessage = 31,
		AddTagToEventLog = 32,
		AddSenderEmailToFilter = 40,
		AddRecipientEmailToFilter = 41,
		RemoveSenderEmailToFilter = 42,
		RemoveRecipientEmailToFilter = 43,
		AddToBayesianFilter = 44,
		RunApplication = 50,
		ChangeRecipientDomain = 52,
		/// <summary>
		/// Enum.Parse and ToString use this exact spelling, so renaming it changes which text maps
		/// to 60.
		/// </summary>
		AddStaionary = 60,
		RandomDisclaimer = 61,
		// Names the callers use for the members above.
		ADD_X_HEADER = AddXHeader, ActionSpamConfidenceLevel = SetSCL, AddRecipientToFilter = AddRecipientEmailToFilter,
		/// <summary>
		/// Since several names share a number, ToString on such a value may return any of them, so
		/// text written from these values need not come back as the name it was set with.
		/// </summary>
		AddSenderFilter = AddSenderEmailToFilter, AddToBayesian = AddToBayesianFilter, AddVCard = AttachvCard, Addtag = AddTagToSubject, ChangeReplyTo = ChangeReplyToAddress,
		CompressFilesInMessage = CompressAttachments, ConvertBodyToPlainText = ConvertToPlainText, CustomDSN = CustomizeDSN, DecompressFiles = DecompressAttachments,
		LogMessageToFile = LogMessage, ModifyMessageRandomDisclaimerAction = RandomDisclaimer, Msg_ConvertToPlain = ConvertToPlainText, Print = PrintMessage,
		/// <summary>
		/// These two take the numbers of AddStaionary (60) and RandomDisclaimer (61), so they
		/// compare equal to them.
		/// </summary>
		RemoteAddDisclaimerToFooter = AddStaionary, RemoteAddDisclaimerToHeader = RandomDisclaimer, RemoveDeliveryReq = RemoveDeliveryRequest,
		RemoveRecipientEmailFromFilter = RemoveRecipientEmailToFilter, RemoveRecipientFilter = RemoveRecipientEmailToFilter, RemoveSenderEmailFromFilter = RemoveSenderEmailToFilter,
		RemoveSenderFilter = RemoveSenderEmailToFilter, ReplaceInSubject = ReplaceWordInSubject, SAChangeFrom = ChangeFromAddress, SaveAttach = SaveAttachmentsToFolder,
		SaveAttachments = SaveAttachmentsToFolder, SendBCC = SendBlindCopy, SendBlindCarbonCopy = SendBlindCopy, SendNetSendMessageToUser = SendNetMessage,
		SendNotification = SendEmailNotification, SetPriority = ChangePriority, change_recipient_domain = ChangeRecipientDomain,
	}
}
