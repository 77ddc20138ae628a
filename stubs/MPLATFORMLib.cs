// Stand-in for the MPlatform media SDK.
namespace MPLATFORMLib
{
    public class MPlaylistClass
    {
        public event Action<string, string, string, object> OnEventSafe;
        List<string> m_listFiles = new List<string>();
        double m_dblPlayed;

        public void PlaylistAdd(string bsPath)
        {
            m_listFiles.Add(bsPath);
        }

        public void PlaylistGetCount(out int nCount, out double dblDuration)
        {
            nCount = m_listFiles.Count;
            // This stub reports the files' total size in bytes as the duration, where MPlatform
            // gives playing time in seconds.
            dblDuration = m_listFiles.Sum(strFile => new FileInfo(strFile).Length);
        }

        public void PlaylistPosGet(out int nItem, out int nSegment, out double dblPos, out double dblPosTOS)
        {
            dblPos = nItem = nSegment = 0;
            dblPosTOS = m_dblPlayed;
        }

        public void ObjectStart(MWriterClass pWriter)
        {
            new Thread(() =>
            {
                foreach (byte b in m_listFiles.SelectMany(File.ReadAllBytes))
                {
                    pWriter.m_stream.WriteByte(b);
                    m_dblPlayed++;
                    Thread.Sleep(1);
                }
                OnEventSafe("", "EOL", "", null);
            }).Start();
        }
    }

    public class MWriterClass
    {
        internal FileStream m_stream;

        public void WriterNameSet(string bsName)
        {
            m_stream = File.Create(bsName);
        }

        public void ObjectClose()
        {
            m_stream.Close();
        }
    }
}
