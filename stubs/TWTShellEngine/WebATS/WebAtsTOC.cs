// Stand-in for the WebATS part of the legacy engine: the table of contents (toc.xml) of a WebATS
// resource, read from its address (file:// or http://).
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TWTShellEngine.Private.WebATS
{
    public class WebAtsTOC
    {
        /// <summary>
        /// The TOC of the resource this shell shows; null outside WebATS mode.
        /// </summary>
        public static WebAtsTOC Instance { get; private set; }

        /// <summary>
        /// Address of the toc.xml file.
        /// </summary>
        public string Url { get; private set; }
        public string XML { get; private set; }
        public string Name { get; private set; }
        public int Release { get; private set; }
        public int Revision { get; private set; }
        private string m_Info;

        internal static string Download(string url)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString(url);
        }

        /// <summary>
        /// Reads the toc.xml of the resource at url (a folder address ending with '/') and makes it
        /// the Instance.
        /// </summary>
        public static WebAtsTOC Load(string url)
        {
            WebAtsTOC toc = new WebAtsTOC();
            toc.Url = url + "toc.xml";
            toc.XML = Download(toc.Url);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(toc.XML);
            toc.Name = doc.DocumentElement.GetAttribute("name");
            int number;
            toc.Release = int.TryParse(doc.DocumentElement.GetAttribute("release"), out number) ? number : 0;
            toc.Revision = int.TryParse(doc.DocumentElement.GetAttribute("revision"), out number) ? number : 0;
            toc.m_Info = doc.DocumentElement.GetAttribute("info");
            Instance = toc;
            return toc;
        }

        public bool CanShowInfo
        {
            get { return !string.IsNullOrEmpty(m_Info); }
        }

        public void ShowInfo(IWin32Window owner)
        {
            MessageBox.Show(owner, string.Format("{0}\r\nРелиз {1}, ревизия {2}\r\n{3}\r\n\r\n{4}", Name, Release, Revision, Url, m_Info),
                "Информация о ресурсе WebATS", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Waits for the browsers that the shell started for WebATS pages. Internet Explorer is not
    /// here and the shell starts none, so there is nothing to wait for.
    /// </summary>
    public class WebATSInternetExplorerStop
    {
        private System.Threading.Tasks.Task m_Wait;

        public void TryAsyncInternetExplorerStop(string from)
        {
            LogManager.Log("Waiting for the browsers of " + from);
            m_Wait = System.Threading.Tasks.Task.FromResult(0);
        }

        public void WaitAsyncInternetExplorerStop()
        {
            if (m_Wait != null)
                m_Wait.Wait();
        }
    }
}
