using System;
using System.Diagnostics;

namespace NetworkLayer.Utilitaires
{
    /// <summary>
    /// Chronomètre : mesure le temps écoulé entre Start et Stop.
    /// </summary>
    public class VNWChrono
    {
        private readonly Stopwatch _Watch = new Stopwatch();

        public TimeSpan ElapsedTime { get { return _Watch.Elapsed; } }

        public void Start()
        {
            _Watch.Reset();
            _Watch.Start();
        }

        public void Stop()
        {
            _Watch.Stop();
        }
    }
}
