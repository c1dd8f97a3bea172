// Stand-in for the Plugin.Messaging package: composing e-mail. No mail can be sent here: the
// stand-in device's messenger keeps each message in Sent and prints it to Output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Plugin.Messaging
{
    public class EmailAttachment
    {
        public EmailAttachment(string filePath, string contentType)
        {
            FilePath = filePath;
            ContentType = contentType;
        }

        public string FilePath { get; }

        public string ContentType { get; }
    }

    public interface IEmailMessage
    {
        IList<string> Recipients { get; }

        string Subject { get; }

        IList<EmailAttachment> Attachments { get; }
    }

    public class EmailMessage : IEmailMessage
    {
        public IList<string> Recipients { get; } = new List<string>();

        public string Subject { get; set; }

        public IList<EmailAttachment> Attachments { get; } = new List<EmailAttachment>();
    }

    public class EmailMessageBuilder
    {
        private readonly EmailMessage _Message = new EmailMessage();

        public EmailMessageBuilder To(string to)
        {
            _Message.Recipients.Add(to);
            return this;
        }

        public EmailMessageBuilder Subject(string subject)
        {
            _Message.Subject = subject;
            return this;
        }

        public EmailMessageBuilder WithAttachment(string filePath, string contentType)
        {
            _Message.Attachments.Add(new EmailAttachment(filePath, contentType));
            return this;
        }

        public IEmailMessage Build()
        {
            return _Message;
        }
    }

    public interface IEmailTask
    {
        bool CanSendEmail { get; }

        bool CanSendEmailAttachments { get; }

        void SendEmail(IEmailMessage email);
    }

    public interface IMessaging
    {
        IEmailTask EmailMessenger { get; }
    }

    /// <summary>
    /// The device's mail composer: records and prints what the app hands it.
    /// </summary>
    public class DeviceEmailTask : IEmailTask
    {
        public bool CanSendEmail { get; set; } = true;

        public bool CanSendEmailAttachments { get; set; } = true;

        public IList<IEmailMessage> Sent { get; } = new List<IEmailMessage>();

        /// <summary>
        /// Where each message is printed; null prints nothing.
        /// </summary>
        public TextWriter Output { get; set; } = Console.Out;

        /// <summary>
        /// CanSendEmail and CanSendEmailAttachments are plain settable flags, true by default, and
        /// this method does not check them, whereas in Plugin.Messaging they come from the device
        /// and SendEmail opens the system composer only when mail can be sent.
        /// </summary>
        public void SendEmail(IEmailMessage email)
        {
            Sent.Add(email);
            Output?.WriteLine("[e-mail] to: {0}; subject: {1}{2}", string.Join(", ", email.Recipients), email.Subject,
                string.Concat(email.Attachments.Select(a => $"; attachment: {a.FilePath} ({a.ContentType})")));
        }
    }

    public class DeviceMessaging : IMessaging
    {
        public IEmailTask EmailMessenger { get; set; } = new DeviceEmailTask();
    }

    public static class CrossMessaging
    {
        public static IMessaging Current { get; set; } = new DeviceMessaging();
    }
}
