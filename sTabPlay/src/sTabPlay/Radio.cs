using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace sTabPlay
{
    /// <summary>
    /// A shoutcast/icecast client. The sound goes through BASS's URL stream; a connection of its own
    /// asks the server for ICY metadata, keeps the icy-* headers as the information lines and sets
    /// Status to each metadata block's text, e.g. StreamTitle='Artist - Song';StreamUrl='...';.
    /// </summary>
    internal class Radio
    {
        private TcpClient client;
        private string _Status = "";
        private string[] _NowPlayingInformation = new string[0];

        public string Status
        {
            get { return _Status; }
        }

        public string[] NowPlayingInformation
        {
            get { return _NowPlayingInformation; }
        }

        public event EventHandler NowPlayingChanged;

        public void Initialize()
        {
            Stop();
        }

        public void Play(string url)
        {
            Uri uri = new Uri(url);
            client = new TcpClient(uri.Host, uri.Port);
            client.ReceiveTimeout = 10000;
            Stream stream = client.GetStream();
            byte[] request = Encoding.ASCII.GetBytes("GET " + uri.PathAndQuery + " HTTP/1.0\r\nHost: " + uri.Authority + "\r\nIcy-MetaData: 1\r\nConnection: close\r\n\r\n");
            stream.Write(request, 0, request.Length);

            // The reply starts with "ICY 200 OK" (shoutcast) or "HTTP/1.x 200 OK" (icecast).
            string status = ReadLine(stream);
            if (status.Split(' ').Length < 2 || status.Split(' ')[1] != "200")
                throw new IOException(url + ": " + status);
            List<string> information = new List<string>();
            int metaInt = 0;
            for (string line = ReadLine(stream); line != ""; line = ReadLine(stream))
            {
                if (line.StartsWith("icy-", StringComparison.OrdinalIgnoreCase))
                {
                    information.Add(line);
                    if (line.StartsWith("icy-metaint:", StringComparison.OrdinalIgnoreCase))
                        metaInt = int.Parse(line.Substring(12).Trim());
                }
            }
            _NowPlayingInformation = information.ToArray();
            client.ReceiveTimeout = 0;

            if (BASS.BassInitialized)
            {
                BASS.StreamFree();
                BASS.Channel = BASS.BASS_StreamCreateURL(url, 0, 0, null, 0);
                BASS.BASS_ChannelPlay(BASS.Channel, false);
            }

            if (metaInt > 0)
            {
                TcpClient reading = client;
                Thread thread = new Thread(() => ReadMetadata(reading, stream, metaInt));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public void Stop()
        {
            if (client != null)
            {
                client.Close();
                client = null;
                BASS.StreamFree();
            }
            _Status = "";
        }

        /// <summary>
        /// After every metaInt bytes of audio comes one byte giving the metadata's length in blocks
        /// of 16 bytes, then the metadata, padded with zeros; a length of 0 means no change.
        /// </summary>
        private void ReadMetadata(TcpClient reading, Stream stream, int metaInt)
        {
            try
            {
                byte[] audio = new byte[metaInt];
                while (reading == client)
                {
                    ReadFully(stream, audio, metaInt);
                    byte[] length = new byte[1];
                    ReadFully(stream, length, 1);
                    if (length[0] == 0) continue;
                    byte[] metadata = new byte[length[0] * 16];
                    ReadFully(stream, metadata, metadata.Length);
                    string text = Encoding.UTF8.GetString(metadata).TrimEnd('\0');
                    if (reading != client) return;
                    _Status = text;
                    if (NowPlayingChanged != null)
                        NowPlayingChanged(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                // Stop closes the connection under the reader; only a server that hangs up is told.
                if (reading == client)
                    Console.WriteLine(ex.Message);
            }
        }

        private static void ReadFully(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new EndOfStreamException();
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0) throw new EndOfStreamException();
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }
    }
}
