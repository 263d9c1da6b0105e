/*
 * Helpers that work on raw message text. Two of them scan header lines for recipient and sender
 * addresses with a simple address pattern and fall back to defaults the caller supplies. The third
 * passes a message through a CDO message object to re-encode it, and returns the input unchanged
 * if that fails. The methods share no state and can be called in any order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using ADODB;
using CDO;

using QuariTo.Common;

#endregion

namespace QuariTo.AlbeNix.Email.POP3
{
	#region Misc

	/// <summary>
	/// Misc
	/// </summary>
	internal static class Misc
	{
		#region ExtractRecipientFromHeaders

		/// <summary>
		/// Searches three header sources in order and returns the first one that yields any
		/// address: first X-Rcpt-To and X-Envelope-To lines, then Received lines with a 'for'
		/// clause, then To and Cc lines. If none of them yields an address, the list holds only
		/// defaultRecipient. Returned addresses are lower-case because the whole text is lowered
		/// first.
		/// </summary>
		public static List<IEmailAddress> ExtractRecipientFromHeaders(string Message, IEmailAddress defaultRecipient)
		{
			List<IEmailAddress> recipientList = new List<IEmailAddress>();
			Regex rx = null;
			string barename = Message.ToLower();
			barename = barename.Replace("\r", "");
			// Joins tab-indented continuation lines to the header above them, so a folded header
			// is scanned as a single line.
			barename = barename.Replace("\n\t", " ");
			// At most 100 pieces are made, and the last piece holds all the remaining text. A
			// header beyond the 99th line is therefore only seen if it happens to start that last
			// piece.
			string[] lines = barename.Split("\n".ToCharArray(), 100);
            rx = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
			foreach (string line in lines)
			{
				if (line.StartsWith("x-rcpt-to:"))
				{
					MatchCollection matches = rx.Matches(line);
					foreach (Match match in matches)
					{
						string s = match.Value;
						if (s.IndexOf("@") != -1)
						{
							s = s.Trim(" <>".ToCharArray());
							if (s.Length > 0)
							{
								recipientList.Add(new EmailAddress(s));
							}
						}
					}
				}
				else if (line.StartsWith("x-envelope-to:"))
				{
					MatchCollection matches = rx.Matches(line);
					foreach (Match match in matches)
					{
						string s = match.Value;
						if (s.IndexOf("@") != -1)
						{
							s = s.Trim(" <>".ToCharArray());
							if (s.Length > 0)
							{
								recipientList.Add(new EmailAddress(s));
							}
						}
					}
				}
                else if (line.Length == 0)
                {
                    // A blank line ends the header block, so this pass never reads body text.
                    break;
                }
            }
			if (recipientList.Count > 0) return recipientList;
			rx = new Regex(@" for <*\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*>*");
			foreach (string line in lines)
			{
				if (line.Length == 0)
				{
					break;
				}
				if (line.StartsWith("received:") && line.IndexOf(" for ") != -1)
				{
					MatchCollection matches = rx.Matches(line);
					foreach (Match match in matches)
					{
						string s = match.Value;
						if (s.IndexOf("@") != -1)
						{
							s = s.Replace(" for ", "");
							s = s.Trim(" <>".ToCharArray());
							if (s.Length > 0)
							{
								recipientList.Add(new EmailAddress(s));
							}
						}
					}
					if (recipientList.Count > 0)
					{
						// Only the first Received line that yields an address is used; later
						// Received lines are ignored.
						return recipientList;
					}
				}
			}
            rx = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            foreach (string line in lines)
            {
                if (line.Length == 0)
                {
                    break;
                }
                // Every address on To and Cc lines is collected, duplicates included; the pattern
                // never captures angle brackets, so no trim is needed here.
                if (line.StartsWith("to:"))
                {
                    MatchCollection matches = rx.Matches(line);
                    foreach (Match match in matches)
                    {
                        recipientList.Add(new EmailAddress(match.Value));
                    }
                }
                if (line.StartsWith("cc:"))
                {
                    MatchCollection matches = rx.Matches(line);
                    foreach (Match match in matches)
                    {
                        recipientList.Add(new EmailAddress(match.Value));
                    }
                }
            }
			if (recipientList.Count == 0)
			{
				recipientList.Add(defaultRecipient);
			}
			return recipientList;
		}

		#endregion

		#region ExtractSenderFromHeaders

		/// <summary>
		/// Returns the first address on the first From line that contains one, or defaultSender if
		/// there is none. Unlike the recipient search, this loop does not stop at the blank line
		/// that ends the headers.
		/// </summary>
		public static IEmailAddress ExtractSenderFromHeaders(string Message, IEmailAddress defaultSender)
		{
			Regex rx = null;
			string barename = Message.ToLower();
			barename = barename.Replace("\r", "");
			barename = barename.Replace("\n\t", " ");
			string[] lines = barename.Split("\n".ToCharArray(), 100);
            rx = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
			foreach (string line in lines)
			{
				if (line.StartsWith("from:"))
				{
					Match match = rx.Match(line);
					// Match never returns null; a failed match has an empty Value, and this length
					// check is what catches it.
					if (match != null && match.Value.Length > 0)
					{
						return new EmailAddress(match.Value);
					}
				}
			}
			return defaultSender;
		}

		#endregion

		#region FixCodepage

		/// <summary>
		/// Writes the text to a temporary file as Windows-1252 and loads it into a CDO message
		/// through an ADODB text stream. It then saves the message into a freshly opened stream and
		/// returns that stream's text. A failed attempt sleeps 100 ms and retries, giving up to 101
		/// tries in all. On total failure the input is returned, and the temporary file is deleted
		/// in finally.
		/// </summary>
		public static string FixCodepage(string content)
		{
			string tempfile = Path.GetTempFileName();
			try
			{
				File.WriteAllText(tempfile, content, System.Text.Encoding.GetEncoding("Windows-1252"));
				bool done = false;
				int attempts = 0;
				IMessage msg = new MessageClass();
				IDataSource dataSource = null;
				ADODB.Stream stream = new ADODB.StreamClass();
				stream.Open(System.Type.Missing, ADODB.ConnectModeEnum.adModeUnknown, StreamOpenOptionsEnum.adOpenStreamUnspecified, "", "");
				stream.Type = StreamTypeEnum.adTypeBinary;
				stream.Type = StreamTypeEnum.adTypeText;
				stream.Charset = "Windows-1252";
				do
				{
					try
					{
						stream.LoadFromFile(tempfile);
						msg.AutoGenerateTextBody = false;
						dataSource = msg.DataSource;
						dataSource.OpenObject(stream, "_Stream");
						string sender = msg.From;
						stream.Close();
						stream.Open(System.Type.Missing, ADODB.ConnectModeEnum.adModeUnknown, StreamOpenOptionsEnum.adOpenStreamUnspecified, "", "");
						stream.Type = StreamTypeEnum.adTypeBinary;
						stream.Type = StreamTypeEnum.adTypeText;
						stream.Charset = "Windows-1252";
						dataSource.SaveToObject(stream, "_Stream");
						stream.Position = 0;
						string strResult = stream.ReadText(-1);
						stream.Close();
						// Only COM objects are released; a managed object is left to the garbage collector.
						if (System.Runtime.InteropServices.Marshal.IsComObject(stream))
							System.Runtime.InteropServices.Marshal.ReleaseComObject(stream);
						stream = null;
						dataSource = null;
						if (System.Runtime.InteropServices.Marshal.IsComObject(msg))
							System.Runtime.InteropServices.Marshal.ReleaseComObject(msg);
						msg = null;
						done = true;

						// An empty result from the stream is replaced by the original input.
						if (strResult.Length == 0) return content;
						return strResult;
					}
					catch
					{
						System.Threading.Thread.Sleep(100);
						done = false;
					}
				}
				while (!done && attempts++ < 100);
			}
			catch 
			{ 
			}
            finally
            {
                File.Delete(tempfile);
            }
            return content;
		}

		#endregion
	}

	#endregion
}
