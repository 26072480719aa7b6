using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace XDS_Tool
{
    /// <summary>
    /// The saved image paths, in MassFlash.xml beside the exe: at most two, newest last.
    /// </summary>
    class XML
    {
        const int MAX_FILES = 2;
        string m_FilePath = Path.Combine(Application.StartupPath, "MassFlash.xml");
        XDocument m_Doc;
        public void Load()
        {
            if (File.Exists(m_FilePath))
                m_Doc = XDocument.Load(m_FilePath);
            else
                m_Doc = new XDocument(new XElement("MassFlash"));
        }
        public string[] ReadPaths()
        {
            return m_Doc.Root.Elements("File").Select(x => x.Value).ToArray();
        }
        /// <summary>
        /// Saves one path at once; a path saved before moves to the end, and the oldest goes when
        /// there are more than two.
        /// </summary>
        public void AddFile(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;
            Load();
            m_Doc.Root.Elements("File").Where(x => x.Value == path).Remove();
            m_Doc.Root.Add(new XElement("File", path));
            while (m_Doc.Root.Elements("File").Count() > MAX_FILES)
                m_Doc.Root.Elements("File").First().Remove();
            m_Doc.Save(m_FilePath);
        }
    }
}
