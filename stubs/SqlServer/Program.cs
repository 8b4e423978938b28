// Stand-in for Microsoft SQL Server, which can't be had here. A small TDS server on 127.0.0.1 (port 1433,
// or the second argument) that loads the SQL script named by its first argument into an in-memory SQLite
// database, runs each SQL batch that a client sends on it and answers with the result sets. Any login
// is accepted and nothing is encrypted; integer, floating and text columns are served.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

var db = new SqliteConnection("Data Source=:memory:");
db.Open();
using (var load = db.CreateCommand())
{
    load.CommandText = File.ReadAllText(args[0]);
    load.ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, args.Length > 1 ? int.Parse(args[1]) : 1433);
listener.Start();
Console.WriteLine("SQL Server stand-in on " + listener.LocalEndpoint + ", data from " + args[0]);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Serve(client)) { IsBackground = true }.Start();
}

void Serve(TcpClient client)
{
    using var stream = client.GetStream();
    try
    {
        while (true)
        {
            var (type, message) = ReadMessage(stream);
            if (type == 0x12)       // PRELOGIN: VERSION 15.0.2000, ENCRYPTION 2 (not supported)
                Send(stream, [0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2]);
            else if (type == 0x10)  // LOGIN7
                Send(stream, Login(message));
            else if (type == 0x01)  // SQL batch
                lock (db) Send(stream, Batch(message));
        }
    }
    catch (IOException) { }    // the client went away (EndOfStreamException included)
}

(int, byte[]) ReadMessage(Stream stream)
{
    var body = new MemoryStream();
    byte[] header = new byte[8];
    do
    {
        stream.ReadExactly(header);
        byte[] data = new byte[(header[2] << 8 | header[3]) - 8];
        stream.ReadExactly(data);
        body.Write(data);
    } while ((header[1] & 1) == 0);
    return (header[0], body.ToArray());
}

void Send(Stream stream, byte[] data)
{
    for (int at = 0; ;)
    {
        int n = Math.Min(4088, data.Length - at);
        bool last = at + n == data.Length;
        stream.Write([0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0]);
        stream.Write(data, at, n);
        at += n;
        if (last) break;
    }
}

// Every LOGIN7 gets a login acknowledgement without any check of the user name or password,
// whereas SQL Server rejects a login with bad credentials.
byte[] Login(byte[] login7)
{
    var w = new BinaryWriter(new MemoryStream());
    string name = "SQL Server stand-in";
    w.Write((byte)0xAD);    // LOGINACK for TDS 7.4
    w.Write((short)(10 + 2 * name.Length));
    w.Write([1, 0x74, 0, 0, 4]);
    BVarChar(w, name);
    w.Write([15, 0, 0x07, 0xD0]);
    string database = Encoding.Unicode.GetString(login7, BitConverter.ToUInt16(login7, 68), 2 * BitConverter.ToUInt16(login7, 70));
    w.Write((byte)0xE3);    // ENVCHANGE: database
    w.Write((short)(3 + 2 * database.Length));
    w.Write((byte)1);
    BVarChar(w, database);
    w.Write((byte)0);
    Done(w, 0, 0);
    return ((MemoryStream)w.BaseStream).ToArray();
}

byte[] Batch(byte[] message)
{
    int headers = BitConverter.ToInt32(message, 0);     // ALL_HEADERS, skipped
    string sql = Encoding.Unicode.GetString(message, headers, message.Length - headers);
    var w = new BinaryWriter(new MemoryStream());
    try
    {
        using var command = db.CreateCommand();
        // The batch runs as SQLite SQL, not Transact-SQL, so a statement that SQL Server accepts
        // may fail here, and the other way round.
        command.CommandText = sql;
        using var reader = command.ExecuteReader();
        long rows = -1;
        do
        {
            if (rows >= 0)
                Done(w, 0x11, rows);    // the statement before this one: count, more results follow
            rows = 0;
            if (reader.FieldCount == 0)
                continue;
            var kinds = new char[reader.FieldCount];
            w.Write((byte)0x81);        // COLMETADATA
            w.Write((short)kinds.Length);
            for (int i = 0; i < kinds.Length; i++)
            {
                string type = reader.GetDataTypeName(i).ToUpperInvariant();
                // Each column is reported as an int, a float or an nvarchar, chosen from the
                // SQLite declared type name, whereas SQL Server reports each column's own type.
                kinds[i] = type.Contains("INT") ? 'i' : type.Contains("CHAR") || type.Contains("TEXT") ? 's' : 'f';
                w.Write(0);
                w.Write((short)1);      // nullable
                if (kinds[i] == 'i') w.Write([0x26, 4]);                        // INTN(4)
                else if (kinds[i] == 'f') w.Write([0x6D, 8]);                   // FLTN(8)
                else w.Write([0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34]); // NVARCHAR(4000), collation
                BVarChar(w, reader.GetName(i));
            }
            for (; reader.Read(); rows++)
            {
                w.Write((byte)0xD1);    // ROW
                for (int i = 0; i < kinds.Length; i++)
                {
                    if (reader.IsDBNull(i))
                        w.Write(kinds[i] == 's' ? [0xFF, 0xFF] : new byte[] { 0 });
                    else if (kinds[i] == 'i')
                    {
                        w.Write((byte)4);
                        w.Write(reader.GetInt32(i));
                    }
                    else if (kinds[i] == 'f')
                    {
                        w.Write((byte)8);
                        w.Write(reader.GetDouble(i));
                    }
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(reader.GetString(i));
                        w.Write((short)text.Length);
                        w.Write(text);
                    }
                }
            }
        } while (reader.NextResult());
        Done(w, 0x10, rows);
    }
    catch (SqliteException e)
    {
        w.Write((byte)0xAA);            // ERROR, then DONE with its error bit
        w.Write((short)(14 + 2 * e.Message.Length));
        // Every failure gets the same error number, state and class, whereas SQL Server reports
        // its own number and severity for each error.
        w.Write(50000);
        w.Write([1, 16]);
        w.Write((short)e.Message.Length);
        w.Write(Encoding.Unicode.GetBytes(e.Message));
        w.Write([0, 0, 0, 0, 0, 0]);
        Done(w, 0x02, 0);
    }
    return ((MemoryStream)w.BaseStream).ToArray();
}

void BVarChar(BinaryWriter w, string text)
{
    w.Write((byte)text.Length);
    w.Write(Encoding.Unicode.GetBytes(text));
}

void Done(BinaryWriter w, short status, long rows)
{
    w.Write((byte)0xFD);
    w.Write(status);
    w.Write((short)0xC1);
    w.Write(rows);
}
