using System;
using System.Text;
using System.IO;
using NetworkLayer;

namespace NetworkLayer.Utilitaires
{
    /// <summary>
    /// Streaming encodeur pour transférer des flux de taille non connue à l'avance au cours d'une requête HTTP 1.1
    /// </summary>
    public class ChunkedTransfertStreamEncoder : Stream
    {
        Stream _OutStream;
        int _ChunkSize = 32768;
        byte[] _ChunkBuffer;
        int _ChunkBufferPosition;
        bool _CloseBaseStreamOnClose = false;
        bool _Closed = false;

        /// <summary>
        /// Constructeur, encapsule un stream par un encodeur de flux chunké pour l'envoi serveur<->client
        /// </summary>
        /// <param name="OutputStream"></param>
        public ChunkedTransfertStreamEncoder(Stream OutputStream)
            : this(OutputStream, 32768)
        {
        }
        /// <summary>
        /// Constructeur, encapsule un stream par un encodeur de flux chunké pour l'envoi serveur<->client
        /// </summary>
        /// <param name="OutputStream">Flux sur lequel seront écrit directement les informations</param>
        /// <param name="ChunkSize">Taille des tampons d'envoi, plus il est grand plus on passe de données en memoire.</param>
        public ChunkedTransfertStreamEncoder(Stream OutputStream, int ChunkSize)
            : this(OutputStream, ChunkSize, false)
        {
        }

        public ChunkedTransfertStreamEncoder(Stream OutputStream, int ChunkSize, bool CloseBaseStream)
        {
            _OutStream = OutputStream;
            _ChunkSize = ChunkSize;
            _ChunkBuffer = new byte[_ChunkSize]; //On alloue le plus gros buffer possible pour optimiser les envois.
            _CloseBaseStreamOnClose = CloseBaseStream;
        }

        // Ce stream ne supporte pas la lecture
        public override bool CanRead { get { return false; } }
        // Ce stream ne supporte pas la recherche dans le flux
        public override bool CanSeek { get { return false; } }
        // Ce stream supporte l'écriture
        public override bool CanWrite { get { return true; } }

        // Force l'envoi des données dans le tampon d'écriture
        public override void Flush()
        {
            _InternalFlush();
            if (!(_OutStream is NetworkLayer.Comm.VNWNetStream))
                _OutStream.Flush(); //On appelle la fonction du buffer de sortie! (ne marche pas pour les stream de ce module!)            
        }
        private void _InternalFlush()
        {
            if (_ChunkBufferPosition > 0)
            { //Protocole HTTP 1.1 -> RFC 2068
                byte[] HeaderEncoded = UTF8Encoding.ASCII.GetBytes(_ChunkBufferPosition.ToString("X") + "\r\n");
                _OutStream.Write(HeaderEncoded, 0, HeaderEncoded.Length);  //&A100\r\n
                _OutStream.Write(_ChunkBuffer, 0, _ChunkBufferPosition); //[blablablablablabla]
                HeaderEncoded = UTF8Encoding.ASCII.GetBytes("\r\n");
                _OutStream.Write(HeaderEncoded, 0, HeaderEncoded.Length); //\r\n                
                _ChunkBufferPosition = 0; //Indique que nous avons vidé le buffer avec succés
            }
        }

        // Ferme le stream, qui sera officiellement inaccessible une fois terminé.
        public override void Close()
        {
            if (_Closed)
                return;
            _Closed = true;
            _InternalFlush();
            byte[] HeaderEncoded = UTF8Encoding.ASCII.GetBytes("0\r\n\r\n");
            _OutStream.Write(HeaderEncoded, 0, HeaderEncoded.Length);
            if (_CloseBaseStreamOnClose)
                _OutStream.Close();
            else
                if (!(_OutStream is NetworkLayer.Comm.VNWNetStream))
                    _OutStream.Flush(); //On appelle la fonction du buffer de sortie! (ne marche pas pour les stream de ce module!)
        }

        // Propriété non supportée par le stream (enregistrement continu)
        public override long Length
        {
            get { throw new NotSupportedException(); }
        }
        // Propriété non supportée par le stream (enregistrement continu)
        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        // Fonction non supportée par le stream (stream continu)
        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
        // Fonction non supportée par le stream (stream continu)
        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            throw new NotSupportedException();
        }
        // Fonction non supportée par le stream (stream continu)
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
        // Ecrit un nouveau paquet chunké dans le stream de sortie.
        public override void Write(byte[] buffer, int offset, int count)
        {
            if ((_ChunkBufferPosition + count) > _ChunkSize)
            {
                int sizetocopy = _ChunkSize - _ChunkBufferPosition; //on calcul la place disponible
                Array.Copy(buffer, offset, _ChunkBuffer, _ChunkBufferPosition, sizetocopy); //on remplit ce qu'il reste
                _ChunkBufferPosition += sizetocopy; //mise a jour de la position
                _InternalFlush(); //petit appel pour expédier le tampon
                Write(buffer, offset + sizetocopy, count - sizetocopy); // on lance une copie récursive qui sera testée durement!                
                return; //Le countdown est fait au dessus. Rien d'autre à faire
            }
            //Il reste assez de place dans le tampon, on y copie simplement les données
            Array.Copy(buffer, offset, _ChunkBuffer, _ChunkBufferPosition, count);
            _ChunkBufferPosition += count;
        }
    }
}
