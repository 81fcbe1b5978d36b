using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace NGEmailClient
{
    /// <summary>
    /// Hands a message to the local mail client: the message, with its attachments embedded, is
    /// written as an unsent draft (.eml, "X-Unsent: 1") and opened with the program registered
    /// for mail files, where the user completes the recipients and sends it. Nothing is sent over
    /// the network here.
    /// </summary>
    public class EmailClient
    {
        /// <summary>
        /// Composes the draft and opens it in the local mail client. The attachments are read
        /// before this returns, so callers may delete them afterwards.
        /// </summary>
        public void SendEmail(ArrayList recipients, string subject, ArrayList attachments, string body)
        {
            string draft = CreateDraft(recipients, subject, attachments, body);
            try
            {
                Process.Start(new ProcessStartInfo(draft) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Trace.WriteLine("EmailClient: no mail client opened " + draft + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the draft into the temp folder and returns its path.
        /// </summary>
        public string CreateDraft(ArrayList recipients, string subject, ArrayList attachments, string body)
        {
            string boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
            StringBuilder mail = new StringBuilder();
            mail.Append("X-Unsent: 1\r\n");
            if (recipients != null && recipients.Count > 0)
            {
                string[] to = new string[recipients.Count];
                recipients.CopyTo(to);
                mail.Append("To: " + string.Join(", ", to) + "\r\n");
            }
            mail.Append("Subject: " + EncodeHeader(subject ?? string.Empty) + "\r\n");
            mail.Append("MIME-Version: 1.0\r\n");
            mail.Append("Content-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
            mail.Append("--" + boundary + "\r\n");
            mail.Append("Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n");
            mail.Append(Base64Lines(Encoding.UTF8.GetBytes(body ?? string.Empty)));
            if (attachments != null)
            {
                foreach (object attachment in attachments)
                {
                    string file = attachment as string;
                    if (string.IsNullOrEmpty(file) || !File.Exists(file)) continue;
                    string name = EncodeHeader(Path.GetFileName(file));
                    mail.Append("--" + boundary + "\r\n");
                    mail.Append("Content-Type: application/octet-stream; name=\"" + name + "\"\r\n");
                    mail.Append("Content-Transfer-Encoding: base64\r\n");
                    mail.Append("Content-Disposition: attachment; filename=\"" + name + "\"\r\n\r\n");
                    mail.Append(Base64Lines(File.ReadAllBytes(file)));
                }
            }
            mail.Append("--" + boundary + "--\r\n");

            string draft = Path.Combine(Path.GetTempPath(), "Draft_" + Guid.NewGuid().ToString("N") + ".eml");
            File.WriteAllText(draft, mail.ToString(), new UTF8Encoding(false));
            return draft;
        }

        private static string EncodeHeader(string text)
        {
            foreach (char c in text)
            {
                if (c > 126 || c < 32)
                    return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
            }
            return text;
        }

        private static string Base64Lines(byte[] data)
        {
            string encoded = Convert.ToBase64String(data);
            StringBuilder lines = new StringBuilder();
            for (int i = 0; i < encoded.Length; i += 76)
            {
                lines.Append(encoded.Substring(i, Math.Min(76, encoded.Length - i)) + "\r\n");
            }
            return lines.ToString();
        }
    }
}
