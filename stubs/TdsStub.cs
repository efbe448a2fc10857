// Stand-in for the FCS SQL Server, which can't be had here: a small server of the SQL Server wire
// protocol (TDS 7.4) on 127.0.0.1, with only what frmMain's connection and query need: pre-login
// without encryption, a SQL login checked against the stand-in's own user, and statements sent as
// RPC calls of sp_executesql. It hands each statement and its parameters to SQLite
// (Mono.Data.Sqlite), on the table made from fcs-schema.sql and fcs-outofroutereads.csv.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace UAReaderToBeaconAdapter.Stubs
{
    public sealed class TdsStub : IDisposable
    {
        public const string Username = "fcs";
        public const string Password = "fcs";

        const byte bPreLogin = 0x12, bLogin7 = 0x10, bRpc = 0x03, bReply = 0x04;
        static readonly DateTime dtSqlEpoch = new DateTime(1900, 1, 1);
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };    // Latin1_General, LCID 1033

        readonly TcpListener listener;
        readonly SqliteConnection database = new SqliteConnection("Data Source=:memory:");

        public TdsStub(int iPort)
        {
            string sFolder = AppDomain.CurrentDomain.BaseDirectory;
            database.Open();
            using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(sFolder, "fcs-schema.sql")), database))
            {
                cmd.ExecuteNonQuery();
            }
            string[] sLines = File.ReadAllLines(Path.Combine(sFolder, "fcs-outofroutereads.csv"));
            string[] sColumns = sLines[0].Split(',');
            string sInsert = "insert into OutOfRouteReads (" + sLines[0] + ") values (" + string.Join(",", sColumns.Select((s, i) => "@p" + i)) + ")";
            foreach (string sLine in sLines.Skip(1))
            {
                using (SqliteCommand cmd = new SqliteCommand(sInsert, database))
                {
                    string[] values = sLine.Split(',');
                    for (int i = 0; i < values.Length; i++)
                    {
                        cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    }
                    cmd.ExecuteNonQuery();
                }
            }

            listener = new TcpListener(IPAddress.Loopback, iPort);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Talk(client)) { IsBackground = true }.Start();
            }
        }

        void Talk(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte bType;
                    byte[] message;
                    while ((message = ReadMessage(stream, out bType)) != null)
                    {
                        // Pre-login gets the same fixed reply whatever the client sends, always
                        // refusing encryption; SQL Server can negotiate TLS, so a client that
                        // insists on encryption cannot connect here.
                        if (bType == bPreLogin)
                        {
                            // VERSION, ENCRYPTION = not supported (0x02), INSTOPT, MARS, terminator.
                            Send(stream, new byte[] {
                                0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
                                15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 });
                        }
                        else if (bType == bLogin7)
                        {
                            // Only the user name and password of LOGIN7 are checked, against the
                            // fixed pair; the database, packet size and other fields are ignored,
                            // while SQL Server would switch to the requested database and confirm
                            // the packet size.
                            if (Login7Text(message, 40) != Username || DecodePassword(Login7Bytes(message, 44)) != Password)
                            {
                                Send(stream, Concat(Error(18456, "Login failed for user '" + Login7Text(message, 40) + "'."), Done(0xFD, 0x0002, 0)));
                                return;
                            }
                            // ENVCHANGE of the collation, which the client needs to send nvarchar parameters.
                            Send(stream, Concat(new byte[] { 0xE3, 8, 0, 7, 5 }, Collation, new byte[] { 0 }, LoginAck(), Done(0xFD, 0, 0)));
                        }
                        else if (bType == bRpc)
                        {
                            Send(stream, Execute(message));
                        }
                        else
                        {
                            // Any message other than pre-login, login or RPC, such as a plain SQL
                            // batch, gets an error, though SQL Server would run a batch.
                            Send(stream, Concat(Error(4060, "Only RPC requests are served here."), Done(0xFD, 0x0002, 0)));
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        // A message is one or more packets: an 8-byte header (type, status, big-endian length,
        // SPID, packet ID, window) and data, the last one with status bit 0x01 (end of message).
        static byte[] ReadMessage(Stream stream, out byte bType)
        {
            MemoryStream data = new MemoryStream();
            byte[] header = new byte[8];
            bType = 0;
            do
            {
                if (!ReadAll(stream, header, 8))
                {
                    return null;
                }
                bType = header[0];
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadAll(stream, body, body.Length))
                {
                    return null;
                }
                data.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            return data.ToArray();
        }

        static bool ReadAll(Stream stream, byte[] buffer, int iCount)
        {
            int iRead = 0;
            while (iRead < iCount)
            {
                int n = stream.Read(buffer, iRead, iCount - iRead);
                if (n == 0)
                {
                    return false;
                }
                iRead += n;
            }
            return true;
        }

        static void Send(Stream stream, byte[] data)
        {
            // Replies are cut into packets of at most 4096 bytes whatever size the client asked
            // for, and the SPID in each header stays zero, unlike SQL Server, which uses the
            // negotiated size and the session's id.
            const int iMaxData = 4096 - 8;
            int iOffset = 0;
            byte bPacket = 1;
            do
            {
                int iLength = Math.Min(iMaxData, data.Length - iOffset);
                bool bLast = iOffset + iLength == data.Length;
                byte[] packet = new byte[iLength + 8];
                packet[0] = bReply;
                packet[1] = (byte)(bLast ? 0x01 : 0x00);
                packet[2] = (byte)((iLength + 8) >> 8);
                packet[3] = (byte)(iLength + 8);
                packet[6] = bPacket++;
                Buffer.BlockCopy(data, iOffset, packet, 8, iLength);
                stream.Write(packet, 0, packet.Length);
                iOffset += iLength;
            } while (iOffset < data.Length);
        }

        // LOGIN7 keeps each variable field as a little-endian offset and length in characters.
        static byte[] Login7Bytes(byte[] login, int iAt)
        {
            int iOffset = BitConverter.ToUInt16(login, iAt);
            int iLength = BitConverter.ToUInt16(login, iAt + 2) * 2;
            return login.Skip(iOffset).Take(iLength).ToArray();
        }

        static string Login7Text(byte[] login, int iAt)
        {
            return Encoding.Unicode.GetString(Login7Bytes(login, iAt));
        }

        // The protocol sends the password with each byte's nibbles swapped and then XORed with 0xA5.
        static string DecodePassword(byte[] password)
        {
            byte[] plain = password.Select(b => (byte)(((b ^ 0xA5) << 4 | (b ^ 0xA5) >> 4) & 0xFF)).ToArray();
            return Encoding.Unicode.GetString(plain);
        }

        byte[] Execute(byte[] rpc)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(rpc), Encoding.Unicode);
            reader.BaseStream.Position = reader.ReadInt32();    // ALL_HEADERS, led by its total length
            ushort iNameLength = reader.ReadUInt16();
            bool bExecuteSql = iNameLength == 0xFFFF
                ? reader.ReadUInt16() == 10
                : new string(reader.ReadChars(iNameLength)).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase);
            reader.ReadUInt16();                                 // option flags

            List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                string sName = new string(reader.ReadChars(reader.ReadByte()));
                reader.ReadByte();                               // status flags
                byte bTdsType = reader.ReadByte();
                // Parameters of any type other than nvarchar or nchar are refused, where SQL
                // Server accepts every type.
                if (bTdsType != 0xE7 && bTdsType != 0xEF)
                {
                    return Concat(Error(8016, "Only nvarchar parameters are served here."), Done(0xFE, 0x0002, 0));
                }
                reader.ReadUInt16();                             // maximum length
                reader.ReadBytes(5);                             // collation
                ushort iLength = reader.ReadUInt16();
                parameters.Add(new KeyValuePair<string, string>(sName, iLength == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(iLength))));
            }
            if (!bExecuteSql || parameters.Count < 2)
            {
                return Concat(Error(2812, "Only sp_executesql is served here."), Done(0xFE, 0x0002, 0));
            }

            try
            {
                // The statement text goes to SQLite unchanged, so only SQL that SQLite also
                // understands works, not the full T-SQL that SQL Server runs; statements from all
                // connections also run one at a time under this lock.
                lock (database)
                {
                    using (SqliteCommand cmd = new SqliteCommand(parameters[0].Value, database))
                    {
                        foreach (KeyValuePair<string, string> parameter in parameters.Skip(2))
                        {
                            cmd.Parameters.AddWithValue(parameter.Key, AsStoredDateTime(parameter.Value));
                        }
                        using (SqliteDataReader dr = cmd.ExecuteReader())
                        {
                            return Results(dr);
                        }
                    }
                }
            }
            catch (Exception ew)
            {
                // Every failure, whatever its cause, comes back with the same error number and
                // SQLite's message, unlike SQL Server's own numbers and texts.
                return Concat(Error(102, ew.Message), Done(0xFE, 0x0002, 0));
            }
        }

        // SQL Server converts a string compared with a datetime column to datetime first. The table
        // keeps datetimes as SQLite's text "yyyy-MM-dd HH:mm:ss", so a parameter that reads as an
        // ISO 8601 date and time is bound in that form, and the text comparison orders as times.
        static object AsStoredDateTime(string sValue)
        {
            DateTime dt;
            if (sValue == null || !DateTime.TryParseExact(sValue, new[] { "yyyy-MM-ddTHH:mm:ss.FFFK", "yyyy-MM-dd HH:mm:ss.FFF", "yyyy-MM-dd" },
                    CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out dt))
            {
                return sValue;
            }
            return dt.ToString(dt.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        // COLMETADATA, a ROW for each row, then DONEINPROC, RETURNSTATUS and DONEPROC. Columns go out
        // as nullable types: bigint, int and tinyint as INTN, datetime as DATETIMN, the rest as nvarchar.
        static byte[] Results(SqliteDataReader dr)
        {
            MemoryStream data = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(data, Encoding.Unicode);
            writer.Write((byte)0x81);
            writer.Write((ushort)dr.FieldCount);
            for (int i = 0; i < dr.FieldCount; i++)
            {
                writer.Write(0);                                 // user type
                writer.Write((ushort)0x0001);                    // nullable
                Type type = dr.GetFieldType(i);
                // Only whole numbers and DateTime keep a typed column; every other type, floating
                // point and bool included, goes out as nvarchar text, where SQL Server would send
                // the column's own type.
                if (IntSize(type) > 0)
                {
                    writer.Write((byte)0x26);
                    writer.Write((byte)IntSize(type));
                }
                else if (type == typeof(DateTime))
                {
                    writer.Write((byte)0x6F);
                    writer.Write((byte)8);
                }
                else
                {
                    writer.Write((byte)0xE7);
                    writer.Write((ushort)8000);
                    writer.Write(Collation);
                }
                writer.Write((byte)dr.GetName(i).Length);
                writer.Write(dr.GetName(i).ToCharArray());
            }

            long iRows = 0;
            while (dr.Read())
            {
                writer.Write((byte)0xD1);
                for (int i = 0; i < dr.FieldCount; i++)
                {
                    object value = dr.GetValue(i);
                    Type type = dr.GetFieldType(i);
                    if (value is DBNull)
                    {
                        writer.Write(IntSize(type) > 0 || type == typeof(DateTime) ? new byte[] { 0 } : new byte[] { 0xFF, 0xFF });
                    }
                    else if (IntSize(type) > 0)
                    {
                        byte[] bytes = BitConverter.GetBytes(Convert.ToInt64(value)).Take(IntSize(type)).ToArray();
                        writer.Write((byte)bytes.Length);
                        writer.Write(bytes);
                    }
                    else if (type == typeof(DateTime))
                    {
                        DateTime dt = (DateTime)value;
                        writer.Write((byte)8);
                        writer.Write((dt.Date - dtSqlEpoch).Days);
                        writer.Write((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 300 / 1000));
                    }
                    else
                    {
                        string sText = Convert.ToString(value, CultureInfo.InvariantCulture);
                        writer.Write((ushort)(sText.Length * 2));
                        writer.Write(sText.ToCharArray());
                    }
                }
                iRows++;
            }
            writer.Write(Done(0xFF, 0x0011, iRows));
            writer.Write((byte)0x79);
            writer.Write(0);
            writer.Write(Done(0xFE, 0x0000, 0));
            return data.ToArray();
        }

        // The byte size of bigint, int and tinyint as INTN; 0 for any other type.
        static int IntSize(Type type)
        {
            return type == typeof(long) ? 8 : type == typeof(int) ? 4 : type == typeof(byte) ? 1 : 0;
        }

        static byte[] LoginAck()
        {
            byte[] name = Encoding.Unicode.GetBytes("FCS stand-in");
            MemoryStream data = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(data);
            writer.Write((byte)0xAD);
            writer.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            writer.Write((byte)1);                               // interface: SQL
            writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
            writer.Write((byte)(name.Length / 2));
            writer.Write(name);
            writer.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            return data.ToArray();
        }

        static byte[] Error(int iNumber, string sMessage)
        {
            byte[] text = Encoding.Unicode.GetBytes(sMessage);
            byte[] server = Encoding.Unicode.GetBytes("FCS");
            MemoryStream data = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(data);
            writer.Write((byte)0xAA);
            writer.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            writer.Write(iNumber);
            writer.Write((byte)1);                               // state
            writer.Write((byte)16);                              // class: error
            writer.Write((ushort)(text.Length / 2));
            writer.Write(text);
            writer.Write((byte)(server.Length / 2));
            writer.Write(server);
            writer.Write((byte)0);                               // procedure
            writer.Write(1);                                     // line
            return data.ToArray();
        }

        // DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF): status, current command, row count.
        static byte[] Done(byte bToken, ushort iStatus, long iRows)
        {
            return Concat(new[] { bToken }, BitConverter.GetBytes(iStatus), BitConverter.GetBytes((ushort)0xC1), BitConverter.GetBytes(iRows));
        }

        static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(b => b).ToArray();
        }
    }
}
