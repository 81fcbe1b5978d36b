using System;
using System.Collections;
using System.IO;
using System.Text;
using NGEmailClient;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    public class EmailClientTests
    {
        [Fact]
        public void EmailDraftCarriesSubjectBodyAndAttachmentAfterItIsDeleted()
        {
            string attachment = Path.Combine(Path.GetTempPath(), "dsl_mail_" + Guid.NewGuid().ToString("N") + ".cfg");
            File.WriteAllText(attachment, "config-bytes");
            // The attachment is deleted straight after the draft is made, so the draft must
            // already hold its content.
            string draft = new EmailClient().CreateDraft(new ArrayList(), "LS2208 - cfg Options", new ArrayList { attachment }, "body text");
            File.Delete(attachment);

            string mail = File.ReadAllText(draft);
            File.Delete(draft);
            // The X-Unsent header makes mail programs open the file as an unsent draft.
            Assert.Contains("X-Unsent: 1", mail);
            Assert.Contains("Subject: LS2208 - cfg Options", mail);
            // The body and the attachment are base64-encoded UTF-8.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("body text")), mail);
            Assert.Contains("filename=\"" + Path.GetFileName(attachment) + "\"", mail);
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("config-bytes")), mail);
        }
    }
}
