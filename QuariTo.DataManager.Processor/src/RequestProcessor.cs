/*
 * Turns a serialized request into a serialized reply for a data session. Initalize(Log) must run
 * before Process, because the catch in Process writes to the log it sets. Process reads the
 * request format from settings and decodes the request. It then runs a DBCommand against the
 * session manager. On any exception, it logs the error and returns a serialized application-error
 * reply.
 */
using System;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Common;
using Settings = QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Engine.Common;
using QuariTo.NamedPipes;
using QuariTo.Data.Common;
using QuariTo.Data;
using QuariTo.Logging;

namespace QuariTo.DataManager.Processor
{
    public class RequestProcessor :  IRequestProcessor, IDisposable
    {
        private Log _log;
        private IComputer _localComputer;

        public void Initalize()
        {
            // This overload always throws, so callers must use Initalize(Log) to set the log.
            throw new Exception("Invalid constructor called. You must call overloaded constructor and pass Log class");
        }

        public void Initalize(Log log)
        {
            _log = log;
            // Enum.Parse throws unless the configured product type name matches a ProductTypeEnum
            // member.
            _localComputer = new ProcessorComputer((ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum), Settings.CommonSettings.Default.ProductTypeName), 
                                                   Settings.CommonSettings.Default.LocalComputerName, 
                                                   Settings.CommonSettings.Default.RemotePort);
        }


        public void Dispose()
        {
            
        }

        public byte[] Process(QuariTo.Data.Common.IDataSessionManager dsm, byte[] request)
        {
            byte[] retVal = null;

            try
            {
                using (new StopWatch())
                {
                    // The format is read from settings on each call, and the same format decodes
                    // the request and encodes the command's reply.
                    RequestFormattingTypeEnum requestFormat = (RequestFormattingTypeEnum)Enum.Parse(typeof(RequestFormattingTypeEnum), Settings.CommonSettings.Default.EngineRequestFormatting);
                
                    RequestObject ro = RequestObject.Deserialize(request, requestFormat);

                    // Object names other than procDBCommand match no case, so Process returns
                    // null.
                    switch (ro.ObjectName)
                    {
                        case Constants.procDBCommand:
                            DBCommand dbCommand = ro.Object as DBCommand;
                            retVal = dbCommand.Request(dsm, requestFormat);

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Fatal("RequestProcessor: Failed to process request", ex);
                retVal = new ReturnObject(ReturnResultEnum.ApplicationError, RequestErrorObject.Create(ex)).Serialize();
            }

            return retVal;
        }
    }
}
