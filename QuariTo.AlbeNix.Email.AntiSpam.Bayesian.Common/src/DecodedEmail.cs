/*
 * Parses a raw email, given as an array or an ADODB stream, with CDO and keeps its subject,
 * plain-text body and HTML body as named sections, each with content and a charset. Decode turns
 * the input into a CDO message. Load copies the three parts and fills missing charsets from the
 * other sections. ToString joins the sections between begin and end markers. Load logs and
 * swallows every exception, so a failed load leaves the section fields null or only partly set.
 */
using System;
using System.Text;
using ADODB;
using CDO;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    public class DecodedEmail
    {
        public EmailSection Subject;
        public EmailSection TextBody;
        public EmailSection HtmlBody;

        public DecodedEmail(){}

        /// <summary>
        /// Loads at once; bad input does not throw from the constructor, because Load catches the
        /// error.
        /// </summary>
        public DecodedEmail(Object data)
            : this()
        {
            Load(data);
        }


        /// <summary>
        /// Joins the subject, text and HTML sections in that order; if any section is null, as
        /// after a failed Load, the call returns an empty string instead.
        /// </summary>
        public override string ToString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Subject.ToString());
                sb.Append(TextBody.ToString());
                sb.Append(HtmlBody.ToString());
                return sb.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public void Load(Object data)
        {
            try
            {
                IMessage message = Decode(data);

                Subject = new EmailSection("SUBJECT");
                Subject.Content = message.Subject;
                if (!String.IsNullOrEmpty(Subject.Content))
                {
                    try
                    {
                        // Each charset lookup is guarded, so a failure only logs and leaves that
                        // charset null for the fallback below.
                        Subject.Charset = message.BodyPart != null ? message.BodyPart.Charset : "";
                    }
                    catch
                    {
                        Logger.Log.Info("Subject charset unknown!");
                    }
                }

                TextBody = new EmailSection("TEXTBODY");
                TextBody.Content = message.TextBody;
                if (!String.IsNullOrEmpty(TextBody.Content))
                {
                    try
                    {
                        TextBody.Charset = message.TextBodyPart != null ? message.TextBodyPart.Charset : "";
                    }
                    catch
                    {
                        Logger.Log.Info("TextBody charset unknown!");
                    }
                }

                HtmlBody = new EmailSection("HTMLBODY");
                HtmlBody.Content = message.HTMLBody;
                if (!String.IsNullOrEmpty(HtmlBody.Content))
                {
                    try
                    {
                        HtmlBody.Charset = message.HTMLBodyPart != null ? message.HTMLBodyPart.Charset : "";
                    }
                    catch
                    {
                        Logger.Log.Info("HtmlBody charset unknown!");
                    }
                }

                //occassionally the contentype charset is not set, 
                //correct using the param info of one of the other sections
                if (String.IsNullOrEmpty(Subject.Charset))
                    Subject.Charset = TextBody.Charset;
                // The fallback order is: Subject takes TextBody's charset, then HtmlBody's;
                // TextBody takes HtmlBody's; HtmlBody has no fallback. For example, an empty
                // Subject, an empty TextBody and HtmlBody "utf-8" give all three "utf-8".
                if (String.IsNullOrEmpty(Subject.Charset))
                    Subject.Charset = HtmlBody.Charset;
                if (String.IsNullOrEmpty(TextBody.Charset))
                    TextBody.Charset = HtmlBody.Charset;
            }
            catch (Exception exc)
            {
                Logger.Log.Error("Error Loading email", exc);
            }
        }

        static IMessage Decode(Object data)
        {
            Logger.Log.Info("Decoding email...");
            DateTime start = DateTime.Now;
            IMessage message;
            try
            {
                Stream stream;
                // Any array is written to an in-memory binary ADODB stream; anything else must
                // already be an ADODB Stream, or the cast throws.
                if (data is System.Array)
                {
                    stream = new StreamClass();
                    stream.Open(System.Reflection.Missing.Value, ConnectModeEnum.adModeUnknown, StreamOpenOptionsEnum.adOpenStreamUnspecified, "", "");
                    stream.Type = StreamTypeEnum.adTypeBinary;
                    stream.Write(data);
                    // Rewinds after writing, so CDO reads the message from the first byte rather
                    // than from the end.
                    stream.Position = 0;
                }
                else
                {
                    stream = (Stream) data;
                }
                message = new MessageClass();
                message.DataSource.OpenObject(stream, "_Stream");
                DateTime stop = DateTime.Now;
                Logger.Log.InfoFormat("Decoding email Completed in {0}", stop - start);
            }
            catch (Exception exc)
            {
                Logger.Log.Error("Error Decoding email", exc);
                // Logs and rethrows. Load then catches the exception before any section is
                // created, so all three sections stay null.
                throw;
            }
            return message;
        }

        /// <summary>
        /// One named part of the email; Name is used only for the header and footer markers in
        /// ToString.
        /// </summary>
        public class EmailSection
        {
            public string Name;
            public string Content;
            public string Charset;

            private string Header
            {
                get { return "********** begin " + Name + "*********"; }
            }
            private string Footer
            {
                get { return "********** end " + Name + "*********"; }
            }

            public EmailSection(string name)
            {
                Name = name;
            }

            /// <summary>
            /// Yields three lines. For Name SUBJECT and Content Hi they are "********** begin
            /// SUBJECT*********", "Hi" and "********** end SUBJECT*********"; a null Content gives
            /// an empty middle line.
            /// </summary>
            public override string ToString()
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(Header);
                    sb.AppendLine(Content);
                    sb.AppendLine(Footer);
                    return sb.ToString();
                }
                catch (Exception)
                {
                    return "";
                }
            }

        }
    }
}
