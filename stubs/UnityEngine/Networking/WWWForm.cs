// Stand-in for Unity's WWWForm (headless): the fields of a form post, sent url-encoded
// (application/x-www-form-urlencoded) by UnityWebRequest.Post to the in-process web servers.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public WWWForm()
        {
        }

        public void AddField(string fieldName, string value)
        {
            m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                // The form is always sent url-encoded here, unlike Unity, which switches to
                // multipart/form-data once binary data has been added to a form.
                h["Content-Type"] = "application/x-www-form-urlencoded";
                return h;
            }
        }

        /// <summary>The url-encoded body: name=value pairs joined with '&amp;'.</summary>
        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> f in m_Fields)
                {
                    if (sb.Length > 0)
                        sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }
}
