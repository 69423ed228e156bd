// Part of the SQL Server stand-in (see TdsServer.cs): one client connection, its TDS messages
// and the SQLite connection that runs its statements.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves one client connection: Run opens the SQLite connection, then reads each TDS message
    /// and hands it to one handler by type. The handlers write reply tokens through _out into
    /// _buffer, and Send flushes them after each message. Unlike SQL Server, every batch and
    /// procedure body is run as SQLite SQL, so T-SQL that SQLite does not know fails as an error.
    /// </summary>
    class TdsSession
    {
        const byte SqlBatch = 0x01, Rpc = 0x03, Attention = 0x06, TransactionManager = 0x0E, Login7 = 0x10, PreLogin = 0x12;
        const byte IntN = 0x26, BitN = 0x68, FloatN = 0x6D, NVarChar = 0xE7, NChar = 0xEF, VarChar = 0xA7, Char = 0xAF;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        const ushort SelectCommand = 0xC1;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        readonly TcpClient _client;
        readonly NetworkStream _stream;
        readonly SqliteConnection _db;
        readonly MemoryStream _buffer = new MemoryStream();
        readonly BinaryWriter _out;
        long _transaction;
        static long _lastTransaction;

        /// <summary>A type as the client described it, and the bytes that described it.</summary>
        class TypeInfo
        {
            public byte Type;
            public int MaxLength;
            public byte[] Raw;
        }

        /// <summary>A result's statement completion: DONE (or DONEINPROC) status, command and count.</summary>
        class Done
        {
            public ushort Status;
            public ushort Command;
            public long Count;
        }

        public TdsSession(TcpClient client, string database)
        {
            _client = client;
            _stream = client.GetStream();
            _db = new SqliteConnection("Data Source=" + database);
            _out = new BinaryWriter(_buffer, Encoding.Unicode);
        }

        public void Run()
        {
            try
            {
                _db.Open();
                byte type, status;
                byte[] message;
                while ((message = ReadMessage(out type, out status)) != null)
                {
                    // A reset-connection flag is only acknowledged here. SQL Server also resets
                    // the session's state, while this session keeps its SQLite connection and any
                    // open transaction as they were.
                    if ((status & 0x18) != 0)
                        EnvChange(18, new byte[] { 0 }, new byte[] { 0 });
                    if (type == PreLogin)
                        WritePreLogin();
                    else if (type == Login7)
                        WriteLogin();
                    else if (type == SqlBatch)
                        RunBatch(message);
                    else if (type == Rpc)
                        RunProcedure(message);
                    else if (type == TransactionManager)
                        RunTransactionRequest(message);
                    else if (type == Attention)
                        WriteDone(0xFD, new Done { Status = DoneAttention });
                    else
                        throw new InvalidDataException("unknown TDS message type " + type);
                    Send();
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }
            finally
            {
                _db.Dispose();
                _client.Close();
            }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = status = 0;
            do
            {
                if (!ReadFully(header))
                    return null;
                type = header[0];
                status |= header[1];
                byte[] data = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(data))
                    return null;
                message.Write(data, 0, data.Length);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        bool ReadFully(byte[] data)
        {
            for (int read = 0, n; read < data.Length; read += n)
            {
                n = _stream.Read(data, read, data.Length - read);
                if (n == 0)
                    return false;
            }
            return true;
        }

        /// <summary>Sends what was written as tabular-result packets of at most 4096 bytes.</summary>
        void Send()
        {
            byte[] data = _buffer.ToArray();
            _buffer.SetLength(0);
            byte packetId = 1;
            int offset = 0;
            do
            {
                int length = Math.Min(4096 - 8, data.Length - offset);
                bool last = offset + length == data.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, length);
                _stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < data.Length);
        }

        void WritePreLogin()
        {
            // options: version, encryption (not supported), instance (ok), MARS (off)
            byte[][] options = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                _out.Write((byte)(i == 3 ? 4 : i));
                _out.Write((byte)(offset >> 8));
                _out.Write((byte)offset);
                _out.Write((byte)0);
                _out.Write((byte)options[i].Length);
                offset += options[i].Length;
            }
            _out.Write((byte)0xFF);
            foreach (byte[] option in options)
                _out.Write(option);
        }

        /// <summary>
        /// Any login is accepted without checking the user name or password, unlike SQL Server,
        /// which rejects a login it cannot authenticate with an error.
        /// </summary>
        void WriteLogin()
        {
            EnvChange(1, BVarChar("master"), BVarChar("master"));
            EnvChange(7, BVarByte(Collation), new byte[] { 0 });
            byte[] program = BVarChar("SQL Server stand-in");
            _out.Write((byte)0xAD);
            _out.Write((ushort)(1 + 4 + program.Length + 4));
            _out.Write((byte)1);
            _out.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            _out.Write(program);
            _out.Write(new byte[] { 11, 0, 0x0C, 0x38 });
            EnvChange(4, BVarChar("4096"), BVarChar("4096"));
            WriteDone(0xFD, new Done());
        }

        void RunTransactionRequest(byte[] message)
        {
            int pos = (int)BitConverter.ToUInt32(message, 0);
            ushort request = BitConverter.ToUInt16(message, pos);
            byte[] none = { 0 };
            try
            {
                if (request == 5)
                {
                    Execute("BEGIN");
                    _transaction = ++_lastTransaction;
                    EnvChange(8, BVarByte(BitConverter.GetBytes(_transaction)), none);
                }
                else if (request == 7 || request == 8)
                {
                    Execute(request == 7 ? "COMMIT" : "ROLLBACK");
                    EnvChange((byte)(request == 7 ? 9 : 10), none, BVarByte(BitConverter.GetBytes(_transaction)));
                    _transaction = 0;
                }
                else
                    throw new NotSupportedException("transaction request " + request + " is not supported");
                WriteDone(0xFD, new Done());
            }
            catch (Exception e)
            {
                WriteError(e.Message);
                WriteDone(0xFD, new Done { Status = DoneError });
            }
        }

        void Execute(string sql)
        {
            using (SqliteCommand command = new SqliteCommand(sql, _db))
                command.ExecuteNonQuery();
        }

        void RunBatch(byte[] message)
        {
            int pos = (int)BitConverter.ToUInt32(message, 0);
            string sql = Encoding.Unicode.GetString(message, pos, message.Length - pos);
            List<Done> dones = new List<Done>();
            using (SqliteCommand command = new SqliteCommand(sql, _db))
                RunCommand(command, dones);
            WriteDones(0xFD, dones);
        }

        void RunProcedure(byte[] message)
        {
            int pos = (int)BitConverter.ToUInt32(message, 0);
            List<Done> dones = new List<Done>();
            List<KeyValuePair<string, TypeInfo>> outputs = new List<KeyValuePair<string, TypeInfo>>();
            Dictionary<string, object> firstRow = null;
            try
            {
                int nameLength = BitConverter.ToUInt16(message, pos);
                // SQL Server also accepts a procedure named by a well-known id. SqlClient does
                // this for sp_executesql when a text command has parameters; here such a call ends
                // in an error.
                if (nameLength == 0xFFFF)
                    throw new NotSupportedException("procedures called by id are not supported");
                string name = Encoding.Unicode.GetString(message, pos + 2, nameLength * 2);
                pos += 2 + nameLength * 2 + 2;
                using (SqliteCommand command = new SqliteCommand(ProcedureBody(name), _db))
                {
                    while (pos < message.Length)
                    {
                        string parameter = Encoding.Unicode.GetString(message, pos + 1, message[pos] * 2);
                        pos += 1 + message[pos] * 2;
                        bool output = (message[pos++] & 0x01) != 0;
                        TypeInfo type = ReadTypeInfo(message, ref pos);
                        command.Parameters.AddWithValue(parameter, ReadValue(type, message, ref pos) ?? DBNull.Value);
                        if (output)
                            outputs.Add(new KeyValuePair<string, TypeInfo>(parameter, type));
                    }
                    firstRow = RunCommand(command, dones);
                }
            }
            catch (Exception e)
            {
                WriteError(e.Message);
                dones.Add(new Done { Status = DoneError });
            }
            for (int i = 0; i < dones.Count; i++)
                dones[i].Status |= DoneMore;
            WriteDones(0xFF, dones);
            _out.Write((byte)0x79);
            _out.Write(0);
            // Unlike SQL Server, where a procedure sets its output parameters itself, each output
            // value here is taken from the first row of the first result set. It is the column
            // named like the parameter less its '@', in any case, or null when there is no such
            // row or column. In the example, @name gets the name of the first row that richest
            // returns.
            for (int i = 0; i < outputs.Count; i++)
            {
                object value = null;
                string column = outputs[i].Key.TrimStart('@');
                if (firstRow != null && firstRow.ContainsKey(column))
                    value = firstRow[column];
                _out.Write((byte)0xAC);
                _out.Write((ushort)i);
                _out.Write(BVarChar(outputs[i].Key));
                _out.Write((byte)0x01);
                _out.Write(0u);
                _out.Write((ushort)0);
                _out.Write(outputs[i].Value.Raw);
                WriteValue(outputs[i].Value, value);
            }
            WriteDone(0xFE, new Done());
        }

        string ProcedureBody(string name)
        {
            using (SqliteCommand command = new SqliteCommand("SELECT body FROM procedures WHERE name = @name", _db))
            {
                command.Parameters.AddWithValue("@name", name);
                object body = command.ExecuteScalar();
                if (body == null)
                    throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
                return body.ToString();
            }
        }

        /// <summary>
        /// Runs a command and writes its result sets; adds a completion for each to dones, and one
        /// for the rows it changed. Returns the first row of the first result set by column name.
        /// </summary>
        Dictionary<string, object> RunCommand(SqliteCommand command, List<Done> dones)
        {
            Dictionary<string, object> firstRow = null;
            try
            {
                bool selected = false;
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0)
                            continue;
                        selected = true;
                        List<object[]> rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                        if (firstRow == null && rows.Count > 0)
                        {
                            firstRow = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                            for (int i = 0; i < reader.FieldCount; i++)
                                firstRow[reader.GetName(i)] = rows[0][i];
                        }
                        WriteResultSet(reader, rows);
                        dones.Add(new Done { Status = DoneCount, Command = SelectCommand, Count = rows.Count });
                    } while (reader.NextResult());
                    reader.Close();
                    if (!selected && reader.RecordsAffected >= 0)
                        dones.Add(new Done { Status = DoneCount, Count = reader.RecordsAffected });
                }
            }
            catch (SqliteException e)
            {
                WriteError(e.Message);
                dones.Add(new Done { Status = DoneError });
            }
            return firstRow;
        }

        void WriteResultSet(SqliteDataReader reader, List<object[]> rows)
        {
            TypeInfo[] types = new TypeInfo[reader.FieldCount];
            _out.Write((byte)0x81);
            _out.Write((ushort)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                // Column types come from the values rather than from the declared column types
                // that SQL Server reports. A result set with no rows therefore sends every column
                // as nvarchar(max).
                types[i] = ColumnType(rows, i);
                _out.Write(0u);
                _out.Write((ushort)0x0001);
                _out.Write(types[i].Raw);
                _out.Write(BVarChar(reader.GetName(i)));
            }
            foreach (object[] row in rows)
            {
                _out.Write((byte)0xD1);
                for (int i = 0; i < types.Length; i++)
                    WriteValue(types[i], row[i]);
            }
        }

        /// <summary>A column is typed from its values: integer, real, or else text (null alone is text).</summary>
        static TypeInfo ColumnType(List<object[]> rows, int column)
        {
            bool integer = true, real = true, any = false;
            foreach (object[] row in rows)
            {
                object value = row[column];
                if (value == null || value is DBNull)
                    continue;
                any = true;
                bool isInteger = value is long || value is int || value is short || value is byte || value is bool;
                integer &= isInteger;
                real &= isInteger || value is double || value is float || value is decimal;
            }
            if (any && integer)
                return new TypeInfo { Type = IntN, MaxLength = 8, Raw = new byte[] { IntN, 8 } };
            if (any && real)
                return new TypeInfo { Type = FloatN, MaxLength = 8, Raw = new byte[] { FloatN, 8 } };
            byte[] raw = { NVarChar, 0xFF, 0xFF, 0, 0, 0, 0, 0 };
            Array.Copy(Collation, 0, raw, 3, 5);
            return new TypeInfo { Type = NVarChar, MaxLength = 0xFFFF, Raw = raw };
        }

        static TypeInfo ReadTypeInfo(byte[] message, ref int pos)
        {
            int start = pos;
            TypeInfo type = new TypeInfo { Type = message[pos++] };
            if (type.Type == IntN || type.Type == BitN || type.Type == FloatN)
                type.MaxLength = message[pos++];
            else if (IsString(type.Type))
            {
                type.MaxLength = BitConverter.ToUInt16(message, pos);
                pos += 2 + 5;
            }
            else
                throw new NotSupportedException("parameter type 0x" + type.Type.ToString("X2") + " is not supported");
            type.Raw = new byte[pos - start];
            Array.Copy(message, start, type.Raw, 0, type.Raw.Length);
            return type;
        }

        static bool IsString(byte type)
        {
            return type == NVarChar || type == NChar || type == VarChar || type == Char;
        }

        static Encoding TextEncoding(byte type)
        {
            return type == NVarChar || type == NChar ? Encoding.Unicode : Encoding.GetEncoding(1252);
        }

        static object ReadValue(TypeInfo type, byte[] message, ref int pos)
        {
            if (!IsString(type.Type))
            {
                int length = message[pos++];
                pos += length;
                if (length == 0)
                    return null;
                if (type.Type == FloatN)
                    return length == 4 ? BitConverter.ToSingle(message, pos - 4) : BitConverter.ToDouble(message, pos - 8);
                long value = 0;
                for (int i = length - 1; i >= 0; i--)
                    value = value << 8 | message[pos - length + i];
                return length < 8 ? (value << (64 - 8 * length)) >> (64 - 8 * length) : value;
            }
            MemoryStream text = new MemoryStream();
            if (type.MaxLength != 0xFFFF)
            {
                int length = BitConverter.ToUInt16(message, pos);
                pos += 2;
                if (length == 0xFFFF)
                    return null;
                text.Write(message, pos, length);
                pos += length;
            }
            else
            {
                ulong total = BitConverter.ToUInt64(message, pos);
                pos += 8;
                if (total == ulong.MaxValue)
                    return null;
                for (int chunk; (chunk = (int)BitConverter.ToUInt32(message, pos)) != 0; pos += chunk)
                {
                    pos += 4;
                    text.Write(message, pos, chunk);
                }
                pos += 4;
            }
            return TextEncoding(type.Type).GetString(text.ToArray());
        }

        void WriteValue(TypeInfo type, object value)
        {
            bool isNull = value == null || value is DBNull;
            if (!IsString(type.Type))
            {
                if (isNull)
                {
                    _out.Write((byte)0);
                    return;
                }
                _out.Write((byte)type.MaxLength);
                if (type.Type == FloatN && type.MaxLength == 4)
                    _out.Write(Convert.ToSingle(value, CultureInfo.InvariantCulture));
                else if (type.Type == FloatN)
                    _out.Write(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                else
                    _out.Write(BitConverter.GetBytes(Convert.ToInt64(value, CultureInfo.InvariantCulture)), 0, type.MaxLength);
                return;
            }
            if (type.MaxLength != 0xFFFF)
            {
                if (isNull)
                {
                    _out.Write((ushort)0xFFFF);
                    return;
                }
                byte[] bytes = TextEncoding(type.Type).GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                int length = Math.Min(bytes.Length, type.MaxLength);
                _out.Write((ushort)length);
                _out.Write(bytes, 0, length);
                return;
            }
            if (isNull)
            {
                _out.Write(ulong.MaxValue);
                return;
            }
            byte[] text = TextEncoding(type.Type).GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
            _out.Write((ulong)text.Length);
            if (text.Length > 0)
            {
                _out.Write((uint)text.Length);
                _out.Write(text);
            }
            _out.Write(0u);
        }

        void WriteError(string message)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            byte[] server = BVarChar("stand-in");
            _out.Write((byte)0xAA);
            _out.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
            _out.Write(50000);
            _out.Write((byte)1);
            _out.Write((byte)16);
            _out.Write((ushort)message.Length);
            _out.Write(text);
            _out.Write(server);
            _out.Write((byte)0);
            _out.Write(1);
        }

        /// <summary>Writes the completions, all but the last with DONE_MORE; none at all is one plain DONE.</summary>
        void WriteDones(byte token, List<Done> dones)
        {
            if (dones.Count == 0)
                dones.Add(new Done());
            for (int i = 0; i < dones.Count; i++)
            {
                if (i < dones.Count - 1)
                    dones[i].Status |= DoneMore;
                WriteDone(token, dones[i]);
            }
        }

        void WriteDone(byte token, Done done)
        {
            _out.Write(token);
            _out.Write(done.Status);
            _out.Write(done.Command);
            _out.Write(done.Count);
        }

        void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            _out.Write((byte)0xE3);
            _out.Write((ushort)(1 + newValue.Length + oldValue.Length));
            _out.Write(type);
            _out.Write(newValue);
            _out.Write(oldValue);
        }

        static byte[] BVarChar(string s)
        {
            byte[] bytes = new byte[1 + s.Length * 2];
            bytes[0] = (byte)s.Length;
            Encoding.Unicode.GetBytes(s, 0, s.Length, bytes, 1);
            return bytes;
        }

        static byte[] BVarByte(byte[] value)
        {
            byte[] bytes = new byte[1 + value.Length];
            bytes[0] = (byte)value.Length;
            value.CopyTo(bytes, 1);
            return bytes;
        }
    }
}
