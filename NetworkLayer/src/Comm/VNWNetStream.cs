/*
 * Write-only stream that frames each outgoing packet for one endpoint and sends it through a chain
 * of stages built per packet. Init writes an optional two-hex-digit packet counter and, for zipped
 * or encrypted packets, a base64 header, then stacks GZip, encryption and Base64 stages so data is
 * compressed, then encrypted, then encoded before reaching the network writer; other packets go
 * raw or through a CRLF-protecting encoder. The caller runs Init, writes the body, then Flush,
 * which closes the chain, ends non-raw packets with CR LF and records statistics. The next packet
 * needs Init again, and a write error closes the endpoint.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LoadResources;
using NetworkLayer.Utilitaires;

namespace NetworkLayer.Comm
{
    public class VNWNetStream : Stream
    {
        private const int _InternalBuffersLen = 8192;
        private const int _InternalBufInCharLen = 4096;
        private static readonly byte[] _NewLineArray = new byte[] { 13, 10 };

        private VNWEndPoint _EndPoint;
        private VNWNetworkWriter _NetworkLayerWriter;
        private Stream _WritingStream;
        private Stream _ZippingStream;
        private Stream _EncryptionStream;
        private Stream _B64EncodingStream;
        private Stream _CRLFShunkStream;
        /// <summary>
        /// Per-packet counter, sent only when the peer's flags include NP.
        /// </summary>
        private int _PacketsNoCtrlSend;
        public readonly Mutex WriteSocketMutex = new Mutex();
        private VNWPacketProperties _CurrentProperties = VNWPacketProperties.Raw;

        public VNWNetStream(VNWEndPoint EndPoint)
        {
            _EndPoint = EndPoint;
            // Every stage of the chain ends at this writer, which sends on the endpoint socket and
            // counts into its send statistics.
            _NetworkLayerWriter = new VNWNetworkWriter(_EndPoint._Socket, _EndPoint._StatsCollector.Send);
            Init(VNWPacketProperties.Raw);
        }

        public void Init(VNWPacketProperties Props)
        {
            try
            {
                if (_EndPoint._Socket == null) return;

                StringBuilder Header = new StringBuilder();
                _CurrentProperties = Props;

                if ((_EndPoint._EndPointCaps.ProtocolFlags & VNWCapabilities.PacketOptions.NP) == VNWCapabilities.PacketOptions.NP)
                {
                    // Keeps the counter within 00 to FF: after 255 is sent as "FF" it becomes 256,
                    // so the next call resets it and sends "00".
                    if (_PacketsNoCtrlSend > 255) _PacketsNoCtrlSend = 0;
                    Header.Append(string.Format("{0:X2}", _PacketsNoCtrlSend++));
                }

                // Zipped or encrypted bodies are Base64-encoded, and the header carries the flag
                // value as a decimal number followed by a space.
                if ((Props & (VNWPacketProperties.Crypted | VNWPacketProperties.GZipped)) != 0)
                {
                    _CRLFShunkStream = null;
                    _B64EncodingStream = new CryptoStream(_NetworkLayerWriter, new ToBase64Transform(), CryptoStreamMode.Write);
                    _WritingStream = _B64EncodingStream;
                    Header.Append("*base64* ");
                    Header.Append((int)Props);
                    Header.Append(" ");

                    // Each stage wraps the current top, so the last one added gets data first:
                    // GZip, then encryption, then Base64.
                    if ((Props & VNWPacketProperties.Crypted) != 0)
                    {
                        SymmetricAlgorithm Provider = _EndPoint._EndPointCaps._CryptProvider;
                        // Without a provider set through the endpoint capabilities this throws,
                        // and the catch below closes the endpoint.
                        if (Provider == null) throw new VNWPacketCryptMissingKeyException();
                        _EncryptionStream = new CryptoStream(_WritingStream, Provider.CreateEncryptor(), CryptoStreamMode.Write);
                        _WritingStream = _EncryptionStream;
                    }
                    else _EncryptionStream = null;

                    if ((Props & VNWPacketProperties.GZipped) != 0)
                    {
                        _ZippingStream = new GZipStream(_WritingStream, CompressionMode.Compress);
                        _WritingStream = _ZippingStream;
                    }
                    else _ZippingStream = null;
                }
                else
                {
                    // With Raw, bytes go straight to the network writer; otherwise they pass
                    // through the CRLF-protecting encoder with this marker string.
                    if ((Props & VNWPacketProperties.Raw) != 0)
                    {
                        _CRLFShunkStream = null;
                        _WritingStream = _NetworkLayerWriter;
                    }
                    else
                    {
                        _CRLFShunkStream = new CRLFProtectedStreamEncoder(_NetworkLayerWriter, "&~/:");
                        _WritingStream = _CRLFShunkStream;
                    }
                    _ZippingStream = null;
                    _B64EncodingStream = null;
                    _EncryptionStream = null;
                }

                // The header goes to the network writer directly, bypassing the chain, and ahead
                // of the body since Init runs before the body writes.
                if (Header.Length > 0) _NetworkLayerWriter.Write(Header);
            }
            catch (Exception ex)
            {
                _EndPoint.Close();
                throw new Exception(LoadPack.Translate("Erreur à l'écriture sur le support réseau"), ex);
            }
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            try
            {
                // Data is dropped without error when the socket is gone or no chain exists, as
                // after Flush or Clean until Init runs again.
                if (_EndPoint._Socket == null || _WritingStream == null) return;
                _WritingStream.Write(buffer, offset, count);
                // Counts the caller's bytes, before compression, encryption or Base64.
                _EndPoint._StatsCollector.Send.Volume.Collect(count);
            }
            catch (Exception ex)
            {
                _EndPoint.Close();
                throw new Exception(LoadPack.Translate("Erreur à l'écriture sur le support réseau"), ex);
            }
        }

        public void Write(byte[] buffer)
        {
            Write(buffer, 0, buffer.Length);
        }

        public void Write(StringBuilder Msg)
        {
            // One encoder serves all chunks, so a surrogate pair split at a chunk edge still
            // encodes correctly.
            Encoder Enc = Encoding.UTF8.GetEncoder();
            int Remaining = Msg.Length;
            if (Remaining > 0)
            {
                char[] Chars = new char[_InternalBufInCharLen];
                // Sized for the worst case of 4 bytes per char, plus 4 bytes more.
                byte[] Bytes = new byte[_InternalBufInCharLen * 4 + 4];
                int Index = 0;
                int CharCount, ByteCount;
                do
                {
                    // Flush is true for any chunk under 4096 chars, and the loop stops at the
                    // first chunk giving no bytes. Example: 5000 chars give chunks of 4096 and
                    // 904, then an empty chunk yields 0 bytes and ends the loop.
                    CharCount = Remaining > _InternalBufInCharLen ? _InternalBufInCharLen : Remaining;
                    Msg.CopyTo(Index, Chars, 0, CharCount);
                    ByteCount = Enc.GetBytes(Chars, 0, CharCount, Bytes, 0, CharCount != _InternalBufInCharLen);
                    Index += CharCount;
                    Remaining -= CharCount;
                    if (ByteCount > 0) Write(Bytes, 0, ByteCount);
                } while (ByteCount > 0);
            }
        }

        public void Write(Stream Stream)
        {
            byte[] Buffer = new byte[_InternalBuffersLen];
            int Size = 0;
            int BufferLen = Buffer.Length;
            do
            {
                Size = Stream.Read(Buffer, 0, BufferLen);
                if (Size > 0) Write(Buffer, 0, Size);
            } while (Size > 0);
        }

        /// <summary>
        /// Closes stages from the outermost inward, so each writes its last data into the next: the
        /// GZip footer, the final padded cipher block, then the last Base64 characters. Errors are
        /// swallowed.
        /// </summary>
        public void Clean()
        {
            try
            {
                if (_CRLFShunkStream != null)
                {
                    _CRLFShunkStream.Close();
                    _CRLFShunkStream = null;
                }
                if (_ZippingStream != null)
                {
                    _ZippingStream.Close();
                    _ZippingStream = null;
                }
                if (_EncryptionStream != null)
                {
                    _EncryptionStream.Close();
                    _EncryptionStream = null;
                }
                if (_B64EncodingStream != null)
                {
                    _B64EncodingStream.Close();
                    _B64EncodingStream = null;
                }
                _WritingStream = null;
            }
            catch
            {
            }
        }

        public override void Flush()
        {
            try
            {
                if (_EndPoint._Socket != null)
                {
                    try
                    {
                        // Flush pushes buffered data down; Clean in the finally then closes the
                        // stages, which writes their final blocks even if a flush fails.
                        if (_CRLFShunkStream != null) _CRLFShunkStream.Flush();
                        if (_ZippingStream != null) _ZippingStream.Flush();
                        if (_EncryptionStream != null) _EncryptionStream.Flush();
                        if (_B64EncodingStream != null) _B64EncodingStream.Flush();
                    }
                    finally
                    {
                        Clean();
                    }

                    // Non-raw packets end with CR LF; raw packets get no terminator.
                    if ((_CurrentProperties & VNWPacketProperties.Raw) == 0)
                        _NetworkLayerWriter.Write(_NewLineArray, 0, _NewLineArray.Length);
                    _NetworkLayerWriter.Flush();

                    // Each flushed packet counts once in Qty, plus QtyCrypt and QtyZip by flag, or
                    // QtyRegular when neither flag is set.
                    _EndPoint._StatsCollector.Send.Qty.Collect(1L);
                    if ((_CurrentProperties & VNWPacketProperties.Crypted) != 0)
                        _EndPoint._StatsCollector.Send.QtyCrypt.Collect(1L);
                    if ((_CurrentProperties & VNWPacketProperties.GZipped) != 0)
                        _EndPoint._StatsCollector.Send.QtyZip.Collect(1L);
                    if ((_CurrentProperties & (VNWPacketProperties.Crypted | VNWPacketProperties.GZipped)) == 0)
                        _EndPoint._StatsCollector.Send.QtyRegular.Collect(1L);
                }
            }
            catch (Exception ex)
            {
                _EndPoint.Close();
                throw new Exception(LoadPack.Translate("Erreur à l'écriture sur le support réseau"), ex);
            }
        }

        /// <summary>
        /// Closes the chain and the network writer and ignores every error, so Close never throws.
        /// </summary>
        public override void Close()
        {
            try
            {
                Clean();
                try
                {
                    if (_NetworkLayerWriter != null) _NetworkLayerWriter.Close();
                }
                catch
                {
                }
                base.Close();
            }
            catch
            {
            }
        }
    }
}
