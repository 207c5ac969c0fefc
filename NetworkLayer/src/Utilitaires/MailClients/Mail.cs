/*
 * Builds one received mail from header lines and body lines fed in by a client. AddHeader stores
 * each header and picks the body charset and transfer encoding from it. AppendBody then decodes
 * each line with those settings and rejoins the lines into the body. Headers therefore have to be
 * added before body lines, because each line is decoded with the settings in force when it
 * arrives. GetHeaderValue searches the stored header text for a given name.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace NetworkLayer.Utilitaires.MailClients
{
  public class Mail
  {
    public readonly string Id;
    public readonly long Size;
    private bool _Retrieved;
    private StringBuilder _Headers;
    private StringBuilder _MessageBody;
    public string MessageBody { get { return this._MessageBody.ToString(); } }
    public bool Retrieved { get { return this._Retrieved; } }

    private System.Text.Encoding _BodyEncoding = System.Text.Encoding.UTF8;

    private System.Net.Mime.TransferEncoding _TransfertEncoding = System.Net.Mime.TransferEncoding.Unknown;

    private bool _NewLinePending;

    internal Mail(string Id, long Size)
    {
      this.Id = Id;
      this.Size = Size;
      this._Retrieved = false;
      this._Headers = new StringBuilder();
      this._MessageBody = new StringBuilder();
    }

    /// <summary>
    /// Returns the text after the first "Header: " found. For "Subject", a stored "Subject: Hi\r\n"
    /// gives "Hi"; if nothing matches, DefaultValue is returned.
    /// </summary>
    public string GetHeaderValue(string Header, string DefaultValue)
    {
      // The header name goes into the regex as is, and lines must end with CRLF, as AddHeader
      // stores them.
      Regex reg = new Regex(Header + ": (.*)\r\n", RegexOptions.IgnoreCase);
      Match match = reg.Match(_Headers.ToString());
      if (match.Success && match.Groups.Count > 1 && match.Groups[1].Success)
        return match.Groups[1].Value;
      else
        return DefaultValue;
    }

    internal void AddHeader(string Header)
    {
      // Any header marks the mail as retrieved, even if no body follows.
      _Retrieved = true; // Au moins l'entête du message.
      this._Headers.Append(Header + "\r\n");
      string LCHeader = Header.ToLower();
      if (LCHeader.StartsWith("content-type: "))
      {
        // Every charset starting with "iso-", such as iso-8859-15, is decoded as ISO-8859-1.
        // Unlisted content types keep the current encoding, which is UTF-8 by default.
        if (LCHeader.StartsWith("content-type: text/plain; charset=iso-"))
        {
          this._BodyEncoding = System.Text.Encoding.GetEncoding("iso-8859-1");
          return;
        }
        // Only an exact full header matches here; extra parameters or different spacing leave the
        // encoding unchanged.
        switch (Header.ToLower())
        {
          case "content-type: text/plain; charset=utf-8":
            this._BodyEncoding = System.Text.Encoding.UTF8;
            return;
          case "content-type: text/plain; charset=ascii":
            this._BodyEncoding = System.Text.Encoding.ASCII;
            return;
        }
      }
      else if (LCHeader.StartsWith("content-transfer-encoding: "))
      {
        // 7bit and 8bit bodies are kept as is. Any other transfer encoding than quoted-printable is
        // rejected with an exception, so such a mail cannot be read.
        switch (LCHeader)
        {
          case "content-transfer-encoding: 7bit":
          case "content-transfer-encoding: 8bit":
            return;
          case "content-transfer-encoding: quoted-printable":
            this._TransfertEncoding = System.Net.Mime.TransferEncoding.QuotedPrintable;
            return;
        }
        throw new NotSupportedException(LoadResources.LoadPack.Translate("Mail illisible : format de transfert (content-transfer-encoding) non géré (utilisez quoted-printable) !"));
      }
    }

    internal void AppendBody(byte[] BodyPart)
    {
      // Lines come without their terminator, which is put back before the next line.
      if (_NewLinePending)
        this._MessageBody.AppendLine();
      // Assumes the next line starts a new line unless a soft break below says otherwise.
      _NewLinePending = true;
      switch (_TransfertEncoding)
      {
        case System.Net.Mime.TransferEncoding.QuotedPrintable:
          using (System.IO.MemoryStream FlatBody = new System.IO.MemoryStream())
          {
            // Only uppercase hex is matched. For example, "caf=C3=A9" becomes the bytes c, a, f,
            // 0xC3, 0xA9, which read as "café" in UTF-8.
            Regex EncodedChar = new Regex("=[0-9A-Z]{2}", RegexOptions.Multiline);
            string RawBody = ASCIIEncoding.ASCII.GetString(BodyPart);
            // A trailing "=" is a soft line break: it is removed, and the next line is joined with
            // no newline.
            if (RawBody.EndsWith("="))
            {
              RawBody = RawBody.Substring(0, RawBody.Length - 1);
              _NewLinePending = false;
            }
            int Position = 0;
            int PartSize = 0;
            while (EncodedChar.IsMatch(RawBody, Position))
            {
              Match match = EncodedChar.Match(RawBody, Position);
              PartSize = match.Index - Position;
              if (PartSize > 0)
              {
                byte[] DistQT = ASCIIEncoding.ASCII.GetBytes(RawBody.Substring(Position, PartSize));
                FlatBody.Write(DistQT, 0, DistQT.Length);
              }
              FlatBody.WriteByte(Convert.ToByte(match.Groups[0].Value.Substring(1), 16));
              // Skips the three characters "=XX" just decoded.
              Position = match.Index + 3;
            }
            PartSize = RawBody.Length - Position;
            if (PartSize > 0)
            {
              byte[] DistQT = ASCIIEncoding.ASCII.GetBytes(RawBody.Substring(Position, PartSize));
              FlatBody.Write(DistQT, 0, DistQT.Length);
            }
            // The bytes are decoded one line at a time with the charset chosen from the headers.
            this._MessageBody.Append(this._BodyEncoding.GetString(FlatBody.ToArray()));
          }
          break;
        default :
          this._MessageBody.Append(this._BodyEncoding.GetString(BodyPart));
          break;
      }
    }

  }
}
