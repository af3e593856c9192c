// Stand-in for the support mail server (the product's own, which can't be had here): a small SMTP server without
// TLS or sign-in that takes every letter it is sent (HELO/EHLO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT) and keeps
// each one, as it came, in a file of its folder ("*.eml"). The command line in Host/ starts it (README, "Stand-ins");
// the tests start it in their process.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.MailServer;

public sealed class MailServerStandIn : IDisposable
{
    private readonly TcpListener _listener;
    private readonly string _folder;
    private int _count;

    /// <summary>
    /// Listens on the address and port (0: any free port, see Port) until disposed, keeping the letters in the folder.
    /// </summary>
    public MailServerStandIn(IPAddress address, int port, string folder)
    {
        _folder = Directory.CreateDirectory(folder).FullName;
        _listener = new TcpListener(address, port);
        _listener.Start();
        Task.Run(AcceptAsync);
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    private async Task AcceptAsync()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await _listener.AcceptTcpClientAsync();
            }
            catch (Exception e) when (e is SocketException or ObjectDisposedException or InvalidOperationException)
            {
                return;
            }

            _ = Task.Run(() => ServeAsync(client));
        }
    }

    private async Task ServeAsync(TcpClient client)
    {
        using (client)
        {
            try
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.UTF8);
                var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                await writer.WriteLineAsync("220 localhost stand-in mail server");
                while (await reader.ReadLineAsync() is { } line)
                {
                    var command = line.Length >= 4 ? line[..4].ToUpperInvariant() : line.ToUpperInvariant();
                    switch (command)
                    {
                        case "HELO":
                        case "EHLO":
                            await writer.WriteLineAsync("250 localhost");
                            break;
                        case "MAIL":
                        case "RCPT":
                        case "RSET":
                        case "NOOP":
                            await writer.WriteLineAsync("250 OK");
                            break;
                        case "DATA":
                            await writer.WriteLineAsync("354 End the letter with a line holding only \".\"");
                            await KeepLetterAsync(reader);
                            await writer.WriteLineAsync("250 OK, kept");
                            break;
                        case "QUIT":
                            await writer.WriteLineAsync("221 Bye");
                            return;
                        default:
                            await writer.WriteLineAsync("502 Command not implemented");
                            break;
                    }
                }
            }
            catch (IOException)
            {
                // The client went away; the next one is served.
            }
        }
    }

    /// <summary>
    /// Reads the letter up to its closing "." line, undoing the doubled dots at the lines' start, into a new file.
    /// </summary>
    private async Task KeepLetterAsync(StreamReader reader)
    {
        var letter = new StringBuilder();
        while (await reader.ReadLineAsync() is { } line && line != ".")
        {
            letter.Append(line.StartsWith("..") ? line[1..] : line).Append("\r\n");
        }

        var name = $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Interlocked.Increment(ref _count)}.eml";
        await File.WriteAllTextAsync(Path.Combine(_folder, name), letter.ToString());
    }

    public void Dispose() => _listener.Stop();
}
