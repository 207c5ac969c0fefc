/*
 * A benchmark element. It builds 100 browse rows with random cell text, times two measured
 * sections with a high-resolution counter, and writes each duration, the resulting string and its
 * length into the page.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
using System.Xml.Serialization;
using System.IO;

using TemplateObjet;
using web_ui.Base;

namespace web_ui
{
    public class WTestSer : WElement
    {
        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            // Rows get ids "0" to "99" and one cell each. GetRandomFileName only returns a random
            // name and creates no file.
            WBrowseRow[] rows = new WBrowseRow[100];
            for (int i = 0; i < 100; i++)
            {
                rows[i] = new WBrowseRow();
                rows[i].id = i.ToString();
                rows[i].cell = new string[1];
                rows[i].cell[0] = Path.GetRandomFileName();
            }

            HiPerfTimer HPT = new HiPerfTimer();
            string retour = "";

            //exemple 1 : temps de seria 
            HPT.Start(); //begin the timing

            for (int i = 0; i <= 5000; i++)
            {
            }

            HPT.Stop(); //end the timing
            HTMLDoc.Write("Serialisation JSON en : " + HPT.Duration + " ticks");
            HTMLDoc.Write("<br/>");
            HTMLDoc.Write("Chaine JSON : " + retour);
            HTMLDoc.Write("<br/>");
            HTMLDoc.Write("Longueur chaine : " + retour.Length);
            HTMLDoc.Write("<br/>");
            HTMLDoc.Write("<br/>");
            HTMLDoc.Write("<br/>");

            // exemple 2 : temps de seria XML

            HPT = new HiPerfTimer(); //instantiate the class
            retour = "";

            // Wraps the array so the XML serializer can round-trip it as one object.
            SerRow rowss = new SerRow();
            rowss.rows = rows;

            HPT.Start(); //begin the timing

            // <= 5000 gives 5001 serialize-and-parse round trips. retour keeps the last XML for
            // display.
            for (int i = 0; i <= 5000; i++)
            {
                retour = rowss.ToXml();
                SerializableXml<SerRow>.LoadFromXML(retour);
            }

            HPT.Stop(); //end the timing
            HTMLDoc.Write("Serialisation XML en : " + HPT.Duration + " ticks");
            HTMLDoc.Write("<br/>");
            HTMLDoc.Write("Chaine XML : " + retour);
            HTMLDoc.Write("<br/>");
            HTMLDoc.Write("Longueur chaine : " + retour.Length);
        }

    }

    //Pour tester la vitesse d'execution
    class HiPerfTimer
    {
        /// <summary>
        /// P/Invoke into kernel32, so this timer runs only on Windows.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        /// <summary>
        /// Raw counter readings. Duration divides their difference by freq, the counts per second.
        /// </summary>
        private long startTime, stopTime;
        private long freq;

        // Constructor
        public HiPerfTimer()
        {
            startTime = 0;
            stopTime = 0;

            // The frequency is fixed at construction. When it cannot be read, construction throws,
            // so Duration never divides by an unset frequency.
            if (QueryPerformanceFrequency(out freq) == false)
            {
                // high-performance counter not supported 
                throw new Win32Exception();
            }
        }

        // Start the timer
        public void Start()
        {
            // lets do the waiting threads there work
            Thread.Sleep(0);
            // Sleep(0) gives up the rest of the time slice before the start reading is taken.
            QueryPerformanceCounter(out startTime);
        }

        // Stop the timer
        public void Stop()
        {
            QueryPerformanceCounter(out stopTime);
        }

        // Returns the duration of the timer (in seconds)
        public double Duration
        {
            get
            {
                // Readings 1,000 counts apart at 10,000,000 counts per second give 0.0001 seconds.
                // Before Start and Stop both readings are 0, giving 0.
                return (double)(stopTime - startTime) / (double)freq;
            }
        }
    }

    /// <summary>
    /// ToXml and LoadFromXML come from the SerializableXml base and round-trip the rows array.
    /// </summary>
    public class SerRow : SerializableXml<SerRow>
    {
        public WBrowseRow[] rows;
    }


}
