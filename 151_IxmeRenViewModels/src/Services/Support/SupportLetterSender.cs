using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using IxmeRen.AppEnvironment;
using IxmeRen.SettingsProviders.Models;
using IxmeRen.SettingsProviders.Providers;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace IxmeRen.ViewModels.Services.Support;

/// <summary>
/// Sends the letters of the support and promotion pages by e-mail: from the program's address to support's, answered
/// to the user's, through the mail server of the embedded mail settings (SettingsProvider.GetMailSettings; its
/// ClientHost is "host" or "host:port").
/// </summary>
public class SupportLetterSender
{
    private static readonly Regex EmailRegex = new(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

    private readonly MailSettings _settings;

    public SupportLetterSender(MailSettings settings = null)
    {
        _settings = settings;
    }

    public static bool IsEmail(string address) => EmailRegex.IsMatch(address ?? string.Empty);

    /// <summary>
    /// Sends the letter with the files attached; the program's version and system close its text. Throws when the
    /// mail server can't be reached or refuses the letter.
    /// </summary>
    public async Task SendAsync(string userEmail, string subject, string text, IEnumerable<string> attachments)
    {
        var settings = _settings ?? SettingsProvider.GetMailSettings();
        var message = new MimeMessage();
        message.From.Add(MailboxAddress.Parse(settings.SenderEmail));
        message.To.Add(MailboxAddress.Parse(settings.SupportEmail));
        message.ReplyTo.Add(MailboxAddress.Parse(userEmail));
        message.Subject = subject;

        var body = new BodyBuilder
        {
            TextBody = $"{text}{Environment.NewLine}{Environment.NewLine}From: {userEmail}{Environment.NewLine}" +
                       $"IxmeRen {IxmeRenEnvironment.AppVersion}, {Environment.OSVersion}"
        };
        foreach (var path in attachments)
        {
            // The log file is still open for writing by the program's logger.
            using var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using var content = new MemoryStream();
            await file.CopyToAsync(content);
            body.Attachments.Add(Path.GetFileName(path), content.ToArray());
        }

        message.Body = body.ToMessageBody();

        var hostAndPort = settings.ClientHost.Split(':');
        using var client = new SmtpClient();
        await client.ConnectAsync(hostAndPort[0], hostAndPort.Length > 1 ? int.Parse(hostAndPort[1]) : 0,
            SecureSocketOptions.Auto);
        if (client.Capabilities.HasFlag(SmtpCapabilities.Authentication) &&
            !string.IsNullOrEmpty(settings.SenderEmailPassword))
        {
            await client.AuthenticateAsync(settings.SenderEmail, settings.SenderEmailPassword);
        }

        await client.SendAsync(message);
        await client.DisconnectAsync(true);
    }
}
