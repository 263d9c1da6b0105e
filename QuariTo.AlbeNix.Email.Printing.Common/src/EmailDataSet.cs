using System;
using System.Data;

namespace QuariTo.AlbeNix.Email.Printing.Common
{
	/// <summary>
	/// The printout data of one message: the Email row (the columns the EmailTableAdapter maps) and
	/// its Attachment rows, written as XML by the engine and read by the printing process.
	/// </summary>
	[Serializable]
	public class EmailDataSet : DataSet
	{
		public EmailDataSet()
		{
			DataSetName = "EmailDataSet";
			Tables.Add(new EmailDataTable());
			Tables.Add(new AttachmentDataTable());
		}

		public EmailDataTable Email { get { return (EmailDataTable)Tables["Email"]; } }
		public AttachmentDataTable Attachment { get { return (AttachmentDataTable)Tables["Attachment"]; } }

		public class EmailDataTable : DataTable
		{
			public EmailDataTable() : base("Email")
			{
				Columns.Add("emailId", typeof(int));
				foreach (string name in new[] { "sender", "from", "to", "cc", "subject" }) Columns.Add(name, typeof(string));
				Columns.Add("dateProcessed", typeof(DateTime));
				Columns.Add("dateSent", typeof(DateTime));
				Columns.Add("priority", typeof(int));
				Columns.Add("textBody", typeof(string));
			}
			protected override Type GetRowType() { return typeof(EmailRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EmailRow(builder); }
		}

		public class AttachmentDataTable : DataTable
		{
			public AttachmentDataTable() : base("Attachment")
			{
				Columns.Add("attachmentId", typeof(int));
				Columns.Add("emailId", typeof(int));
				Columns.Add("name", typeof(string));
			}
			protected override Type GetRowType() { return typeof(AttachmentRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AttachmentRow(builder); }
		}

		public class EmailRow : DataRow
		{
			internal EmailRow(DataRowBuilder builder) : base(builder) { }
			public int emailId { get { return (int)this["emailId"]; } set { this["emailId"] = value; } }
			public string sender { get { return this["sender"] as string; } set { this["sender"] = value; } }
			public string from { get { return this["from"] as string; } set { this["from"] = value; } }
			public string to { get { return this["to"] as string; } set { this["to"] = value; } }
			public string cc { get { return this["cc"] as string; } set { this["cc"] = value; } }
			public string subject { get { return this["subject"] as string; } set { this["subject"] = value; } }
			public DateTime dateProcessed { get { return (DateTime)this["dateProcessed"]; } set { this["dateProcessed"] = value; } }
			public DateTime dateSent { get { return (DateTime)this["dateSent"]; } set { this["dateSent"] = value; } }
			public int priority { get { return (int)this["priority"]; } set { this["priority"] = value; } }
			public string textBody { get { return this["textBody"] as string; } set { this["textBody"] = value; } }
		}

		public class AttachmentRow : DataRow
		{
			internal AttachmentRow(DataRowBuilder builder) : base(builder) { }
			public int attachmentId { get { return (int)this["attachmentId"]; } set { this["attachmentId"] = value; } }
			public int emailId { get { return (int)this["emailId"]; } set { this["emailId"] = value; } }
			public string name { get { return this["name"] as string; } set { this["name"] = value; } }
		}
	}

	/// <summary>The printout data a printing command hands to the report (an EmailDataSet).</summary>
	[Serializable]
	public class EmailPrintoutData : EmailDataSet
	{
	}

	public delegate void CommandCompletedEventHandler(object sender, EventArgs e);

	public delegate void StatusEventHandler(object sender, StatusEventArgs e);

	/// <summary>Prints a message printout or exports it to PDF (the EmailPrinter of the printing library).</summary>
	public interface IEmailPrinter
	{
		event StatusEventHandler PrintingStatus;
		bool Print(string templateFile, string printerName, string emailXmlData, bool waitForCompletion);
		bool ExportToPDF(string templateFile, string outputFile, string emailXmlData, bool waitForCompletion);
		string[] ListInstalledPrinters();
	}
}
