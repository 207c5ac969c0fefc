/*
 * Keeps a running total and a per-window sample for a counted quantity, and can forward each value
 * to a parent counter. Collect both adds values and rolls the window, and the read properties call
 * Collect(0) so that a stale sample rolls before it is returned. A Mutex guards every member; it
 * can be re-entered by the thread that owns it, so the properties can call Collect while they hold
 * it.
 */
using System;
using System.Threading;

namespace NetworkLayer.Stats
{
    public class NWStats
    {
        public NWStats Parent = null;

        protected Mutex _StatsMutex = new Mutex();

        private long _TotalValue = 0;
        public long TotalValue { get { return _TotalValue; } }

        private DateTime _RecordedValueFixed = DateTime.Now;
        private long _RecordedValue = 0;
        private long _CurrentRecording = 0;
        private readonly int _SampleRate = 1;

        public double ValuePerSecond
        {
            get
            {
                _StatsMutex.WaitOne();
                try
                {
                    Collect(0);
                    return ((double)_RecordedValue) / _SampleRate;
                }
                finally
                {
                    _StatsMutex.ReleaseMutex();
                }
            }
        }
        
        public long ValuePerSample
        {
            get
            {
                _StatsMutex.WaitOne();
                try
                {
                    Collect(0);
                    return _RecordedValue;
                }
                finally
                {
                    _StatsMutex.ReleaseMutex();
                }
            }
        }

        public void Collect(long Value)
        {
            _StatsMutex.WaitOne();
            try
            {
                TimeSpan Diff = DateTime.Now - _RecordedValueFixed;

                // Example with SampleRate 1: Collect(100) at 0.2 s and Collect(50) at 0.7 s, then
                // a read at 1.3 s, roll the window and report 150.
                if (Diff.TotalSeconds > _SampleRate)
                {
                    _RecordedValue = _CurrentRecording;
                    _RecordedValueFixed = DateTime.Now;
                    _CurrentRecording = 0;
                }

                // No call came for over two windows, so the last full window was empty and the
                // sample becomes 0; in the example, a read at 2.5 s would give 0.
                if (Diff.TotalSeconds > _SampleRate * 2)
                {
                    _RecordedValue = 0;
                }

                // A zero value only rolls the window and leaves the totals and the parent
                // untouched.
                if (Value != 0)
                {
                    _TotalValue += Value;
                    _CurrentRecording += Value;

                    // The parent's mutex is taken while this one is still held, so a chain always
                    // locks child before parent.
                    if (Parent != null)
                        Parent.Collect(Value);
                }
            }
            finally
            {
                _StatsMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Merges two counters into a new one with no parent, using the larger sample rate and the
        /// later window start; A is locked before B.
        /// </summary>
        public static NWStats operator +(NWStats A, NWStats B)
        {
            NWStats Result = new NWStats(Math.Max(A._SampleRate, B._SampleRate));
            A._StatsMutex.WaitOne();
            try
            {
                B._StatsMutex.WaitOne();
                try
                {
                    Result._CurrentRecording = A._CurrentRecording + B._CurrentRecording;
                    Result._TotalValue = A._TotalValue + B._TotalValue;
                    Result._RecordedValue = A._RecordedValue + B._RecordedValue;

                    if (B._RecordedValueFixed > A._RecordedValueFixed)
                        Result._RecordedValueFixed = B._RecordedValueFixed;
                    else
                        Result._RecordedValueFixed = A._RecordedValueFixed;


                }
                finally
                {
                    B._StatsMutex.ReleaseMutex();
                }
            }
            finally
            {
                A._StatsMutex.ReleaseMutex();
            }

            return Result;
        }

        public NWStats(int SampleRate)
        {
            _SampleRate = SampleRate;

            // Rates below one second are raised to 1, so ValuePerSecond never divides by zero.
            if (_SampleRate < 1)
                _SampleRate = 1;

        }

        public NWStats()
        {
            _SampleRate = 1;
        }

    }
}
