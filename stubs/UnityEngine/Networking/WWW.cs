// Stand-in for Unity's WWW (headless): a GET answered inside the process by the stand-in servers
// (stubs/WebServers) on a later frame. `yield return www` waits until it is done.
using WebServers;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private WebResponse m_Response;

        public string url { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            WebHosts.Send(new WebServers.WebRequest { Method = "GET", Url = url }, response => m_Response = response);
        }

        public override bool keepWaiting { get { return m_Response == null; } }

        public bool isDone { get { return m_Response != null; } }

        /// <summary>Null on success; the network failure or "404 Not Found" style text otherwise.</summary>
        public string error { get { return m_Response == null ? null : m_Response.Error; } }

        public string text
        {
            get { return m_Response == null || m_Response.NetworkError != null ? string.Empty : m_Response.Body; }
        }
    }
}
