/*
 * Builds a text payload of <revisions><revision id="..."> blocks from appended strings, written
 * through a stream chain that can GZip-compress, can AES-encrypt with the site's provider, and
 * always ends in Base64 inside a MemoryStream. Callers create it, often through AutoCreate by
 * table name, then call ChangeRevision and Append as rows come, and call Encode once at the end.
 * Encode closes the writer and caches the Base64 text, so nothing can be written after it.
 */
using System.Linq;
using System.Text;
using RepCommon;
using System.IO;
using System.Security.Cryptography;
using System.IO.Compression;

namespace sydaZo.IPSIO
{
    public class PushMessage
    {
        /// <summary>
        /// -1 means no revision block has been opened yet.
        /// </summary>
        private long _CurrentRevision = -1;
        
        private MemoryStream _BinaryData;
        private StreamWriter _StringData;

        /// <summary>
        /// Counts characters of appended text before compression, encryption and Base64, unlike
        /// TransportLength.
        /// </summary>
        private int _ContentLength = 0;
        public int ContentLength { get { return this._ContentLength; } }

        private string _EndResult;

        /// <summary>
        /// Bit flags: 1 for compression, 2 for encryption; the constructor can clear bit 2.
        /// </summary>
        public readonly int Opt;

        private long _StartRevision;
        public long LastRevisionNb { get { return this._CurrentRevision; } }
        public string RevisionsList
        {
            get { 
                // Gives "5 - 9" when revisions 5 to 9 were written, or just "5" for one revision.
                if(this._StartRevision != this._CurrentRevision){
                    return string.Format("{0} - {1}", this._StartRevision, this._CurrentRevision);
                }
                return string.Format("{0}", this._StartRevision);
            }
        }

        public int TransportLength
        {
            get
            {
                // Stays 0 until Encode has produced the result.
                if (this._EndResult != null)
                {
                    return this._EndResult.Length;
                }
                else
                {
                    return 0;
                }
            }
        }

        public PushMessage(ipsSite Site, int Opt)
        {
            this.Opt = Opt;

            this._BinaryData = new MemoryStream();

            // The chain is built from the inside out, so text written later goes through GZip
            // first, then AES, then Base64: data is compressed before it is encrypted.
            Stream StreamResult = new CryptoStream(this._BinaryData, new ToBase64Transform(), CryptoStreamMode.Write);

            SymmetricAlgorithm AESProvider = null;
            if ((this.Opt & 2) == 2)
            {
                AESProvider = Site.AESProvider;
                if (AESProvider != null)
                {
                    StreamResult = new CryptoStream(StreamResult, AESProvider.CreateEncryptor(), CryptoStreamMode.Write);
                }
                else
                {
                    // Without a provider the encryption bit is cleared so Opt tells the truth; for
                    // example Opt 3 becomes 1.
                    this.Opt = this.Opt & (~2);
                }
            }

            if ((this.Opt & 1) == 1)
            {
                StreamResult = new GZipStream(StreamResult, CompressionMode.Compress);
            }

            this._StringData = new StreamWriter(StreamResult);
            
            this._StringData.Write("<revisions>");
        }

        public void ChangeRevision(long NewRevision)
        {
            if (this._CurrentRevision != NewRevision)
            {
                // Closes the previous block except on the first call, where the starting revision
                // is recorded instead. For example ChangeRevision(5) then ChangeRevision(7) writes
                // "<revision id="5">" and later "</revision><revision id="7">".
                if (this._CurrentRevision >= 0)
                {
                    this._StringData.Write("</revision>");
                }
                else
                {
                    this._StartRevision = NewRevision;
                }
                this._CurrentRevision = NewRevision;
                this._StringData.Write(string.Format("<revision id=\"{0}\">", this._CurrentRevision));
            }
        }

        public void Append(string Txt)
        {
            if (this._CurrentRevision < 0)
            {
                // Text appended before any revision opens revision 0.
                this.ChangeRevision(0);
            }

            this._ContentLength += Txt.Length;
            this._StringData.Write(Txt);
        }

        public string Encode()
        {
            if (this._EndResult == null)
            {
                this._StringData.Write("</revision></revisions>");

                // Closing flushes the whole chain, so the GZip and cipher final blocks reach the
                // MemoryStream before ToArray. Base64 output is plain ASCII, so reading it as
                // UTF-8 gives the same characters.
                this._StringData.Close();
                this._EndResult = Encoding.UTF8.GetString(this._BinaryData.ToArray());
            }
            return this._EndResult;
        }

        /// <summary>
        /// Photos get no compression or encryption (0), the listed order and customer tables get
        /// both, and every other table gets compression only.
        /// </summary>
        public static PushMessage AutoCreate(ipsSite Site, string Table)
        {
            switch (Table)
            {
                case "photo":
                    return new PushMessage(Site, PushMessage.PHOTO);

                case "si_site":
                case "membre":
                case "adresses":
                case "bon":
                case "si_modreg":
                case "si_colis":
                case "si_colisdet":
                case "si_entcdecli":
                case "si_detcdecli":
                    return new PushMessage(Site, PushMessage.ZLIB | PushMessage.CRIPTED);

                default:
                    return new PushMessage(Site, PushMessage.ZLIB);
            }
        }

        public const int PHOTO = 0;
        public const int ZLIB = 1;
        public const int CRIPTED = 2;
    }
}
