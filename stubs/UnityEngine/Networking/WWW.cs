// Stand-in for UnityEngine's WWW: the legacy GET over the UnityWebRequest stand-in (text and bytes wait for completion).
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly UnityWebRequest m_Request;

        public WWW(string url)
        {
            m_Request = UnityWebRequest.Get(url);
            m_Request.SendWebRequest();
        }

        public bool isDone => m_Request.isDone;
        public override bool keepWaiting => !m_Request.isDone;
        public string error => m_Request.isDone ? m_Request.error : null;

        void Wait()
        {
            while (!m_Request.isDone) System.Threading.Thread.Sleep(1);
        }

        public byte[] bytes { get { Wait(); return m_Request.downloadHandler.data ?? new byte[0]; } }
        public string text { get { Wait(); return m_Request.downloadHandler.text ?? ""; } }
    }
}
