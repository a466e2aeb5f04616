// Stand-in for the native H5 quote SDK's message objects (h5sdkCSharp CH5IHsCommMessage and its
// records, groups and items): a message is a head and a body record; a record holds items and
// groups by tag; a group holds records; an item holds typed values by index.
using System;
using System.Collections.Generic;
using System.Text;

namespace h5sdkCSharp
{
    /// <summary>One field of a record: values by index (most fields use index 0 only).</summary>
    public class CH5IItem
    {
        private readonly Dictionary<int, object> values = new Dictionary<int, object>();

        public int Tag { get; private set; }

        internal CH5IItem(int tag)
        {
            Tag = tag;
        }

        public bool HasValue(int index)
        {
            return values.ContainsKey(index);
        }

        private object Get(int index)
        {
            object value;
            values.TryGetValue(index, out value);
            return value;
        }

        public uint GetInt32(int index)
        {
            return unchecked((uint)GetInt64(index));
        }

        public void SetInt32(uint value, int index)
        {
            values[index] = value;
        }

        public ulong GetInt64(int index)
        {
            object value = Get(index);
            if (value == null) return 0;
            if (value is uint) return (uint)value;
            if (value is ulong) return (ulong)value;
            ulong parsed;
            ulong.TryParse(value is byte[] ? Encoding.UTF8.GetString((byte[])value) : Convert.ToString(value), out parsed);
            return parsed;
        }

        public void SetInt64(ulong value, int index)
        {
            values[index] = value;
        }

        public string GetString(int index)
        {
            object value = Get(index);
            if (value == null) return "";
            byte[] raw = value as byte[];
            return raw != null ? Encoding.UTF8.GetString(raw) : Convert.ToString(value);
        }

        public void SetString(string value, int index)
        {
            values[index] = value ?? "";
        }

        public byte[] GetRawData(int index)
        {
            object value = Get(index);
            if (value == null) return new byte[0];
            byte[] raw = value as byte[];
            return raw ?? Encoding.UTF8.GetBytes(Convert.ToString(value));
        }

        public void SetRawData(byte[] value, int index)
        {
            values[index] = value ?? new byte[0];
        }

        internal CH5IItem Clone()
        {
            CH5IItem copy = new CH5IItem(Tag);
            foreach (KeyValuePair<int, object> pair in values)
            {
                byte[] raw = pair.Value as byte[];
                copy.values[pair.Key] = raw != null ? (byte[])raw.Clone() : pair.Value;
            }
            return copy;
        }
    }

    /// <summary>A record: items and groups by tag.</summary>
    public class CH5IRecord
    {
        private readonly Dictionary<int, CH5IItem> items = new Dictionary<int, CH5IItem>();
        private readonly Dictionary<int, CH5IGroup> groups = new Dictionary<int, CH5IGroup>();

        /// <summary>Returns the item of the tag, adding an empty one when the record has none.</summary>
        public CH5IItem GetItem(int tag)
        {
            CH5IItem item;
            if (!items.TryGetValue(tag, out item))
            {
                item = new CH5IItem(tag);
                items[tag] = item;
            }
            return item;
        }

        /// <summary>True when the record carries a value at index 0 of the tag.</summary>
        public bool HasItem(int tag)
        {
            CH5IItem item;
            return items.TryGetValue(tag, out item) && item.HasValue(0);
        }

        /// <summary>Returns the group of the tag, or null when the record has none.</summary>
        public CH5IGroup GetGroup(int tag)
        {
            CH5IGroup group;
            groups.TryGetValue(tag, out group);
            return group;
        }

        /// <summary>Starts a new, empty group under the tag (replacing one set before) and returns it.</summary>
        public CH5IGroup SetGroup(int tag)
        {
            CH5IGroup group = new CH5IGroup(tag);
            groups[tag] = group;
            return group;
        }

        internal CH5IRecord Clone()
        {
            CH5IRecord copy = new CH5IRecord();
            foreach (KeyValuePair<int, CH5IItem> pair in items)
                copy.items[pair.Key] = pair.Value.Clone();
            foreach (KeyValuePair<int, CH5IGroup> pair in groups)
                copy.groups[pair.Key] = pair.Value.Clone();
            return copy;
        }
    }

    /// <summary>A repeating group: an ordered list of records.</summary>
    public class CH5IGroup
    {
        private readonly List<CH5IRecord> records = new List<CH5IRecord>();

        public int Tag { get; private set; }

        internal CH5IGroup(int tag)
        {
            Tag = tag;
        }

        public int GetRecordCount()
        {
            return records.Count;
        }

        public CH5IRecord GetRecord(int index)
        {
            return index >= 0 && index < records.Count ? records[index] : null;
        }

        public CH5IRecord AddRecord()
        {
            CH5IRecord record = new CH5IRecord();
            records.Add(record);
            return record;
        }

        internal CH5IGroup Clone()
        {
            CH5IGroup copy = new CH5IGroup(Tag);
            foreach (CH5IRecord record in records)
                copy.records.Add(record.Clone());
            return copy;
        }
    }

    /// <summary>An H5 message: packet type, function id and request/answer type, a head and a body.</summary>
    public class CH5IHsCommMessage
    {
        private readonly CH5IRecord head;
        private readonly CH5IRecord body;

        public CH5IHsCommMessage(int packetType, int functionId, int messageType)
            : this(packetType, functionId, messageType, new CH5IRecord(), new CH5IRecord())
        {
        }

        private CH5IHsCommMessage(int packetType, int functionId, int messageType, CH5IRecord head, CH5IRecord body)
        {
            PacketType = packetType;
            FunctionId = functionId;
            MessageType = messageType;
            this.head = head;
            this.body = body;
        }

        public int PacketType { get; private set; }

        public int FunctionId { get; private set; }

        /// <summary>0 request, 1 answer, 2 push.</summary>
        public int MessageType { get; set; }

        public CH5IRecord GetHead()
        {
            return head;
        }

        public CH5IRecord GetBody()
        {
            return body;
        }

        /// <summary>A deep copy, so that the sender may release its message right after sending it.</summary>
        public CH5IHsCommMessage Clone()
        {
            return new CH5IHsCommMessage(PacketType, FunctionId, MessageType, head.Clone(), body.Clone());
        }

        /// <summary>Frees the native message; this stand-in lets the garbage collector do it.</summary>
        public void Release()
        {
        }
    }
}
