/*
 * Plays the files given as arguments through a playlist into a writer and prints progress as
 * "Percent=N" lines about every 100 ms. The main loop polls the playlist position until the EOL
 * event handler closes the writer and clears the started flag.
 */
using System;
using MPLATFORMLib;

namespace editor
{
    internal class Program
    {
        static MPlaylistClass m_objPlaylist = new MPlaylistClass();
        static MWriterClass m_objWriter = new MWriterClass();
        static bool started = false;
        static bool objectClosed = false;

        /// <summary>
        /// Every event except EOL is ignored; if ObjectClose throws, both flags keep their values.
        /// </summary>
        static void OnEventSafe(string bsChannelID, string bsEventName, string bsEventParam, Object pEventObject)
        {
            if (bsEventName != "EOL")
            {
                return;
            }

            try
            {
                m_objWriter.ObjectClose();
                started = false;
                objectClosed = true;
                Console.WriteLine("Percent=100");
            }
            catch { }

        }

        static double GetPercent()
        {
            if (objectClosed)
            {
                return 100;
            }
            int nItemsInList;
            double dblTotalDuration;
            m_objPlaylist.PlaylistGetCount(out nItemsInList, out dblTotalDuration);
            if (nItemsInList > 0)
            {
                int iItem, iSegment;
                double dblPosMS, dblPosTOS;
                m_objPlaylist.PlaylistPosGet(out iItem, out iSegment, out dblPosMS, out dblPosTOS);
                // Progress is position over total duration, e.g. 30 s into 120 s gives 25.
                return ((dblPosTOS / dblTotalDuration) * 100.0);
            }
            return 0;
        }

        static void Main(string[] args)
        {
            m_objPlaylist.OnEventSafe += OnEventSafe;
            // Arguments from index 1 on are playlist items, and args[0] names the writer, so at
            // least one argument is required.
            for (int i = 1; i < args.Length; i++)
            {
                m_objPlaylist.PlaylistAdd(args[i]);
            }
            m_objWriter.WriterNameSet(args[0]);
            // The flag is set before ObjectStart, so an early EOL that clears it is not
            // overwritten.
            started = true;
            m_objPlaylist.ObjectStart(m_objWriter);
            while (started)
            {
                Console.WriteLine("Percent=" + (int)GetPercent());
                Thread.Sleep(100);
            }
        }
    }
}
