// Stand-in for SQL Server, written for this project: no SQL Server runs on its machines. It
// speaks just enough TDS for a client to log in (PRELOGIN without encryption, then LOGIN7) and
// accepts the login only when the user and password sent are the ones it was started with.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class TdsStandIn
    {
        private const byte PRELOGIN = 0x12;
        private const byte LOGIN7 = 0x10;
        private const byte REPLY = 0x04;

        private readonly TcpListener listener;
        private readonly string user;
        private readonly string password;

        public TdsStandIn(int port, string user, string password)
        {
            listener = new TcpListener(IPAddress.IPv6Any, port);
            listener.Server.DualMode = true;
            this.user = user;
            this.password = password;
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Uso: SqlServerStandIn.exe <usuario> <contraseña> [puerto]");
                return;
            }
            int port = args.Length > 2 ? int.Parse(args[2]) : 1433;
            new TdsStandIn(port, args[0], args[1]).Start();
            Console.WriteLine("Escuchando en el puerto " + port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        if (type == PRELOGIN)
                        {
                            WritePacket(stream, PreloginReply());
                        }
                        else if (type == LOGIN7)
                        {
                            // Only the user name and password decide the login here, whereas SQL
                            // Server also checks the requested database and refuses the login if
                            // that database cannot be opened.
                            bool accepted = LoginMatches(message);
                            WritePacket(stream, accepted ? LoginAck(message) : LoginError());
                            if (!accepted)
                            {
                                return;
                            }
                        }
                        else
                        {
                            // Any other message, such as a SQL batch, gets only an empty DONE
                            // here, so no statement runs and no rows come back, unlike SQL Server,
                            // which executes the batch and returns its results.
                            WritePacket(stream, Done(0));
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Reads the packets of one message (up to the one marked end of message); null at the end
        /// of the stream.
        /// </summary>
        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            type = 0;
            while (true)
            {
                var header = ReadExactly(stream, 8);
                if (header == null)
                {
                    return null;
                }
                type = header[0];
                int length = (header[2] << 8) | header[3];
                var body = ReadExactly(stream, length - 8);
                if (body == null)
                {
                    return null;
                }
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                {
                    return message.ToArray();
                }
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }

        private static void WritePacket(Stream stream, byte[] payload)
        {
            var packet = new byte[payload.Length + 8];
            packet[0] = REPLY;
            packet[1] = 0x01;
            packet[2] = (byte)(packet.Length >> 8);
            packet[3] = (byte)packet.Length;
            packet[6] = 1;
            Array.Copy(payload, 0, packet, 8, payload.Length);
            stream.Write(packet, 0, packet.Length);
            stream.Flush();
        }

        /// <summary>
        /// Options VERSION, ENCRYPTION (not supported), INSTOPT (instance matched) and MARS (off).
        /// </summary>
        private static byte[] PreloginReply()
        {
            var options = new List<KeyValuePair<byte, byte[]>>
            {
                new KeyValuePair<byte, byte[]>(0x00, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
                new KeyValuePair<byte, byte[]>(0x01, new byte[] { 0x02 }),
                new KeyValuePair<byte, byte[]>(0x02, new byte[] { 0x00 }),
                new KeyValuePair<byte, byte[]>(0x04, new byte[] { 0x00 })
            };
            var reply = new MemoryStream();
            int offset = options.Count * 5 + 1;
            foreach (var option in options)
            {
                reply.Write(new[] { option.Key, (byte)(offset >> 8), (byte)offset, (byte)(option.Value.Length >> 8), (byte)option.Value.Length }, 0, 5);
                offset += option.Value.Length;
            }
            reply.WriteByte(0xFF);
            foreach (var option in options)
            {
                reply.Write(option.Value, 0, option.Value.Length);
            }
            return reply.ToArray();
        }

        private bool LoginMatches(byte[] login)
        {
            string sentUser = LoginString(login, 40, false);
            string sentPassword = LoginString(login, 44, true);
            return sentUser == user && sentPassword == password;
        }

        /// <summary>
        /// A LOGIN7 string: offset and length in characters at the given place; the password's
        /// bytes are stored nibble-swapped and XORed with 0xA5.
        /// </summary>
        private static string LoginString(byte[] login, int place, bool password)
        {
            int offset = BitConverter.ToUInt16(login, place);
            int length = BitConverter.ToUInt16(login, place + 2) * 2;
            var bytes = new byte[length];
            Array.Copy(login, offset, bytes, 0, length);
            if (password)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    int b = bytes[i] ^ 0xA5;
                    bytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                }
            }
            return Encoding.Unicode.GetString(bytes);
        }

        /// <summary>
        /// ENVCHANGE database, collation and packet size, LOGINACK with the client's TDS version,
        /// then DONE.
        /// </summary>
        private static byte[] LoginAck(byte[] login)
        {
            var reply = new MemoryStream();
            // The database reported is always master, whatever the login asked for, whereas SQL
            // Server reports the database the login switched to.
            WriteToken(reply, 0xE3, Concat(new byte[] { 1 }, BVarChar("master"), BVarChar("master")));
            WriteToken(reply, 0xE3, new byte[] { 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 });
            WriteToken(reply, 0xE3, Concat(new byte[] { 4 }, BVarChar("4096"), BVarChar("4096")));
            var version = new[] { login[7], login[6], login[5], login[4] };
            WriteToken(reply, 0xAD, Concat(new byte[] { 1 }, version, BVarChar("SqlServerStandIn"), new byte[] { 15, 0, 0x07, 0xD0 }));
            var done = Done(0);
            reply.Write(done, 0, done.Length);
            return reply.ToArray();
        }

        /// <summary>
        /// ERROR 18456 (login failed), then DONE with its error bit.
        /// </summary>
        private byte[] LoginError()
        {
            var text = Encoding.Unicode.GetBytes("Login failed for user '" + user + "'.");
            var reply = new MemoryStream();
            WriteToken(reply, 0xAA, Concat(BitConverter.GetBytes(18456), new byte[] { 1, 14 },
                BitConverter.GetBytes((ushort)(text.Length / 2)), text, BVarChar("SqlServerStandIn"), BVarChar(""), BitConverter.GetBytes(1)));
            var done = Done(0x0002);
            reply.Write(done, 0, done.Length);
            return reply.ToArray();
        }

        private static byte[] Done(ushort status)
        {
            return Concat(new byte[] { 0xFD }, BitConverter.GetBytes(status), new byte[10]);
        }

        private static void WriteToken(Stream stream, byte token, byte[] data)
        {
            stream.WriteByte(token);
            stream.Write(BitConverter.GetBytes((ushort)data.Length), 0, 2);
            stream.Write(data, 0, data.Length);
        }

        private static byte[] BVarChar(string value)
        {
            return Concat(new[] { (byte)value.Length }, Encoding.Unicode.GetBytes(value));
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var result = new MemoryStream();
            foreach (var part in parts)
            {
                result.Write(part, 0, part.Length);
            }
            return result.ToArray();
        }
    }
}
