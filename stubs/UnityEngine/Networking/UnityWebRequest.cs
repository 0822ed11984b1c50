// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest (Unity 5.x shape, headless): the request
// is answered inside the process by the stand-in servers (stubs/WebServers), on a later frame.
// Nothing leaves the machine.
using System;
using System.Collections.Generic;
using System.Text;
using WebServers;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        private readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private byte[] m_Body;
        private AsyncOperation m_Operation;
        private WebResponse m_Response;

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest request = new UnityWebRequest(uri, "POST");
            request.m_Body = formData.data;
            foreach (KeyValuePair<string, string> h in formData.headers)
                request.m_Headers[h.Key] = h.Value;
            request.downloadHandler = new DownloadHandler();
            return request;
        }

        public void SetRequestHeader(string name, string value)
        {
            m_Headers[name] = value;
        }

        /// <summary>Starts the request; yield the returned operation to wait for the answer.</summary>
        public AsyncOperation Send()
        {
            if (m_Operation != null)
                return m_Operation;
            m_Operation = new AsyncOperation();
            WebServers.WebRequest request = new WebServers.WebRequest { Method = method, Url = url, Body = m_Body };
            foreach (KeyValuePair<string, string> h in m_Headers)
                request.Headers[h.Key] = h.Value;
            WebHosts.Send(request, response =>
            {
                m_Response = response;
                if (downloadHandler != null && response.NetworkError == null)
                    downloadHandler.SetData(Encoding.UTF8.GetBytes(response.Body));
                m_Operation.isDone = true;
            });
            return m_Operation;
        }

        /// <summary>True when no server could be reached, or the server answered with an HTTP error.</summary>
        public bool isError { get { return m_Response != null && m_Response.Error != null; } }

        public string error { get { return m_Response == null ? null : m_Response.Error; } }
    }
}
