/*
 * Builds one HTTP/1.1 response for a request. Write, WriteLine and Translate collect body text in
 * a memory buffer, and Flush hands it to WriteFromStream. WriteFromStream sends the status line
 * and headers from GetRawHeaders with the first packet only, and raw bytes after that. Once
 * headers have gone out, the setters guarded by HeadersAlreadySentException throw. PushBinResource
 * and PushBinFile stream an embedded resource or a file directly, bypassing the buffer.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Reflection;
using LoadResources;

using logger;

namespace NetworkLayer
{
    namespace Comm
    {
        public class VNWHTTPResponse
        {
            #region public structures
            public class HeadersAlreadySentException : Exception
            {
                public HeadersAlreadySentException()
                    : base(LoadPack.Translate("Impossible de modifier les entêtes : celles-ci ont déjà été envoyées"))
                {
                }
            }

            /// <summary>
            /// Start is inclusive and End exclusive; Length is the full size of the resource.
            /// </summary>
            public class HttpRangeHeader
            {
                public long Start;
                public long End;
                public long Length;

                public HttpRangeHeader(long Start, long End, long Length)
                {
                    this.Start = Start;
                    this.End = End;
                    this.Length = Length;
                }
            }
            #endregion

            public readonly VNWHTTPRequest Request;

            string EndLine = "";

            internal VNWHTTPResponse(VNWHTTPRequest Request,string EndLine)
            {
                this.Request = Request;
                this.EndLine = EndLine;
            }

            #region ContentLength
            /// <summary>
            /// Overwritten by each WriteFromStream with the length of the stream being sent.
            /// </summary>
            private long _ContentLength = 0;

            public long ContentLength
            {
                get
                {
                    return _ContentLength;
                }
                set
                {
                    _ContentLength = value;
                }
            }
            #endregion ContentLength

            #region ChunkedTransfer
            /// <summary>
            /// Only adds the Transfer-Encoding line in GetRawHeaders.
            /// </summary>
            public bool ChunkedTransfer = false;
            #endregion ChunkedTransfer

            #region RangeHeader
            private HttpRangeHeader _RangerHeader = null;

            public HttpRangeHeader RangeHeader
            {
                get
                {
                    return _RangerHeader;
                }
                // A range with Start above 0 selects 206 Partial Content, and anything else 200.
                // Because this goes through ResponseCode, it also throws once headers are sent.
                set
                {
                    _RangerHeader = value;

                    if (value != null)
                    {
                        if (value.Start > 0)
                        {
                            ResponseCode = HttpStatusCode.PartialContent;
                        }
                        else
                        {
                            ResponseCode = HttpStatusCode.OK;
                        }
                    }
                    else
                    {
                        ResponseCode = HttpStatusCode.OK;
                    }
                }
            }
            #endregion RangeHeader

            #region KeepAlive
            bool _KeepAlive = false;

            public bool KeepAlive {
                get
                {
                    return _KeepAlive;
                }
                set
                {
                    if (_HeadersSent) throw new HeadersAlreadySentException();
                    _KeepAlive = value;
                }
            }
            #endregion KeepAlive

            #region ResponseCode
            HttpStatusCode _ResponseCode = HttpStatusCode.OK;

            public HttpStatusCode ResponseCode {
                get
                {
                    return _ResponseCode;
                }
                set
                {
                    if (_HeadersSent) throw new HeadersAlreadySentException();
                    _ResponseCode = value;
                }
            }
            #endregion ReponseCode

            #region ContentLastModified
            DateTime _ContentLastModified = DateTime.Now;

            public DateTime LastModified
            {
                get
                {
                    return _ContentLastModified;
                }
                set
                {
                    if (_HeadersSent) throw new HeadersAlreadySentException();
                    _ContentLastModified = value;
                }
            }
            #endregion ContentLastModified

            #region ResponseType
            string _ContentType = "text/html; charset=utf-8";

            public string ContentType
            {
                get
                {
                    return _ContentType;
                }
                set
                {
                    if (_HeadersSent) throw new HeadersAlreadySentException();
                    _ContentType = value;
                }
            }
            #endregion ResponseType

            #region ContentDisposition
            string _ContentDisposition = "";

            public string ContentDisposition
            {
                get
                {
                    return _ContentDisposition;
                }
                set
                {
                    if (_HeadersSent) throw new HeadersAlreadySentException();
                    _ContentDisposition = value;
                }
            }
            #endregion ContentDisposition

            bool _HeadersSent = false;
            MemoryStream _InternalBuffer = null;

            public byte[] GetRawHeaders()
            {
                StringBuilder Headers = new StringBuilder();

                // The reason text is the enum name, so 206 gives "HTTP/1.1 206 PartialContent".
                Headers.Append("HTTP/1.1 ");
                Headers.Append(((int)_ResponseCode).ToString());
                Headers.Append(" ");
                Headers.AppendLine(Enum.GetName(typeof(HttpStatusCode), _ResponseCode));

                Headers.Append("Date: ");
                Headers.AppendLine(DateTime.Now.ToString("R"));
                Headers.Append("Server: Rensaren Replication Service's Embedded WebServer (Rel. ");
                Headers.Append(LoadPack.ProductTrunk);
                Headers.Append("/");
                Headers.Append(LoadPack.ProductRelease);
                Headers.Append(" [Revision ");
                Headers.Append(LoadPack.ProductRelease);
                Headers.AppendLine("])");
                Headers.Append("Last-Modified: ");
                Headers.AppendLine(_ContentLastModified.ToString("R"));
                
                // Start 100, End 200 and Length 1000 give "Content-Range: bytes 100-199/1000" and
                // "Content-Length: 100". A range overrides ContentLength, and a ContentLength of 0
                // sends no length header.
                if (_RangerHeader != null)
                {
                    Headers.Append("Content-Range: bytes ");
                    Headers.AppendLine(_RangerHeader.Start.ToString() + "-" + (_RangerHeader.End - 1).ToString() + "/" + _RangerHeader.Length.ToString());
                    Headers.Append("Content-Length: ");
                    Headers.AppendLine((_RangerHeader.End - _RangerHeader.Start).ToString());
                }
                else if (_ContentLength > 0)
                {
                    Headers.Append("Content-Length: ");
                    Headers.AppendLine(_ContentLength.ToString());
                }

                if (_ContentDisposition != "")
                {
                    Headers.Append("Content-Disposition: ");
                    Headers.AppendLine(_ContentDisposition);
                }

                if (_KeepAlive)
                {
                    Headers.AppendLine("Keep-Alive: timeout=15, max=15");
                    Headers.AppendLine("Connection: Keep-Alive");
                }
                else
                {
                    Headers.AppendLine("Connection: close");
                }

                Headers.Append("Content-Type: ");
                Headers.AppendLine(_ContentType);

                if (ChunkedTransfer)
                    Headers.AppendLine("Transfer-Encoding: chunked");

                // The empty line ends the header block.
                Headers.AppendLine();

                return Encoding.UTF8.GetBytes(Headers.ToString());
            }

            #region Write/Send
            #region Write
            /// <summary>
            /// Empty strings are skipped. The buffer is created on the first non-empty write, and
            /// text is stored as UTF-8.
            /// </summary>
            public void Write(string Content)
            {
                if (Content != "")
                {
                    if (_InternalBuffer == null)
                    {
                        _InternalBuffer = new MemoryStream();
                    }

                    byte[] Buffer = Encoding.UTF8.GetBytes(Content);
                    _InternalBuffer.Write(Buffer, 0, Buffer.Length);
                }
            }

            public void WriteLine(string Content)
            {
                Write(Content);
                Write("\r\n");
            }

            /// <summary>
            /// Formats Content with Args in the culture of the request's slot before buffering it.
            /// </summary>
            public void Translate(string Content, params object[] Args)
            {
                Write(LoadPack.StringLangFormat(Request.EndPoint.SlotCulture, Content, Args));
            }
            #endregion

            public void PushBinResource(string ResName)
            {
                // GetCallingAssembly makes the name resolve in the assembly that called this
                // method. A missing resource raises UEG_Exception carrying the name.
                using (Stream S = Assembly.GetCallingAssembly().GetManifestResourceStream(ResName))
                {
                    if (S == null)
                        throw new logger.UEG_Exception(logger.ExceptionCodes.GENERIC_OBJECT_NOT_FOUND, ResName);

                    // LastModified throws once headers are sent, so both Push methods only work
                    // before any other output has gone out.
                    LastModified = Request.EndPoint.ParentDaemon.OnlineSince;
                    WriteFromStream(S);
                }
            }

            public void PushBinFile(string Filename)
            {
                using (FileStream F = File.OpenRead(Filename))
                {
                    // The file's last write time in UTC becomes the Last-Modified value.
                    LastModified = File.GetLastWriteTimeUtc(Filename);
                    WriteFromStream(F);
                }
            }

            /// <summary>
            /// Needs a seekable stream because Length is read. Headers and body are written later,
            /// when the packet is serialised, so the stream must stay open until then; SendPacket
            /// serialises it before returning, inside the using blocks of PushBinResource and
            /// PushBinFile.
            /// </summary>
            public void WriteFromStream(Stream Flux)
            {
                _ContentLength = Flux.Length;

                VNWPacket Packet = VNWPacket.BuildRaw();
                // Captured before sending, so only the first packet of a response carries headers.
                // Later calls send bare body bytes, and their ContentLength no longer reaches the
                // client.
                bool SendHeaders = !_HeadersSent;
                Packet.StreamWrite += delegate(VNWPacket.StreamWriteEventArgs Args)
                {
                    if (SendHeaders) Args.OutputStream.Write(GetRawHeaders());
                    Args.OutputStream.Write(Flux);
                };

                Request.EndPoint.SendPacket(Packet);

                _HeadersSent = true;
            }

            internal void Flush(bool Final)
            {
                // A non-final flush sets 206 on the field directly, so the headers-sent check of
                // ResponseCode does not apply.
                if (!Final) _ResponseCode = HttpStatusCode.PartialContent;

                if (_InternalBuffer != null)
                {
                    try
                    {
                        _InternalBuffer.Flush();
                        // Writing left the position at the end; rewinding lets WriteFromStream
                        // send the buffer from its first byte.
                        _InternalBuffer.Seek(0, SeekOrigin.Begin);
                        WriteFromStream(_InternalBuffer);
                    }
                    finally
                    {
                        // Cleared even if sending fails, so the next Write starts a new buffer.
                        _InternalBuffer = null;
                    }
                }
            }
            #endregion
        }
    }
}
