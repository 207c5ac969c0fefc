using System;

namespace Port
{
    /// <summary>
    /// Port d'un périphérique de caisse (imprimante ticket, tiroir, afficheur, TPE, compteur),
    /// tel que le rend TOptionPort.CreatePort : RS232 (port série) ou LPT (port parallèle).
    /// </summary>
    public interface IPort
    {
        /// <summary>
        /// Changement d'une ligne de contrôle du port (CTS, DSR...).
        /// </summary>
        event EventHandler<PinChangedEventArgs> PinChangedEventHandler;

        /// <summary>
        /// Vrai pour un port série : les écritures y passent octet par octet avec contrôle de flux.
        /// </summary>
        bool IsCOM { get; }

        /// <summary>
        /// Vrai entre Open et Close.
        /// </summary>
        bool IsOpen { get; }

        void Open();

        void Close();

        /// <summary>
        /// Chaque caractère part comme un octet (son code de 0 à 255).
        /// </summary>
        void Write(string Donnee);

        void Write(char[] Donnee);

        void Write(byte Donnee);

        void Write(byte[] Donnee);

        void Flush();

        /// <summary>
        /// Vrai tant que le périphérique est occupé et ne peut recevoir.
        /// </summary>
        bool ControlWrite();

        /// <summary>
        /// Délai d'attente des lectures et écritures, en millisecondes.
        /// </summary>
        void Timeout(int Delai);

        /// <summary>
        /// Lit un octet, ou lève TimeoutException quand rien n'arrive dans le délai.
        /// </summary>
        byte ReadByte();
    }
}
