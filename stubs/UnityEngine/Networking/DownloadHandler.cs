// Stand-in for Unity's UnityEngine.Networking.DownloadHandler (headless): holds the body of the
// answer an in-process web server gave to a UnityWebRequest.
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        private byte[] m_Data;

        public DownloadHandler()
        {
        }

        internal void SetData(byte[] body)
        {
            m_Data = body;
        }

        public string text { get { return m_Data == null ? string.Empty : Encoding.UTF8.GetString(m_Data); } }
    }
}
