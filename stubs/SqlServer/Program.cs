// Stand-in for SQL Server, for running WelbeTia where no SQL Server exists. It listens on
// 127.0.0.1 and speaks just enough TDS for System.Data.SqlClient: PRELOGIN (no encryption),
// LOGIN7 with a SQL login, and SQL batches. Each database is a folder of the data folder, with an
// optional "version" file (what SpVersion answers) and a "journal.sql" file that gets every other
// batch it runs.
//
// Usage: SqlServer.exe <data folder> [port (1433)] [login (sa)] [password (empty)]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    internal static class Program
    {
        static string DataFolder, Login, Password;
        static int Connections;
        static readonly object JournalLock = new object();

        static void Main(string[] args)
        {
            DataFolder = Path.GetFullPath(args[0]);
            int Port = args.Length > 1 ? int.Parse(args[1]) : 1433;
            Login = args.Length > 2 ? args[2] : "sa";
            Password = args.Length > 3 ? args[3] : "";

            TcpListener Listener = new TcpListener(IPAddress.Loopback, Port);
            Listener.Start();
            Console.WriteLine("Listening on 127.0.0.1," + Port + " with databases from " + DataFolder);

            while (true)
            {
                TcpClient Client = Listener.AcceptTcpClient();
                int Id = Interlocked.Increment(ref Connections);
                new Thread(() => Serve(Client, Id)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient Client, int Id)
        {
            using (Client)
            using (NetworkStream Stream = Client.GetStream())
            {
                Session State = new Session { Id = Id, Stream = Stream, Database = "master" };
                try
                {
                    byte Type;
                    byte[] Message;
                    while ((Message = Read(Stream, out Type)) != null)
                    {
                        if (Type == 0x12)
                            State.Send(PreLoginAnswer());
                        else if (Type == 0x10)
                            State.LogIn(Message);
                        else if (Type == 0x01)
                            State.Run(Encoding.Unicode.GetString(Message, BitConverter.ToInt32(Message, 0), Message.Length - BitConverter.ToInt32(Message, 0)));
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>Reads one message, joining its packets; null when the client has gone.</summary>
        static byte[] Read(Stream Stream, out byte Type)
        {
            MemoryStream Message = new MemoryStream();
            byte[] Header = new byte[8];
            Type = 0;
            do
            {
                if (!Fill(Stream, Header))
                    return null;
                Type = Header[0];
                byte[] Body = new byte[(Header[2] << 8 | Header[3]) - 8];
                if (!Fill(Stream, Body))
                    return null;
                Message.Write(Body, 0, Body.Length);
            } while ((Header[1] & 0x01) == 0);
            return Message.ToArray();
        }

        static bool Fill(Stream Stream, byte[] Buffer)
        {
            for (int Done = 0, Count; Done < Buffer.Length; Done += Count)
                if ((Count = Stream.Read(Buffer, Done, Buffer.Length - Done)) == 0)
                    return false;
            return true;
        }

        static byte[] PreLoginAnswer()
        {
            // VERSION (offset 11, 6 bytes), ENCRYPTION (offset 17, 1 byte: not supported), end.
            return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 10, 0, 0, 0, 0, 0, 0x02 };
        }

        static string Field(byte[] Login7, int At)
        {
            return Encoding.Unicode.GetString(Login7, BitConverter.ToUInt16(Login7, At), BitConverter.ToUInt16(Login7, At + 2) * 2);
        }

        internal static byte[] Done(ushort Status, long Rows)
        {
            return Token(0xFD, BitConverter.GetBytes(Status), new byte[2], BitConverter.GetBytes(Rows));
        }

        static byte[] Token(byte Type, params byte[][] Parts)
        {
            return new[] { new[] { Type } }.Concat(Parts).SelectMany(p => p).ToArray();
        }

        static byte[] WithLength(byte Type, params byte[][] Parts)
        {
            byte[] Body = Parts.SelectMany(p => p).ToArray();
            return Token(Type, BitConverter.GetBytes((ushort)Body.Length), Body);
        }

        static byte[] BText(string Text)
        {
            return new[] { (byte)Text.Length }.Concat(Encoding.Unicode.GetBytes(Text)).ToArray();
        }

        static byte[] UsText(string Text)
        {
            return BitConverter.GetBytes((ushort)Text.Length).Concat(Encoding.Unicode.GetBytes(Text)).ToArray();
        }

        /// <summary>ERROR (class above 10) or INFO token.</summary>
        internal static byte[] Message(int Number, byte Class, byte State, string Text)
        {
            return WithLength(Class > 10 ? (byte)0xAA : (byte)0xAB, BitConverter.GetBytes(Number), new[] { State, Class },
                UsText(Text), BText("WELBETIA-SQL"), BText(""), BitConverter.GetBytes(1));
        }

        static byte[] DatabaseChange(string NewName, string OldName)
        {
            return WithLength(0xE3, new byte[] { 1 }, BText(NewName), BText(OldName));
        }

        /// <summary>One nvarchar column and its rows, then DONE with the count.</summary>
        static byte[] Rows(string Column, IList<string> Values)
        {
            byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
            byte[] Metadata = Token(0x81, BitConverter.GetBytes((ushort)1), new byte[4], new byte[] { 0x01, 0x00, 0xE7 },
                BitConverter.GetBytes((ushort)512), Collation, BText(Column));
            IEnumerable<byte> Answer = Metadata;
            foreach (string Value in Values)
                Answer = Answer.Concat(Token(0xD1, BitConverter.GetBytes((ushort)(Value.Length * 2)), Encoding.Unicode.GetBytes(Value)));
            return Answer.Concat(Done(0x10, Values.Count)).ToArray();
        }

        sealed class Session
        {
            public int Id;
            public Stream Stream;
            public string Database;

            string Folder(string Name) { return Path.Combine(DataFolder, Name); }

            public void Send(byte[] Payload)
            {
                for (int At = 0; At < Payload.Length; At += 4088)
                {
                    int Size = Math.Min(4088, Payload.Length - At);
                    byte[] Packet = new byte[Size + 8];
                    Packet[0] = 0x04;
                    Packet[1] = (byte)(At + Size >= Payload.Length ? 1 : 0);
                    Packet[2] = (byte)((Size + 8) >> 8);
                    Packet[3] = (byte)(Size + 8);
                    Array.Copy(Payload, At, Packet, 8, Size);
                    Stream.Write(Packet, 0, Packet.Length);
                }
            }

            public void LogIn(byte[] Login7)
            {
                string User = Field(Login7, 40);
                byte[] Hidden = Login7.Skip(BitConverter.ToUInt16(Login7, 44)).Take(BitConverter.ToUInt16(Login7, 46) * 2)
                    .Select(b => (byte)((b ^ 0xA5) << 4 & 0xF0 | (b ^ 0xA5) >> 4)).ToArray();
                string Requested = Field(Login7, 68);

                if (User != Login || Encoding.Unicode.GetString(Hidden) != Password)
                {
                    Send(Message(18456, 14, 1, "Login failed for user '" + User + "'.").Concat(Done(0x02, 0)).ToArray());
                    return;
                }
                if (Requested.Length > 0 && !Directory.Exists(Folder(Requested)))
                {
                    Send(Message(4060, 11, 1, "Cannot open database \"" + Requested + "\" requested by the login. The login failed.").Concat(Done(0x02, 0)).ToArray());
                    return;
                }
                if (Requested.Length > 0)
                    Database = Requested;

                byte[] Ack = WithLength(0xAD, new byte[] { 1, 0x74, 0x00, 0x00, 0x04 }, BText("Microsoft SQL Server"), new byte[] { 10, 50, 0, 0 });
                Send(DatabaseChange(Database, "master").Concat(Ack).Concat(Done(0, 0)).ToArray());
            }

            public void Run(string Batch)
            {
                string Text = Batch.Trim();
                Match Use = Regex.Match(Text, @"^use\s+\[?(.*?)\]?;?$", RegexOptions.IgnoreCase);

                if (Text.IndexOf("master..sysdatabases", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    Send(Rows("name", Directory.GetDirectories(DataFolder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList()));
                }
                else if (Use.Success)
                {
                    string Name = Use.Groups[1].Value.Replace("]]", "]");
                    if (!Directory.Exists(Folder(Name)))
                    {
                        Send(Message(911, 16, 1, "Database '" + Name + "' does not exist. Make sure that the name is entered correctly.").Concat(Done(0x02, 0)).ToArray());
                        return;
                    }
                    Send(DatabaseChange(Name, Database).Concat(Message(5701, 0, 1, "Changed database context to '" + Name + "'.")).Concat(Done(0, 0)).ToArray());
                    Database = Name;
                }
                else if (String.Compare(Text, "SpVersion", true) == 0)
                {
                    string VersionFile = Path.Combine(Folder(Database), "version");
                    if (File.Exists(VersionFile))
                        Send(Rows("Version", new[] { File.ReadAllText(VersionFile).Trim() }));
                    else
                        Send(Message(2812, 16, 62, "Could not find stored procedure 'SpVersion'.").Concat(Done(0x02, 0)).ToArray());
                }
                else
                {
                    lock (JournalLock)
                        File.AppendAllText(Path.Combine(Folder(Database), "journal.sql"), "-- connection " + Id + Environment.NewLine + Batch + Environment.NewLine + "GO" + Environment.NewLine);

                    // PRINT and RAISERROR statements answer in the order they stand in the batch.
                    IEnumerable<byte> Answer = new byte[0];
                    bool Failed = false;
                    foreach (Match Statement in Regex.Matches(Batch, @"\b(PRINT|RAISERROR)\s*\(?\s*N?'((?:[^']|'')*)'(?:\s*,\s*(\d+)\s*,\s*(\d+))?", RegexOptions.IgnoreCase))
                    {
                        string Said = Statement.Groups[2].Value.Replace("''", "'");
                        if (Statement.Groups[1].Value.ToUpperInvariant() == "PRINT")
                            Answer = Answer.Concat(Message(0, 0, 1, Said));
                        else
                        {
                            byte Severity = byte.Parse(Statement.Groups[3].Success ? Statement.Groups[3].Value : "16");
                            Answer = Answer.Concat(Message(50000, Severity, byte.Parse(Statement.Groups[4].Success ? Statement.Groups[4].Value : "1"), Said));
                            Failed |= Severity > 10;
                        }
                    }
                    Send(Answer.Concat(Done(Failed ? (ushort)0x02 : (ushort)0, 0)).ToArray());
                }
            }
        }
    }
}
