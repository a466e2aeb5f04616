using System;

namespace Alnonex.H5.SDK
{
    /// <summary>
    /// An H5 message (request, answer or push): a head and a body record. GetItem, GetGroup and
    /// SetGroup act on the body.
    /// </summary>
    public interface IHsCommMessage : IDisposable
    {
        /// <summary>The message's function number (1001 login, 3001 snapshot, 6002 candles, ...).</summary>
        uint FunctionID { get; }

        IRecord GetHead();

        IRecord GetBody();

        IItem GetItem(int tag);

        /// <summary>The group of the tag, or null when the message has none.</summary>
        IGroup GetGroup(int tag);

        /// <summary>Starts a new, empty group under the tag and returns it.</summary>
        IGroup SetGroup(int tag);
    }

    /// <summary>A record: items and groups by tag.</summary>
    public interface IRecord
    {
        IItem GetItem(int tag);

        IGroup GetGroup(int tag);

        IGroup SetGroup(int tag);
    }

    /// <summary>A repeating group of records.</summary>
    public interface IGroup
    {
        int RecordCount { get; }

        IRecord GetRecord(int index);

        IRecord AddRecord();
    }

    /// <summary>One field; index 0 holds its value (an unset field reads as 0, "" or no bytes).</summary>
    public interface IItem
    {
        uint GetInt32(int index);

        void SetInt32(uint value, int index);

        ulong GetInt64(int index);

        void SetInt64(ulong value, int index);

        string GetString(int index);

        void SetString(string value, int index);

        byte[] GetRawData(int index);

        void SetRawData(byte[] value, int index);
    }
}
