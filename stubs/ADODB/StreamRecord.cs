// Stand-in for the ADODB interop assembly (see Store.cs): the Stream members the Exchange code calls,
// a stream opened on a record's content and written back to the item when it is flushed by SetEOS or closed.
using System;
using System.IO;

namespace ADODB
{
    public partial class Stream
    {
        private Record record;
        private ObjectStateEnum state = ObjectStateEnum.adStateOpen;

        public ObjectState State { get { return new ObjectState(state); } }

        public void Open(object Source, ConnectModeEnum Mode, StreamOpenOptionsEnum Options)
        {
            record = Source as Record;
            if (record == null || record.Item == null)
                throw new NotSupportedException("Only a stream on an open record can be opened.");
            data = new MemoryStream();
            data.Write(record.Item.Content, 0, record.Item.Content.Length);
            data.Position = 0;
            state = ObjectStateEnum.adStateOpen;
        }

        public object Read(int NumBytes)
        {
            byte[] bytes = new byte[NumBytes < 0 ? data.Length - data.Position : Math.Min(NumBytes, data.Length - data.Position)];
            data.Read(bytes, 0, bytes.Length);
            return bytes;
        }

        public void Write(object Buffer)
        {
            byte[] bytes = (byte[])Buffer;
            data.Write(bytes, 0, bytes.Length);
        }

        public void SetEOS()
        {
            data.SetLength(data.Position);
            Commit();
        }

        private void Commit()
        {
            if (record != null && record.Item != null)
            {
                record.Item.Content = data.ToArray();
                Store.Changed();
            }
        }

        public override void Close()
        {
            Commit();
            state = ObjectStateEnum.adStateClosed;
            base.Close();
        }
    }
}
