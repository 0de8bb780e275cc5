// Stand-in for SQL Server: one client connection. It speaks the part of MS-TDS that
// System.Data.SqlClient uses here (pre-login without encryption, login, RPC calls of stored
// procedures and sp_executesql, SQL batches, transaction begin / commit / rollback) and hands
// each call to PostgreSQL on its own Npgsql connection:
// - a stored procedure runs as the PostgreSQL function of the same name, its input parameters
//   passed by name; a function that returns a set gives a result set, the out columns of any
//   other give the output parameters;
// - a PostgreSQL error goes back as a SQL Server error, so the client throws SqlException.
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn;

sealed class TdsSession(TcpClient client, string postgres)
{
    // Polish_CI_AS: LCID 0x0415 with IgnoreCase, IgnoreKana and IgnoreWidth; code page 1250, in
    // which the client sends varchar values.
    static readonly byte[] Collation = [0x15, 0x04, 0xD0, 0x00, 0x00];
    static readonly Encoding VarChar = Encoding.GetEncoding(1250);
    static readonly Regex Identifier = new("^[a-z_][a-z0-9_]*$");

    const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;

    readonly NetworkStream stream = client.GetStream();
    NpgsqlConnection? pg;
    NpgsqlTransaction? transaction;
    long transactionId;
    int packetSize = 4096;

    public void Run()
    {
        using (client)
        {
            try
            {
                while (ReadMessage(out byte type, out byte status, out byte[] data))
                {
                    // A pooled connection that is opened again asks for its session to be reset.
                    if ((status & 0x08) != 0 && transaction != null)
                    {
                        // Only an open transaction is rolled back on a reset; SQL Server also
                        // clears the rest of the session state, such as temporary tables and SET
                        // options.
                        transaction.Rollback();
                        transaction = null;
                    }
                    Send(Answer(type, data));
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                pg?.Dispose();
            }
        }
    }

    byte[] Answer(byte type, byte[] data)
    {
        var w = new TokenWriter();
        try
        {
            switch (type)
            {
                case 0x12: PreLogin(w); break;
                case 0x10: Login(data, w); break;
                case 0x01: Batch(data, w); break;
                case 0x03: Rpc(data, w); break;
                case 0x0E: Transaction(data, w); break;
                // An attention is only acknowledged and nothing is cancelled, because each request
                // has run to its end before the next message is read.
                case 0x06: w.Done(Done, DoneAttention, 0); break;
                default: throw new NotSupportedException($"TDS message type 0x{type:X2} is not supported");
            }
        }
        catch (Exception e)
        {
            w = new TokenWriter();
            var pgError = e as PostgresException;
            // Any other PostgreSQL error, and any other exception, becomes number 50000, whereas
            // SQL Server reports its own number for each kind of error.
            int number = pgError?.SqlState switch
            {
                "23503" => 547,   // foreign key conflict
                "23505" => 2627,  // unique key violation
                "42883" => 2812,  // no such procedure
                _ => 50000
            };
            w.Error(number, pgError?.MessageText ?? e.Message);
            w.Done(type == 0x03 ? DoneProc : Done, DoneError, 0);
        }
        return w.ToArray();
    }

    static void PreLogin(TokenWriter w)
    {
        // Options VERSION, ENCRYPTION (not supported), INSTOPT and MARS (off), then their data.
        (byte option, byte[] value)[] options =
            [(0x00, [15, 0, 0x07, 0xD0, 0, 0]), (0x01, [0x02]), (0x02, [0x00]), (0x04, [0x00])];
        int offset = options.Length * 5 + 1;
        foreach (var (option, value) in options)
        {
            w.Byte(option);
            w.UShortBigEndian(offset);
            w.UShortBigEndian(value.Length);
            offset += value.Length;
        }
        w.Byte(0xFF);
        foreach (var (_, value) in options)
        {
            w.Bytes(value);
        }
    }

    void Login(byte[] data, TokenWriter w)
    {
        // Only the packet size is read from the login. User name, password and database are not
        // checked, so any login succeeds once PostgreSQL can be reached, unlike SQL Server.
        packetSize = Math.Clamp(BitConverter.ToInt32(data, 8), 512, 32767);
        pg = new NpgsqlConnection(postgres);
        pg.Open();
        w.EnvChange(1, TokenWriter.BVarChar(pg.Database), TokenWriter.BVarChar("master"));
        w.EnvChange(7, TokenWriter.BVarByte(Collation), TokenWriter.BVarByte([]));
        w.EnvChange(4, TokenWriter.BVarChar(packetSize.ToString()), TokenWriter.BVarChar("4096"));
        w.LoginAck();
        w.Done(Done, 0, 0);
    }

    void Batch(byte[] data, TokenWriter w)
    {
        var r = new TdsReader(data);
        r.SkipAllHeaders();
        using var command = new NpgsqlCommand(r.Unicode(r.Remaining / 2), pg);
        ResultSets(command, w, Done);
        w.Done(Done, 0, 0);
    }

    void Rpc(byte[] data, TokenWriter w)
    {
        var r = new TdsReader(data);
        r.SkipAllHeaders();
        int nameLength = r.UShort();
        string procedure = nameLength == 0xFFFF
            ? r.UShort() == 10 ? "sp_executesql" : throw new NotSupportedException("Only procedure id 10 (sp_executesql) is supported")
            : r.Unicode(nameLength);
        r.UShort(); // option flags
        var parameters = new List<RpcParameter>();
        while (r.Remaining > 0 && r.Peek() != 0x80 && r.Peek() != 0xFF)
        {
            parameters.Add(r.Parameter());
        }

        if (procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            // @stmt, @params (the declarations, not needed here), then the values; Npgsql takes
            // the @name placeholders of the statement.
            using var command = new NpgsqlCommand((string?)parameters[0].Value, pg);
            foreach (RpcParameter parameter in parameters.Skip(2))
            {
                command.Parameters.Add(parameter.ToNpgsql(parameter.Name.TrimStart('@')));
            }
            ResultSets(command, w, DoneInProc);
        }
        else
        {
            CallFunction(procedure, parameters, w);
        }
        // The return status is always 0, whereas SQL Server sends the value that the procedure
        // returns.
        w.ReturnStatus(0);
        foreach (RpcParameter parameter in parameters.Where(p => p.ByRef))
        {
            w.ReturnValue(parameters.IndexOf(parameter), parameter);
        }
        w.Done(DoneProc, 0, 0);
    }

    void CallFunction(string procedure, List<RpcParameter> parameters, TokenWriter w)
    {
        // Only the last part of a dotted name is used, lowercased, so a schema given by the client
        // is ignored, unlike SQL Server. A name with characters other than letters, digits and
        // underscore is refused.
        string function = Name(procedure.Split('.')[^1]);
        bool returnsSet;
        var modes = new Dictionary<string, char>();
        using (var describe = new NpgsqlCommand(
            "SELECT proretset, proargnames, proargmodes::text[] FROM pg_proc WHERE proname = $1 AND pg_function_is_visible(oid)", pg))
        {
            describe.Parameters.Add(new NpgsqlParameter { Value = function });
            using var reader = describe.ExecuteReader();
            if (!reader.Read())
            {
                // This reaches the client as error 50000 through Answer, not as 2812, which SQL
                // Server gives for an unknown procedure.
                throw new InvalidOperationException($"Could not find stored procedure '{procedure}'.");
            }
            returnsSet = reader.GetBoolean(0);
            string[] names = reader.IsDBNull(1) ? [] : reader.GetFieldValue<string[]>(1);
            string[]? argumentModes = reader.IsDBNull(2) ? null : reader.GetFieldValue<string[]>(2);
            for (int i = 0; i < names.Length; i++)
            {
                modes[names[i]] = argumentModes == null ? 'i' : argumentModes[i][0];
            }
        }

        using var command = new NpgsqlCommand { Connection = pg };
        var arguments = new List<string>();
        foreach (RpcParameter parameter in parameters)
        {
            string name = Name(parameter.Name.TrimStart('@'));
            // A parameter sent as "default" is left to the function's default; out-only ones are
            // not passed at all.
            if (parameter.Default || (modes.TryGetValue(name, out char mode) && mode == 'o'))
            {
                continue;
            }
            command.Parameters.Add(parameter.ToNpgsql(null));
            arguments.Add($"\"{name}\" => ${command.Parameters.Count}");
        }
        command.CommandText = $"SELECT * FROM \"{function}\"({string.Join(", ", arguments)})";

        if (returnsSet)
        {
            ResultSets(command, w, DoneInProc);
        }
        else if (parameters.Any(p => p.ByRef))
        {
            using var reader = command.ExecuteReader();
            if (reader.Read())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    RpcParameter? output = parameters.FirstOrDefault(p => p.ByRef && p.Name.TrimStart('@').Equals(reader.GetName(i), StringComparison.OrdinalIgnoreCase));
                    if (output != null)
                    {
                        output.Value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    }
                }
            }
        }
        else
        {
            command.ExecuteNonQuery();
        }
    }

    static string Name(string name)
    {
        string lower = name.ToLowerInvariant();
        return Identifier.IsMatch(lower) ? lower : throw new NotSupportedException($"'{name}' is not a plain name");
    }

    static void ResultSets(NpgsqlCommand command, TokenWriter w, byte doneToken)
    {
        using var reader = command.ExecuteReader();
        do
        {
            if (reader.FieldCount == 0)
            {
                continue;
            }
            // Decimal values are sent as float, and any type that SqlType.Of does not name, dates
            // included, is sent as nvarchar(4000) text. The client therefore reads double or
            // string where SQL Server would send its decimal or date types.
            var columns = Enumerable.Range(0, reader.FieldCount).Select(i => SqlType.Of(reader.GetFieldType(i))).ToArray();
            w.ColumnMetadata(columns, Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray());
            long rows = 0;
            while (reader.Read())
            {
                w.Byte(0xD1);
                for (int i = 0; i < columns.Length; i++)
                {
                    w.Value(columns[i], reader.IsDBNull(i) ? null : reader.GetValue(i));
                }
                rows++;
            }
            w.Done(doneToken, DoneMore | DoneCount, rows);
        }
        while (reader.NextResult());
        if (reader.RecordsAffected >= 0)
        {
            w.Done(doneToken, DoneMore | DoneCount, reader.RecordsAffected);
        }
    }

    void Transaction(byte[] data, TokenWriter w)
    {
        var r = new TdsReader(data);
        r.SkipAllHeaders();
        byte[] descriptor = BitConverter.GetBytes(transactionId);
        switch (r.UShort())
        {
            case 5: // TM_BEGIN_XACT
                // The isolation level and name that follow the request type are not read, so the
                // transaction runs at PostgreSQL's default level, while SQL Server applies them.
                transaction = pg!.BeginTransaction();
                descriptor = BitConverter.GetBytes(++transactionId);
                w.EnvChange(8, TokenWriter.BVarByte(descriptor), TokenWriter.BVarByte([]));
                break;
            case 7: // TM_COMMIT_XACT
                // A commit or rollback with no open transaction passes quietly here, while SQL
                // Server answers it with an error.
                transaction?.Commit();
                transaction = null;
                w.EnvChange(9, TokenWriter.BVarByte([]), TokenWriter.BVarByte(descriptor));
                break;
            case 8: // TM_ROLLBACK_XACT
                transaction?.Rollback();
                transaction = null;
                w.EnvChange(10, TokenWriter.BVarByte([]), TokenWriter.BVarByte(descriptor));
                break;
            default:
                throw new NotSupportedException("Only begin, commit and rollback of a transaction are supported");
        }
        w.Done(Done, 0, 0);
    }

    bool ReadMessage(out byte type, out byte status, out byte[] data)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = status = 0;
        do
        {
            try
            {
                stream.ReadExactly(header);
            }
            catch (EndOfStreamException)
            {
                data = [];
                return false;
            }
            type = header[0];
            status |= header[1];
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            stream.ReadExactly(body);
            message.Write(body);
        }
        while ((header[1] & 0x01) == 0);
        data = message.ToArray();
        return true;
    }

    void Send(byte[] payload)
    {
        int offset = 0;
        byte packetId = 1;
        do
        {
            int length = Math.Min(packetSize - 8, payload.Length - offset);
            bool last = offset + length >= payload.Length;
            stream.Write([0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x34, packetId++, 0]);
            stream.Write(payload, offset, length);
            offset += length;
        }
        while (offset < payload.Length);
        stream.Flush();
    }

    /// <summary>One parameter of an RPC call: its TYPE_INFO as sent, and its value.</summary>
    internal sealed class RpcParameter(string name, byte status, SqlType type, byte[] typeInfo)
    {
        public string Name { get; } = name;
        public bool ByRef { get; } = (status & 0x01) != 0;
        public bool Default { get; } = (status & 0x02) != 0;
        public SqlType Type { get; } = type;
        public byte[] TypeInfo { get; } = typeInfo;
        public object? Value { get; set; }

        public NpgsqlParameter ToNpgsql(string? parameterName) => new()
        {
            ParameterName = parameterName ?? "",
            NpgsqlDbType = Type.Code switch
            {
                0x26 => Type.MaxLength switch { 1 or 2 => NpgsqlDbType.Smallint, 4 => NpgsqlDbType.Integer, _ => NpgsqlDbType.Bigint },
                0x68 => NpgsqlDbType.Boolean,
                0x6D => NpgsqlDbType.Double,
                _ => NpgsqlDbType.Text
            },
            Value = Value ?? DBNull.Value
        };
    }

    /// <summary>A TDS data type: its code and maximum length.</summary>
    internal readonly record struct SqlType(byte Code, int MaxLength)
    {
        public bool IsText => Code is 0xA7 or 0xAF or 0xE7 or 0xEF;
        public Encoding Encoding => Code is 0xE7 or 0xEF ? Encoding.Unicode : VarChar;

        /// <summary>The column type for a PostgreSQL value of the given .NET type.</summary>
        public static SqlType Of(Type type) =>
            type == typeof(int) ? new(0x26, 4)
            : type == typeof(short) ? new(0x26, 2)
            : type == typeof(long) ? new(0x26, 8)
            : type == typeof(bool) ? new(0x68, 1)
            : type == typeof(double) || type == typeof(float) || type == typeof(decimal) ? new(0x6D, 8)
            : new(0xE7, 8000);
    }

    sealed class TdsReader(byte[] data)
    {
        int position;

        public int Remaining => data.Length - position;
        public byte Peek() => data[position];
        public byte Byte() => data[position++];
        public int UShort() => BitConverter.ToUInt16(Take(2));

        byte[] Take(int count)
        {
            byte[] bytes = data[position..(position + count)];
            position += count;
            return bytes;
        }

        public string Unicode(int characters) => Encoding.Unicode.GetString(Take(characters * 2));

        public void SkipAllHeaders() => position += BitConverter.ToInt32(data, position);

        public RpcParameter Parameter()
        {
            string name = Unicode(Byte());
            byte status = Byte();
            int start = position;
            byte code = Byte();
            // Only int, bit, float and the char and nchar text families are read as parameters;
            // SQL Server takes many more types, and here any other type fails the whole call.
            int maxLength = code switch
            {
                0x26 or 0x68 or 0x6D => Byte(),
                0xA7 or 0xAF or 0xE7 or 0xEF => UShort(),
                _ => throw new NotSupportedException($"Parameter type 0x{code:X2} is not supported")
            };
            var type = new SqlType(code, maxLength);
            if (type.IsText)
            {
                position += Collation.Length;
            }
            var parameter = new RpcParameter(name, status, type, data[start..position]);
            parameter.Value = type.IsText ? Text(type) : Number(type);
            return parameter;
        }

        object? Number(SqlType type)
        {
            byte[] value = Take(Byte());
            return value.Length switch
            {
                0 => null,
                _ when type.Code == 0x68 => value[0] != 0,
                1 => (short)value[0],
                2 => BitConverter.ToInt16(value),
                4 when type.Code == 0x6D => BitConverter.ToSingle(value),
                4 => BitConverter.ToInt32(value),
                _ when type.Code == 0x6D => BitConverter.ToDouble(value),
                _ => BitConverter.ToInt64(value)
            };
        }

        string? Text(SqlType type)
        {
            if (type.MaxLength != 0xFFFF)
            {
                int length = UShort();
                return length == 0xFFFF ? null : type.Encoding.GetString(Take(length));
            }
            // PLP: total length, then chunks up to one of length 0.
            ulong total = BitConverter.ToUInt64(Take(8));
            if (total == ulong.MaxValue)
            {
                return null;
            }
            var bytes = new MemoryStream();
            for (int chunk = BitConverter.ToInt32(Take(4)); chunk > 0; chunk = BitConverter.ToInt32(Take(4)))
            {
                bytes.Write(Take(chunk));
            }
            return type.Encoding.GetString(bytes.ToArray());
        }
    }

    sealed class TokenWriter
    {
        readonly MemoryStream buffer = new();
        readonly BinaryWriter w;

        public TokenWriter() => w = new BinaryWriter(buffer);

        public byte[] ToArray() => buffer.ToArray();
        public void Byte(byte value) => w.Write(value);
        public void Bytes(byte[] value) => w.Write(value);
        public void UShortBigEndian(int value) => w.Write([(byte)(value >> 8), (byte)value]);

        public static byte[] BVarChar(string value) => [(byte)value.Length, .. Encoding.Unicode.GetBytes(value)];
        public static byte[] BVarByte(byte[] value) => [(byte)value.Length, .. value];

        /// <summary>A token with a USHORT length before its data.</summary>
        void Token(byte token, params byte[][] parts)
        {
            w.Write(token);
            w.Write((ushort)parts.Sum(p => p.Length));
            foreach (byte[] part in parts)
            {
                w.Write(part);
            }
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue) => Token(0xE3, [type], newValue, oldValue);

        public void LoginAck() =>
            Token(0xAD, [0x01, 0x74, 0x00, 0x00, 0x04], BVarChar("SQL Server stand-in"), [15, 0, 0x07, 0xD0]);

        public void Error(int number, string message)
        {
            byte[] text = Encoding.Unicode.GetBytes(message);
            Token(0xAA, BitConverter.GetBytes(number), [1, 16], BitConverter.GetBytes((ushort)message.Length), text,
                BVarChar("standin"), BVarChar(""), BitConverter.GetBytes(1));
        }

        public void Done(byte token, ushort status, long rows)
        {
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(rows);
        }

        public void ReturnStatus(int value)
        {
            w.Write((byte)0x79);
            w.Write(value);
        }

        public void ReturnValue(int ordinal, RpcParameter parameter)
        {
            w.Write((byte)0xAC);
            w.Write((ushort)ordinal);
            w.Write(BVarChar(parameter.Name));
            w.Write((byte)0x01);
            w.Write(0u);
            w.Write((ushort)0x0001);
            w.Write(parameter.TypeInfo);
            Value(parameter.Type, parameter.Value);
        }

        public void ColumnMetadata(SqlType[] columns, string[] names)
        {
            w.Write((byte)0x81);
            w.Write((ushort)columns.Length);
            for (int i = 0; i < columns.Length; i++)
            {
                w.Write(0u);
                w.Write((ushort)0x0001);
                w.Write(columns[i].Code);
                if (columns[i].IsText)
                {
                    w.Write((ushort)columns[i].MaxLength);
                    w.Write(Collation);
                }
                else
                {
                    w.Write((byte)columns[i].MaxLength);
                }
                w.Write(BVarChar(names[i]));
            }
        }

        public void Value(SqlType type, object? value)
        {
            if (type.IsText)
            {
                byte[]? text = value == null ? null : type.Encoding.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture)!);
                if (type.MaxLength == 0xFFFF)
                {
                    w.Write(text == null ? ulong.MaxValue : (ulong)text.Length);
                    if (text != null)
                    {
                        w.Write(text.Length);
                        w.Write(text);
                        w.Write(0);
                    }
                }
                else
                {
                    // Longer text is cut at the declared length, as SQL Server does.
                    w.Write(text == null ? (ushort)0xFFFF : (ushort)Math.Min(text.Length, type.MaxLength));
                    w.Write(text ?? [], 0, text == null ? 0 : Math.Min(text.Length, type.MaxLength));
                }
                return;
            }
            if (value == null)
            {
                w.Write((byte)0);
                return;
            }
            w.Write((byte)type.MaxLength);
            switch (type.Code, type.MaxLength)
            {
                case (0x68, _): w.Write(Convert.ToBoolean(value)); break;
                case (0x6D, 4): w.Write(Convert.ToSingle(value)); break;
                case (0x6D, _): w.Write(Convert.ToDouble(value)); break;
                case (_, 1): w.Write(Convert.ToByte(value)); break;
                case (_, 2): w.Write(Convert.ToInt16(value)); break;
                case (_, 4): w.Write(Convert.ToInt32(value)); break;
                default: w.Write(Convert.ToInt64(value)); break;
            }
        }
    }
}
