// Stand-in for the SMS service the game asks to text a one-time code (path /sendsmsNew/samsms;
// the address the game names is never contacted). A well-formed request (form fields mdn, sid, code,
// hash = md5("mdn#code#sid#secret"), header clientid) is "sent" by printing the number and code on the
// console; the answer is XML: <response><statuscode>200</statuscode><status>...</status></response>.
// A malformed one gets a non-200 statuscode in the same XML.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security;
using System.Text;
using UnityEngine;

namespace WebServers
{
    public static class SmsGateway
    {
        public const string Path = "/sendsmsNew/samsms";

        /// <summary>The service id and shared secret this gateway knows (the game's configuration values).</summary>
        public const string ServiceId = "YOUR_SERVICE_ID";
        public const string HashSecret = "YOUR_HASH_SECRET";

        public sealed class Message
        {
            public string Number;
            public string Code;
        }

        private static readonly List<Message> s_Sent = new List<Message>();
        private static bool s_Hooked;

        /// <summary>Every text "sent" since the start (or the last Engine.Reset).</summary>
        public static IList<Message> Sent { get { return s_Sent.AsReadOnly(); } }

        /// <summary>The last code texted to that number, or null.</summary>
        public static string LastCodeSentTo(string number)
        {
            for (int i = s_Sent.Count - 1; i >= 0; i--)
                if (s_Sent[i].Number == number)
                    return s_Sent[i].Code;
            return null;
        }

        internal static WebResponse Handle(WebRequest request)
        {
            if (!s_Hooked)
            {
                s_Hooked = true;
                Engine.Resetting += () => s_Sent.Clear();
            }
            if (request.Method != "POST")
                return Answer(405, "Use POST");
            string client;
            if (!request.Headers.TryGetValue("clientid", out client) || client.Trim().Length == 0)
                return Answer(401, "Missing client id");
            Dictionary<string, string> form = request.Form;
            foreach (string field in new[] { "mdn", "sid", "code", "hash" })
                if (!form.ContainsKey(field) || form[field].Length == 0)
                    return Answer(400, "Missing field " + field);
            string mdn = form["mdn"], sid = form["sid"], code = form["code"], hash = form["hash"];
            if (mdn.Length != 10 || !IsDigits(mdn))
                return Answer(400, "Invalid mobile number");
            if (!IsDigits(code))
                return Answer(400, "Invalid code");
            if (sid != ServiceId)
                return Answer(401, "Unknown service id");
            if (!string.Equals(hash, Md5Hex(mdn + "#" + code + "#" + sid + "#" + HashSecret), StringComparison.OrdinalIgnoreCase))
                return Answer(401, "Hash mismatch");
            s_Sent.Add(new Message { Number = mdn, Code = code });
            Debug.Log("SMS to " + mdn + ": " + code);
            return Answer(200, "Message sent");
        }

        private static WebResponse Answer(int statusCode, string status)
        {
            // The HTTP exchange itself succeeds; the gateway's verdict is in the XML.
            return WebResponse.Http(200, "<response><statuscode>" + statusCode + "</statuscode><status>" + SecurityElement.Escape(status) + "</status></response>");
        }

        private static bool IsDigits(string s)
        {
            foreach (char c in s)
                if (c < '0' || c > '9')
                    return false;
            return true;
        }

        private static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] h = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in h)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
