using System;
using System.Threading;

namespace NetworkLayer.Stats
{
    /// <summary>
    /// Classe pour enregistrer des statistiques en termes d'octets, pour suivre divers débits.
    /// </summary>
    public class NWStatsQtySize
    {
        public NWStatsQtySize Parent;

        protected Mutex _StatsMutex = new Mutex();
        private DateTime _RecordedValueFixed = DateTime.Now;

        private long _TotalValueSize = 0;
        private long _RecordedValueSize = 0;
        private long _CurrentRecordingSize = 0;

        private long _TotalValueQty = 0;
        private long _RecordedValueQty = 0;
        private long _CurrentRecordingQty = 0;

        /// <summary>
        /// Quantité totale envoyée en octets depuis toujours
        /// </summary>
        public long TotalSize
        {
            get { return (_TotalValueSize); }
        }

        /// <summary>
        /// Nombre total d'évènement depuis toujours.
        /// </summary>
        public long TotalQty
        {
            get { return (_TotalValueQty); }
        }

        /// <summary>
        /// Débit sur la seconde en cours en octets dans le sens du transfert
        /// </summary>
        public long SizePerSecond
        {
            get
            {
                _StatsMutex.WaitOne();
                try
                {
                    Collect(0, 0);
                    return (_RecordedValueSize);
                }
                finally
                {
                    _StatsMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Débit en quantité par seconde dans le sens du transfert
        /// </summary>
        public long QtyPerSecond
        {
            get
            {
                _StatsMutex.WaitOne();
                try
                {
                    Collect(0, 0);
                    return (_RecordedValueQty);
                }
                finally
                {
                    _StatsMutex.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Permet de mettre a jour les données de récupérées.
        /// </summary>
        /// <param name="Qty">Laisser a 0 pour une simple mise a jour</param>
        /// <param name="Size">Nouvelle taille en octets à prendre en compte</param>
        public void Collect(long Qty, long Size)
        {
            //Il s'avère que ceci n'est pas thread-safe! Donc l'accès est mutex.

            _StatsMutex.WaitOne();
            try
            {
                TimeSpan TimeToFix = (DateTime.Now - _RecordedValueFixed);
                if (TimeToFix.TotalSeconds > 1) //AUCUN PAQUET ENVOYE PENDANT LA DERNIERE PERIODE SEC. -> fixer le record de figure
                {
                    _RecordedValueSize = _CurrentRecordingSize;
                    _CurrentRecordingSize = 0;

                    _RecordedValueQty = _CurrentRecordingQty;
                    _CurrentRecordingQty = 0;

                    _RecordedValueFixed = DateTime.Now;
                }

                if (TimeToFix.TotalSeconds > 2) //IMMOBILITE DE 2SEC -> reset du record a 0
                {
                    _RecordedValueSize = 0;
                    _RecordedValueQty = 0;
                }

                if (Qty != 0 && Size != 0)
                {
                    _TotalValueQty += Qty;
                    _CurrentRecordingQty += Qty;

                    _TotalValueSize += Size;
                    _CurrentRecordingSize += Size;

                    NWStatsQtySize _Parent = Parent;
                    if (_Parent != null)
                        _Parent.Collect(Qty, Size);
                }
            }
            finally
            {
                _StatsMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Addition d'un jeu de statistisques pour faire des statistiques cumulatives.
        /// </summary>
        /// <param name="A">Première serie</param>
        /// <param name="B">Seconde serie</param>
        /// <returns></returns>
        public static NWStatsQtySize operator +(NWStatsQtySize A, NWStatsQtySize B)
        {
            NWStatsQtySize Result = new NWStatsQtySize();

            A._StatsMutex.WaitOne();
            try
            {
                B._StatsMutex.WaitOne();
                try
                {
                    //Statistiques commutatives! On s'intéresse pas à l'ordre... des fois que ça change
                    if (B._RecordedValueFixed > A._RecordedValueFixed)
                        Result._RecordedValueFixed = B._RecordedValueFixed;
                    else Result._RecordedValueFixed = A._RecordedValueFixed;

                    Result._CurrentRecordingQty = A._CurrentRecordingQty + B._CurrentRecordingQty;
                    Result._TotalValueQty = A._TotalValueQty + B._TotalValueQty;
                    Result._RecordedValueQty = A._RecordedValueQty + B._RecordedValueQty;

                    Result._CurrentRecordingSize = A._CurrentRecordingSize + B._CurrentRecordingSize;
                    Result._TotalValueSize = A._TotalValueSize + B._TotalValueSize;
                    Result._RecordedValueSize = A._RecordedValueSize + B._RecordedValueSize;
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
            return (Result);
        }
    }
}
