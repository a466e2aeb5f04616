/*
 * Wraps native h5sdk message objects in managed interface types. A message exposes head and body
 * records, records give items and groups, groups hold indexed records, and items read and write
 * typed values by index. Each accessor builds a new wrapper around the native object on every
 * call, so wrappers hold no state of their own. GetGroup and GetRecord map a null native result to
 * null, while GetItem, SetGroup and AddRecord wrap whatever comes back.
 */
using h5sdkCSharp;

namespace Alnonex.H5.SDK
{
    /// <summary>
    /// The managed face of a native CH5IHsCommMessage. A message made with the public constructor
    /// is an empty answer holder that ISession.SyncCall fills.
    /// </summary>
    public class HsCommMessage : IHsCommMessage
    {
        internal CH5IHsCommMessage Native { get; set; }

        public HsCommMessage()
        {
            Native = new CH5IHsCommMessage(0, 0, 1);
        }

        internal HsCommMessage(CH5IHsCommMessage native)
        {
            Native = native;
        }

        public uint FunctionID
        {
            // The native FunctionId is cast to uint.
            get { return (uint)Native.FunctionId; }
        }

        public IRecord GetHead()
        {
            return new HsRecord(Native.GetHead());
        }

        public IRecord GetBody()
        {
            return new HsRecord(Native.GetBody());
        }

        /// <summary>
        /// GetItem, GetGroup and SetGroup all go through GetBody, so they address the body and
        /// never the head; each call creates a fresh body wrapper.
        /// </summary>
        public IItem GetItem(int tag)
        {
            return GetBody().GetItem(tag);
        }

        public IGroup GetGroup(int tag)
        {
            return GetBody().GetGroup(tag);
        }

        public IGroup SetGroup(int tag)
        {
            return GetBody().SetGroup(tag);
        }

        public void Dispose()
        {
            // Only the native message is released here; record, group and item wrappers taken from
            // it still reference its native parts.
            Native.Release();
        }
    }

    internal class HsRecord : IRecord
    {
        private readonly CH5IRecord native;

        internal HsRecord(CH5IRecord native)
        {
            this.native = native;
        }

        public IItem GetItem(int tag)
        {
            return new HsItem(native.GetItem(tag));
        }

        public IGroup GetGroup(int tag)
        {
            CH5IGroup group = native.GetGroup(tag);
            // Mapping a null native group to null lets callers test for a missing group with a
            // null check.
            return group == null ? null : new HsGroup(group);
        }

        public IGroup SetGroup(int tag)
        {
            // Unlike GetGroup, SetGroup wraps the native result without a null check.
            return new HsGroup(native.SetGroup(tag));
        }
    }

    internal class HsGroup : IGroup
    {
        private readonly CH5IGroup native;

        internal HsGroup(CH5IGroup native)
        {
            this.native = native;
        }

        public int RecordCount
        {
            get { return native.GetRecordCount(); }
        }

        public IRecord GetRecord(int index)
        {
            CH5IRecord record = native.GetRecord(index);
            return record == null ? null : new HsRecord(record);
        }

        public IRecord AddRecord()
        {
            return new HsRecord(native.AddRecord());
        }
    }

    internal class HsItem : IItem
    {
        private readonly CH5IItem native;

        internal HsItem(CH5IItem native)
        {
            this.native = native;
        }

        /// <summary>
        /// Int32 values come back as uint and Int64 values as ulong, and the index selects the
        /// value within the item.
        /// </summary>
        public uint GetInt32(int index) { return native.GetInt32(index); }

        public void SetInt32(uint value, int index) { native.SetInt32(value, index); }

        public ulong GetInt64(int index) { return native.GetInt64(index); }

        public void SetInt64(ulong value, int index) { native.SetInt64(value, index); }

        public string GetString(int index) { return native.GetString(index); }

        public void SetString(string value, int index) { native.SetString(value, index); }

        public byte[] GetRawData(int index) { return native.GetRawData(index); }

        public void SetRawData(byte[] value, int index) { native.SetRawData(value, index); }
    }
}
