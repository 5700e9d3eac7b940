// Stand-in for tabtoy's C# runtime (not served by any registry), written from its callers in src/table.
// The file format, little-endian: header = string "TT", int32 version (1), string build id, string
// MD5 (lower-case hex) of every byte after it; body = int32 tags (type << 16 | field index), each
// followed by its value. Strings are an int32 byte count and UTF-8; bools one byte; enums int32;
// structs an int32 byte count and their own tags. A struct (or the file) ends where its bytes end:
// ReadTag then answers -1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace tabtoy
{
    public enum FileState { OK, FileTooShort, BadHeader, BadVersion, BadBuildID, BadChecksum }

    public delegate void DeserializeHandler<T>(T ins, DataReader reader);

    public class DataReader
    {
        public const int Version = 1;

        readonly BinaryReader reader;
        readonly Stack<long> ends = new Stack<long>();

        public DataReader(Stream stream)
        {
            reader = new BinaryReader(stream, Encoding.UTF8);
            ends.Push(stream.Length);
        }

        public FileState ReadHeader(string buildId)
        {
            try
            {
                if (ReadString() != "TT") return FileState.BadHeader;
                if (ReadInt32() != Version) return FileState.BadVersion;
                if (ReadString() != buildId) return FileState.BadBuildID;
                var sum = ReadString();
                var stream = reader.BaseStream;
                long body = stream.Position;
                var rest = new byte[stream.Length - body];
                stream.ReadExactly(rest);
                stream.Position = body;
                return Convert.ToHexString(MD5.HashData(rest)).ToLowerInvariant() == sum ? FileState.OK : FileState.BadChecksum;
            }
            catch (EndOfStreamException)
            {
                return FileState.FileTooShort;
            }
        }

        /// <summary>The next tag, or -1 at the end of the current struct or of the file.</summary>
        public int ReadTag() => reader.BaseStream.Position >= ends.Peek() ? -1 : ReadInt32();

        public int ReadInt32() => reader.ReadInt32();
        public long ReadInt64() => reader.ReadInt64();
        public float ReadFloat() => reader.ReadSingle();
        public bool ReadBool() => reader.ReadByte() != 0;
        public T ReadEnum<T>() where T : struct, Enum => (T)Enum.ToObject(typeof(T), ReadInt32());

        public string ReadString()
        {
            int count = ReadInt32();
            if (count < 0 || count > reader.BaseStream.Length - reader.BaseStream.Position) throw new EndOfStreamException();
            return Encoding.UTF8.GetString(reader.ReadBytes(count));
        }

        public T ReadStruct<T>(DeserializeHandler<T> handler) where T : new()
        {
            int count = ReadInt32();
            long end = reader.BaseStream.Position + count;
            if (count < 0 || end > ends.Peek()) throw new EndOfStreamException();
            var ins = new T();
            ends.Push(end);
            handler(ins, this);
            ends.Pop();
            reader.BaseStream.Position = end;
            return ins;
        }
    }
}
