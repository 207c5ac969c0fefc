using System;
using System.IO;

namespace Port
{
    /// <summary>
    /// Port parallèle : les octets sont écrits dans le fichier que nomme PortName (le périphérique
    /// LPTn, ou tout fichier qui en tient lieu), à la suite de ce qui y est déjà. Le port ne fait
    /// qu'écrire : il n'a ni lignes de contrôle, ni délai, ni lecture.
    /// </summary>
    public class LPT : IPort
    {
        private readonly TOptionLPT _Option;
        private FileStream _Flux;

        public LPT(TOptionLPT Option)
        {
            _Option = Option;
        }

        /// <summary>
        /// Jamais levé : le port parallèle n'a pas de ligne de contrôle suivie.
        /// </summary>
        public event EventHandler<PinChangedEventArgs> PinChangedEventHandler
        {
            add { }
            remove { }
        }

        public bool IsCOM
        {
            get { return false; }
        }

        public bool IsOpen
        {
            get { return _Flux != null; }
        }

        public void Open()
        {
            _Flux = new FileStream(_Option.PortName, FileMode.Append, FileAccess.Write);
        }

        /// <summary>
        /// Comme pour un port série, fermer un port qui n'est pas ouvert ne fait rien.
        /// </summary>
        public void Close()
        {
            if (_Flux != null)
            {
                _Flux.Close();
                _Flux = null;
            }
        }

        public void Write(string Donnee)
        {
            Write(Donnee.ToCharArray());
        }

        public void Write(char[] Donnee)
        {
            byte[] Octets = new byte[Donnee.Length];
            for (int i = 0; i < Donnee.Length; i++)
            {
                Octets[i] = (byte)Donnee[i];
            }
            Write(Octets);
        }

        public void Write(byte Donnee)
        {
            _Flux.WriteByte(Donnee);
        }

        public void Write(byte[] Donnee)
        {
            _Flux.Write(Donnee, 0, Donnee.Length);
        }

        public void Flush()
        {
            _Flux.Flush();
        }

        /// <summary>
        /// Le port parallèle n'est jamais vu occupé.
        /// </summary>
        public bool ControlWrite()
        {
            return false;
        }

        /// <summary>
        /// Sans effet : l'écriture dans le fichier n'a pas de délai.
        /// </summary>
        public void Timeout(int Delai)
        {
        }

        /// <summary>
        /// Le fichier est ouvert en écriture seule : la lecture lève NotSupportedException.
        /// </summary>
        public byte ReadByte()
        {
            return (byte)_Flux.ReadByte();
        }
    }
}
