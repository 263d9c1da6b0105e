/*
 * Sends error notifications to a message queue whose path is read from this machine's directory
 * monitoring object. Each Report overload fills in defaults: the local machine name, UnknownError
 * and empty additional information. Each then ends in one of three places: the exception worker,
 * the message worker, or the raw-document overload. The exception worker unwraps a localized
 * exception and an XML-carrying exception before building a NotificationError. The message worker
 * sends only computer, code and text. All of them add to the queue obtained lazily through
 * queueMonitoring and swallow any failure, so Report never throws to its caller.
 * ReportProcessError instead queues an XML stored-procedure call with a fixed parameter set, and
 * it catches nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.DirectoryServices;
using System.ComponentModel;

namespace QuariTo.AlbeNix.Archiver
{
    public static class ErrorReporting
    {
        /// <summary>
        /// Cached queue shared by every send path. It stays null until queueMonitoring first builds
        /// it, and it stays null if construction throws, so the next call repeats the whole lookup.
        /// </summary>
        private static Queuing.QueueMonitor _queueMonitoring;

        /// <summary>
        /// Builds the queue on first use. It reads this machine's distinguished name, fetches its
        /// monitoring entry, takes the first value of the queue-path attribute and opens a
        /// QueueMonitor on that path. Each missing piece throws a plain Exception, which the Report
        /// workers catch and discard.
        /// </summary>
        private static Queuing.QueueMonitor queueMonitoring
        {
            get
            {
                if(_queueMonitoring==null)
                {
                    string myDN= Utils.ADAccess.MyDistinguishedName;
                    if ((myDN == null) || (myDN.Length==0)) throw (new System.Exception("Failed to read DistinguishedName"));
                    System.DirectoryServices.DirectoryEntry monitor= Utils.ADAccess.GetMonitor(Utils.ADAccess.MyDistinguishedName);
                    if (monitor==null) throw(new System.Exception("Failed to read Monitoring object from Active Directory"));
                    // Indexing [0] reads only the first value of the attribute, and that value is
                    // cast to string.
                    string mqPath= (string) monitor.Properties[Constants.adMonitorMsgQueueAttribute][0];
                    if ((mqPath == null) || (mqPath.Length==0)) throw (new System.Exception("Failed to read Queue path"));
                    try
                    {
                        _queueMonitoring = new Queuing.QueueMonitor(mqPath, false);
                    }
                    catch(Exception e)
                    {
                        throw e;
                    }
                }
                return (_queueMonitoring);
            }
        }

        /// <summary>
        /// The exception-only overloads default Computer to Environment.MachineName and ErrorCode
        /// to UnknownError, and all of them end in the four-argument worker below.
        /// </summary>
        public static void Report(Exception ex)
        {
            Report(Environment.MachineName, ex, "");
        }

        public static void Report(Exception ex, string additionalInformation)
        {
            Report(Environment.MachineName, ex, additionalInformation);
        }

        public static void Report(string Computer, Exception ex)
        {
            Report(Computer, ErrorCodeEnum.UnknownError, ex, "");
        }

        public static void Report(string Computer, Exception ex, string additionalInformation)
        {
            Report(Computer, ErrorCodeEnum.UnknownError, ex, additionalInformation);
        }

        public static void Report(ErrorCodeEnum ErrorCode, Exception ex)
        {
            Report(Environment.MachineName, ErrorCode, ex, "");
        }

        public static void Report(ErrorCodeEnum ErrorCode, Exception ex, string additionalInformation)
        {
            Report(Environment.MachineName, ErrorCode, ex, additionalInformation);
        }

        public static void Report(string Computer, ErrorCodeEnum ErrorCode, Exception ex)
        {
            Report(Computer, ErrorCode, ex, "");
        }

        /// <summary>
        /// Exception worker that unwraps in two stages. First, a LocalizedException contributes its
        /// Path and is replaced by its inner exception, if it has one. Then an XmlDataException
        /// contributes its document's OuterXml and is replaced by its base exception. Message,
        /// source and stack therefore come from the unwrapped exception. Example: a
        /// LocalizedException with Path 'C:\a' wrapping an IOException yields path 'C:\a' and the
        /// IOException's message. A null ex fails at localEx.Message and is dropped by the catch.
        /// </summary>
        public static void Report(string Computer, ErrorCodeEnum ErrorCode, Exception ex, string additionalInformation)
        {
            try
            {
                //Create a message and send it into the error queue...
                string xmldata = "";
                Exception localEx= ex;
                string path="";

                if (ex is Utils.LocalizedException)
                {
                    if((ex as Utils.LocalizedException).Path!=null)
                        path= (ex as Utils.LocalizedException).Path;

                    if (ex.InnerException != null)
                    {
                        localEx = ex.InnerException;
                    }
                }

                // The test is on localEx, so an XmlDataException is found either when it is passed
                // directly or when it is the inner exception of a LocalizedException.
                if (localEx is XmlDataException)
                {
                    if ((localEx as XmlDataException).XmlDoc != null)
                    {
                        xmldata = (localEx as XmlDataException).XmlDoc.OuterXml;
                    }
                    localEx = localEx.GetBaseException();
                }


                XML.NotificationError error = new XML.NotificationError();
                error.computer = Computer;
                // The code text holds the numeric value and then the enum name. For example,
                // UnknownError with numeric value n becomes 'n (UnknownError)'.
                error.code = string.Format("{0} ({1})", Convert.ToInt32(ErrorCode), ErrorCode.ToString());
                error.description = localEx.Message;
                error.source = localEx.Source;
                error.stack = localEx.StackTrace;
                error.additionalInfo = additionalInformation;
                //Default...
                error.path = path;
                error.xmldata = xmldata;
                // Reading queueMonitoring here may throw on first use; the catch below turns that,
                // and any send failure, into a silent no-op.
                queueMonitoring.Add(Utils.XMLExImp.ToDocument(typeof(XML.NotificationError), error));
            }
            catch
            {
                //not catch...
            }
        }

        /// <summary>
        /// The message overloads default the computer to the local machine; with no message, the
        /// description is an empty string.
        /// </summary>
        public static void Report(ErrorCodeEnum ErrorCode)
        {
            Report(Environment.MachineName, ErrorCode, "");
        }

        public static void Report(ErrorCodeEnum ErrorCode, string Message)
        {
            Report(Environment.MachineName, ErrorCode, Message);
        }

        /// <summary>
        /// Message worker. It sets only computer, code and description and leaves every other
        /// NotificationError field at its default.
        /// </summary>
        public static void Report(string Computer, ErrorCodeEnum ErrorCode, string Message)
        {
            try
            {
                //Create a message and send it into the error queue...
                XML.NotificationError error = new XML.NotificationError();
                error.computer = Computer;
                error.code = string.Format("{0} ({1})", Convert.ToInt32(ErrorCode), ErrorCode.ToString());
                error.description = Message;
                queueMonitoring.Add(Utils.XMLExImp.ToDocument(typeof(XML.NotificationError), error));
            }
            catch
            {
                //not catch...
            }
        }

        /// <summary>
        /// Queues a caller-built document unchanged, with the same silent handling of failures.
        /// </summary>
        public static void Report(XmlDocument xmlDoc)
        {
            try
            {
                queueMonitoring.Add(xmlDoc);
            }
            catch
            {
                //not catch...
            }
        }

        public static void ReportProcessError(string componentName, string processErrorTypeID, string details, string stack, XmlDocument xmlData)
        {
            //Parse the data...
            XML.ArchiverData aData = null;
            if (XML.ArchiverData.Exists(xmlData))
            {
                aData = new XML.ArchiverData(xmlData);
            }

            //Formulate the SPROC...
            XML.ArchiverSProc sproc = new XML.ArchiverSProc();
            sproc.component = componentName;
            // DateTime.Now gives local time, not UTC.
            sproc.date = DateTime.Now;

            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = "AlbeNix.Archiver.Error.AddProcessError";


            // Collects every parameter, inputs and the output alike, in the order they are sent.
            List<XML.ArchiverSProc.Variable> outputVariables = new List<XML.ArchiverSProc.Variable>();
            XML.ArchiverSProc.Variable var = null;

            //@ProcessErrorTypeID CHAR(10)...
            var = new XML.ArchiverSProc.Variable();
            var.name = "@PROCESSERRORTYPEID";
            // length is the declared size: characters for the text types, and 8 or 4 for the
            // BIGINT and INT parameters.
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = processErrorTypeID;

            var.type = XmlVariableTypeEnum.Char;
            var.direction = XmlVariableDirectionEnum.Input;
            outputVariables.Add(var);

            //@ArchiverID BIGINT...
            var = new XML.ArchiverSProc.Variable();
            var.name = "@ARCHIVERID";
            var.length = 8;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";

            var.type = XmlVariableTypeEnum.BigInt;
            var.direction = XmlVariableDirectionEnum.Input;
            outputVariables.Add(var);

            //@AgentID BIGINT...
            var = new XML.ArchiverSProc.Variable();
            var.name = "@AGENTID";
            var.length = 8;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";

            var.type = XmlVariableTypeEnum.BigInt;
            var.direction = XmlVariableDirectionEnum.Input;
            outputVariables.Add(var);

            //@Component NVARCHAR(100)...
            var = new XML.ArchiverSProc.Variable();
            var.name = "@COMPONENT";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = componentName;

            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            outputVariables.Add(var);

            //@Name NVARCHAR(100)...
            var = new XML.ArchiverSProc.Variable();
            var.name = "@NAME";
            var.length = 100;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = aData != null ? aData.name : null;

            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            outputVariables.Add(var);

            //@Extension NVARCHAR(10)...
            var = new XML.ArchiverSProc.Variable();
            var.name = "@EXTENSION";
            var.length = 10;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = aData != null ? aData.extension : null;

            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            outputVariables.Add(var);

            //@Location NVARCHAR(4000)...
            var = new XML.ArchiverSProc.Variable();
            var.name = "@LOCATION";
            var.length = 4000;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = aData != null ? aData.location : null;

            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            outputVariables.Add(var);

            //@Details NVARCHAR(1000)...
            var = new XML.ArchiverSProc.Variable();
            var.name = "@DETAILS";
            var.length = 1000;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = details;

            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            outputVariables.Add(var);

            //@stack NVARCHAR(1000)...
            var = new XML.ArchiverSProc.Variable();
            var.name = "@STACK";
            var.length = 1000;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = stack;

            var.type = XmlVariableTypeEnum.NVarChar;
            var.direction = XmlVariableDirectionEnum.Input;
            outputVariables.Add(var);

            //@ErrorCode INT
            var = new XML.ArchiverSProc.Variable();
            var.name = "@ERRORCODE";
            var.length = 4;
            var.encoding = XmlValueEncodingTypeEnum.Text;
            var.VALUE = "0";

            var.type = XmlVariableTypeEnum.Int;
            // The only output parameter; its '0' is just the initial text value.
            var.direction = XmlVariableDirectionEnum.Output;
            outputVariables.Add(var);

            //Report the error...
            sproc.COMMAND.VARIABLE = outputVariables.ToArray();
            queueMonitoring.Add(Utils.XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc));
        }

    }
}
