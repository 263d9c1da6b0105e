/*
 * Carries the result of an analysis: the XML document produced and the message-queue transaction
 * it ran under, plus a success flag that starts true and that receivers may clear.
 */
using System.Messaging;
using System.Xml;

namespace QuariTo.AlbeNix.Archiver
{
	public class AnalyzeCompleteEventArgs
	{
		private MessageQueueTransaction _Transaction;
		private XmlDocument _xmlDoc;
        private bool _success;
        
		public AnalyzeCompleteEventArgs(XmlDocument Data, MessageQueueTransaction Transaction)
		{
			this._xmlDoc = Data;
			this._Transaction = Transaction;
            this._success = true;
		}

        public XmlDocument Data
        {
            get { return this._xmlDoc; }
        }

        public MessageQueueTransaction Transaction
        {
            get { return this._Transaction; }
        }

        public bool Success
        {
            get { return this._success; }
            set { this._success = value; }
        }
	}
}
