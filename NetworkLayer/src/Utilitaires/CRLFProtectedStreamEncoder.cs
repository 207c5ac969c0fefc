using System;
using System.Text;
using System.IO;
namespace NetworkLayer.Utilitaires
{
    /// <summary>
    /// Ce stream convertit les couples de contrôles caractères CR et LF en une séquence d'échapement personnalisée. (Write)
    /// Il opère ainsi la conversion inverse sur le stream de lecture. (Read)
    /// </summary>
    public class CRLFProtectedStreamEncoder : Stream
    {
        /// <summary>
        /// Sequence d'échapement pour le caractère de saut de ligne \n
        /// </summary>
        private readonly byte[] _EscapeSequenceLF;
        /// <summary>
        /// Sequence d'échapement pour le caractère de retour chariot \r
        /// </summary>
        private readonly byte[] _EscapeSequenceCR;
        /// <summary>
        /// Taille des séquences d'échapement
        /// </summary>
        private readonly int _EscapeSequenceLen;

        /// <summary>
        /// Flux sur lequel est branché ce flux d'encodage.
        /// </summary>
        public readonly Stream BaseStream;

        /// <summary>
        /// Les décodages obligent a réaliser une lecture avicé du buffer en amont, ce tampon sert à recueillir les données en attendant d'etre decodées en sortie
        /// </summary>
        private byte[] _ReadBuffer = null;
        /// <summary>
        /// Quantité de données disponibles dans le tampon _ReadBuffer
        /// </summary>
        private int _ReadBufferValidLen = 0;

        /// <summary>
        /// Ce stream supporte la lecture
        /// </summary>
        public override bool CanRead { get { return true; } }
        /// <summary>
        /// Ce stream ne supporte pas le repositionnement, et ne sera jamais supporté
        /// </summary>
        public override bool CanSeek { get { return false; } }
        /// <summary>
        /// Ce stream supporte l'écritutre
        /// </summary>
        public override bool CanWrite { get { return true; } }

        ///<summary>
        ///Ce stream ne supporte pas le repositionnement, et ne sera jamais supporté
        ///</summary>
        public override long Length
        {
            get { throw new NotSupportedException(); }
        }
        ///<summary>
        ///Ce stream ne supporte pas le repositionnement, et ne sera jamais supporté
        ///</summary>
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Réalise un décodage de la séquence d'échapement dans un tampon et écrit les données dans un tampon de sortie
        /// </summary>
        /// <param name="OutBuffer">Tampon de sortie qui recoit la décode des séquence CRLF échapées</param>
        /// <param name="offset">Ou écrire dans le tampon</param>
        /// <param name="count">Combien d'octets a écrire maxi dans le tampon de sortie</param>
        /// <param name="Finalize">Flush forcé du tampon de lecture vers le tampon de sortie</param>
        /// <returns>Nombre d'octets écrits sur le tampon de sortie</returns>
        private int DecodeReadBuffer(byte[] OutBuffer, int offset, int count, bool Finalize)
        {
            int TotalWrite = 0; //quantité totale écrite
            int CurReadPOS = 0; //position de lecture dans le tampon d'entrée
            int WriteLen;
            int CurParsePos = 0;
            while (CurReadPOS <= _ReadBufferValidLen - _EscapeSequenceLen && count > 0)
            {
                // on test une concordance potentielle
                bool IsLFEscape = true;
                bool IsCREscape = true;
                for (int i = 0; i < _EscapeSequenceLen; i++)
                {
                    byte CurReadByte = _ReadBuffer[CurReadPOS + i];
                    if (CurReadByte != _EscapeSequenceLF[i])
                    {
                        IsLFEscape = false;
                        if (!IsCREscape) break; //plus la peine de continuer le test
                    }
                    if (CurReadByte != _EscapeSequenceCR[i])
                    {
                        IsCREscape = false;
                        if (!IsLFEscape) break; //plus la peine de continuer le test
                    }
                }

                if (IsCREscape || IsLFEscape) //la séquence d'echappement correspond!
                {
                    WriteLen = CurReadPOS - CurParsePos; //calcul la longueur obligatoire restante a traiter dans le tampon d'entrée
                    if (WriteLen > 0) //avant cette séquence d'échappement il y'a des données a passer
                    {
                        Array.Copy(_ReadBuffer, CurParsePos, OutBuffer, offset, WriteLen); //copie les données dans le tampon de sortie
                        offset += WriteLen;
                    }
                    if (IsCREscape)
                        OutBuffer[offset++] = (byte)13; //on met un char CR
                    else OutBuffer[offset++] = (byte)10; // on met un char LF
                    count--;
                    TotalWrite += WriteLen + 1; //1 caractère écrit en plus maintenant
                    CurReadPOS += _EscapeSequenceLen; //décalage en lecture de la taille de la séquence d'échappement
                    CurParsePos = CurReadPOS; //et réinitialisation de la position de travail
                }
                else //ne correspond pas/plus
                {
                    count--;
                    CurReadPOS++; //on passe en lecture au caractère suivant il nous reste encore _EscapeSequenceLen 
                }
            }

            //si un traitement avant était en cours, le terminer d'abord!
            WriteLen = CurReadPOS - CurParsePos; //calcul la longueur obligatoire restante a traiter dans le tampon d'entrée
            if (WriteLen > 0) //avant cette séquence d'échappement il y'a des données a passer
            {
                Array.Copy(_ReadBuffer, CurParsePos, OutBuffer, offset, WriteLen); //copie les données dans le tampon de sortie
                offset += WriteLen;
                TotalWrite += WriteLen;
            }

            if (Finalize && count > 0) //on est à la fin est il reste de la place dans le tampon de sortie
            {
                WriteLen = _ReadBufferValidLen - CurReadPOS; //calcul la longueur obligatoire restante a traiter dans le tampon d'entrée
                if (WriteLen > count) //plus de données à copier que de place disponible dans le tampon de sortie!
                {
                    Array.Copy(_ReadBuffer, CurReadPOS, OutBuffer, offset, count);
                    TotalWrite += count;
                    CurReadPOS += count;
                }
                else if (WriteLen > 0) //encore des données a copier
                {
                    Array.Copy(_ReadBuffer, CurReadPOS, OutBuffer, offset, WriteLen);
                    TotalWrite += WriteLen;
                    CurReadPOS += WriteLen;
                }
            }

            // ici, on fait une plomberie pour conserver les données non traitées (il reste encore _EscapeSequenceLen) ou non envoyées.
            _ReadBufferValidLen -= CurReadPOS;
            if (_ReadBufferValidLen > 0) //il reste encore des données à conserver en tampon!
            {
                //Concervation des dernières données pour un prochain traitement
                byte[] TemporaryBuffer = new byte[_ReadBuffer.Length];
                Array.Copy(_ReadBuffer, CurReadPOS, TemporaryBuffer, 0, _ReadBufferValidLen);
                _ReadBuffer = TemporaryBuffer;  //on réaffecte le buffer de travail pour le prochain appel a la fonction ou a un read!
            }
            return TotalWrite;
        }

        /// <summary>
        /// Lit des données depuis le flux de destination
        /// </summary>
        /// <param name="buffer">Tampon de sortie ou écrire les données</param>
        /// <param name="offset">Ou démarrer dans le tampon de sortie</param>
        /// <param name="count">Combien d'octets prendre au maximum</param>
        /// <returns>Nombre d'octets écrits sur le tampon de sortie</returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            //Allocation du tampon de lecture si ce n'a pas déjà été fait!
            if (_ReadBuffer == null)
            {
                _ReadBuffer = new byte[8192]; //rappel: Le tampon contient des séquences d'échappement
                _ReadBufferValidLen = 0;
            }

            int TotalRead = 0;
            while (count > 0 && TotalRead == 0) //on a pas encore de données pour le buffer de sortie
            {
                int ReadLen = _ReadBuffer.Length - _ReadBufferValidLen; //on calcul ce que on a comme buffer à remplir en lecture, si 0, alors pas la peine de faire le read et on passe directement au décodage
                int LastRead;
                if (ReadLen > 0 && _ReadBufferValidLen < _EscapeSequenceLen) //il reste de la place et pas assez de données décodables, on rempli le buffer en avance de phase
                {
                    LastRead = BaseStream.Read(_ReadBuffer, _ReadBufferValidLen, ReadLen); //on lit la suite du tampon
                    if (LastRead == 0) //fin du flux amont: on finalise le décodage des données restantes
                    {
                        if (_ReadBufferValidLen != 0) //si il reste des données a décoder alors
                            TotalRead += DecodeReadBuffer(buffer, offset, count, true);
                        return TotalRead;
                    }
                    _ReadBufferValidLen += LastRead; //on ajuste la longueur valide des données en tampon, puisqu'on vient d'en avoir de nouvelles dans le tampon!
                }

                LastRead = DecodeReadBuffer(buffer, offset, count, false); //on decode le tampon de lecture dans celui de sortie
                count -= LastRead; //on ajuste le compteur de données a retourner pour eviter de faire des appels inutiles
                offset += LastRead; //on décale en écriture sur le tampon de sortie inutile de l'attaquer si c'est rempli!
                TotalRead += LastRead; //mise a jour du nouveau total de données retournées
            }

            return TotalRead; //on retourne le nombre d'octets utiles/réels dans le tampon de sortie
        }
        ///<summary>
        ///Ce stream ne supporte pas le repositionnement, et ne sera jamais supporté
        ///</summary>
        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            throw new NotSupportedException();
        }
        ///<summary>
        ///Ce stream ne supporte pas le repositionnement, et ne sera jamais supporté
        ///</summary>
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ecrit des données sur le flux de destination
        /// </summary>
        /// <param name="buffer">Tampon de données en entrée</param>
        /// <param name="offset">Ou démarrer l'écriture</param>
        /// <param name="count">Nombre d'octets à lire dans le tampon de sortie</param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            //Il s'agit de parser les écritures finales à la recherche des couples CR et LF pour les convertir en séquences d'échappements.
            int MemPos = offset;
            int WriteLen;
            for(;count>0;count--)
            {
               byte CurChar= buffer[offset];

               if (CurChar == (byte)(10) || CurChar == (byte)(13)) //carré de control à la con!
               {
                   //on envoie les données précédentes pour faire de la place
                   WriteLen = offset-MemPos;
                   if (WriteLen > 0)
                       BaseStream.Write(buffer, MemPos, WriteLen);

                   //on envoie la sequence d'échappement adequat
                   if (CurChar == (byte)(10)) //on envoie la séquence d'échappement du Line Feed
                       BaseStream.Write(_EscapeSequenceLF, 0, _EscapeSequenceLen);
                   else
                       BaseStream.Write(_EscapeSequenceCR, 0, _EscapeSequenceLen);

                   //on met a jour les positions
                   MemPos = ++offset;
               }
               else //caractère normal on avance simplement dans le buffer
                   offset++;
            }

            WriteLen = offset - MemPos;
            if (WriteLen > 0) //on envoie les données restantes
                BaseStream.Write(buffer, MemPos, WriteLen);
        }

        /// <summary>
        /// Ce stream ne supporte pas l'opération d'écriture non immédiate.
        /// </summary>
        public override void Flush() 
        {
        }

        /// <summary>
        /// Constructeur du filtre avec personnalisation de la séquence d'échappement
        /// </summary>
        /// <param name="BaseStream">Flux de base sur lequel on greffe le filtre</param>
        /// <param name="EchapSequence">Séquence d'échapement à utiliser! (a partir d'un tableau de char)</param>
        public CRLFProtectedStreamEncoder(Stream BaseStream, byte[] EchapSequence)
        {
            this.BaseStream = BaseStream;
            int EchapSequenceLen = EchapSequence.Length;
            _EscapeSequenceLen = EchapSequenceLen + 1;
            _EscapeSequenceCR = new byte[_EscapeSequenceLen];
            _EscapeSequenceLF = new byte[_EscapeSequenceLen];
            Array.Copy(EchapSequence, _EscapeSequenceCR, EchapSequenceLen);
            Array.Copy(EchapSequence, _EscapeSequenceLF, EchapSequenceLen);
            _EscapeSequenceCR[EchapSequenceLen] = (byte)'r';
            _EscapeSequenceLF[EchapSequenceLen] = (byte)'n';
        }

        /// <summary>
        /// Constructeur du filtre avec personnalisation de la séquence d'échappement
        /// </summary>
        /// <param name="BaseStream">Flux de base sur lequel on greffe le filtre</param>
        /// <param name="EchapSequence">Séquence d'échapement à utiliser! (a partir d'une chaine)</param>
        public CRLFProtectedStreamEncoder(Stream BaseStream, string EchapSequence)
            :this(BaseStream, UTF8Encoding.ASCII.GetBytes(EchapSequence)) 
        { }
    }
}
