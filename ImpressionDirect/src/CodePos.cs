/*
 * Sends text, raw bytes and stored command sequences to a receipt printer through a Port.IPort,
 * and is the base class for printers of specific documents. While AttentAfficheur is true, every
 * write first takes the shared GestionAfficheur monitor, so its output does not interleave with
 * other code that locks that monitor. The monitor is re-entrant, so Command and WriteLn can call
 * the Write methods while already inside their own lock. On a COM port each byte goes out on its
 * own after waiting on the port's ControlWrite check, with cancellation and a timeout; other ports
 * receive whole strings or arrays. Characters pass through ConvertChar, which rewrites accented
 * letters, the euro and the pound sign according to the configured printer options, and callers
 * bracket their output between Open and Close.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TemplateObjet;
using System.Drawing;

namespace ImpressionDirect
{
    /// <summary>
    /// Subclasses lay out a document and call these helpers between Open and Close.
    /// </summary>
    public abstract class CodePos
    {
        #region Declaration des variables

        /// <summary>
        /// With this constructor Port stays null, so IsPort returns false until the property is
        /// set.
        /// </summary>
        public CodePos()
        { }

        public CodePos(Port.IPort Port)
        {
            this.Port = Port;
        }
        public CodePos(Port.IPort Port, DesignProgress.Traitment Source)
        {
            this.Port = Port;
            this.Source = Source;
        }

        protected const int TailleSomme = 10;
        protected const int Decalage = 4;
        protected const int TailleQteReg = 3;

        /// <summary>
        /// Decides whether writes lock the shared monitor; it starts true, and once it is cleared,
        /// writes run without the lock.
        /// </summary>
        private bool _AttentAfficheur = true;
        public bool AttentAfficheur
        {
            get { return _AttentAfficheur; }
            // Any assignment clears the flag, and the change is made under the monitor so it
            // cannot happen while a write holds the lock.
            set { lock (ImpressionDirect.Afficheur.GestionAfficheur.Monitor) _AttentAfficheur = false; }
        }

        private Port.IPort _Port;
        public Port.IPort Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        private TemplateObjet.ProgressTraitment _Source;
		public TemplateObjet.ProgressTraitment Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        public const byte Esc = 27;
        public const byte GS = 29;
        public const byte US = 31;
        protected int _CptFin;

        #endregion

        #region Procedure de base

        /// <summary>
        /// The handler is subscribed before the port opens; each Open needs its own Close, or the
        /// handler stays subscribed once for each extra Open.
        /// </summary>
        public void Open()
        {
            _Port.PinChangedEventHandler += new EventHandler<Port.PinChangedEventArgs>(_Port_PinChangedEventHandler);
            _Port.Open();
        }

        private void _Port_PinChangedEventHandler(object sender, Port.PinChangedEventArgs e)
        {
        }

        /// <summary>
        /// Removal with a new delegate instance works because delegates compare equal by target and
        /// method.
        /// </summary>
        public void Close()
        {
            _Port.Close();
            _Port.PinChangedEventHandler -= new EventHandler<Port.PinChangedEventArgs>(_Port_PinChangedEventHandler);
        }

        public bool IsPort()
        {
            return _Port != null;
        }

        #region Port && Ecriture

        /// <summary>
        /// Enters the monitor only while the flag is set; if the flag was cleared while this thread
        /// waited, it leaves at once and holds no lock. Nested calls on the same thread re-enter
        /// without blocking.
        /// </summary>
        private void GestionAfficheurMutexWaitOne()
        {
            if (_AttentAfficheur)
            {
                System.Threading.Monitor.Enter(ImpressionDirect.Afficheur.GestionAfficheur.Monitor);
                if (!_AttentAfficheur)
                    System.Threading.Monitor.Exit(ImpressionDirect.Afficheur.GestionAfficheur.Monitor);
            }
        }
        /// <summary>
        /// Pairs with GestionAfficheurMutexWaitOne, making the single Exit that matches the Enter
        /// made there while the flag is set.
        /// </summary>
        private void GestionAfficheurMutexReleaseMutex()
        {
            if (_AttentAfficheur)
                System.Threading.Monitor.Exit(ImpressionDirect.Afficheur.GestionAfficheur.Monitor);
        }

        /// <summary>
        /// On a COM port each converted character is cast to a byte, keeping only its low 8 bits,
        /// and paced through WriteByte; other ports get the converted text gathered into one write.
        /// Both paths flush at the end, and a null string throws before anything is sent.
        /// </summary>
        public virtual void Write(string donnee)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                System.Text.StringBuilder strB = new System.Text.StringBuilder();
                for (int i = 0; i < donnee.Length; i++)
                {
                    string charCurr = ConvertChar(donnee[i]);
                    if (_Port.IsCOM)
                        foreach (char cc in charCurr)
                            WriteByte((byte)cc);
                    else
                        strB.Append(charCurr);
                }
                if (!_Port.IsCOM)
                    Port.Write(strB.ToString());
                _Port.Flush();
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// On a COM port, while ControlWrite returns true, it waits in rounds of TailleSomme (10)
        /// sleeps of 20 ms and checks Source for cancellation before each sleep. The 101st round
        /// throws TimeoutException, so a byte is given up after about 101 × 200 ms ≈ 20 s. Other
        /// ports write at once, and every caller takes the monitor first.
        /// </summary>
        private void WriteByte(byte Code)
        {
            int Comptage = 0;
            if (_Port.IsCOM)
                while (_Port.ControlWrite())
                {
                    for (int i = 0; i < TailleSomme; i++)
                    {
                        if (Source != null)
                            Source.CancelCheck();
                        System.Threading.Thread.Sleep(20);
                    }
                    if (++Comptage > 100)
                        throw new TimeoutException();
                }
            _Port.Write(Code);
        }

        /// <summary>
        /// Raw bytes bypass ConvertChar, and unlike the string overload this one does not call
        /// Flush.
        /// </summary>
        public virtual void Write(byte[] donnee)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                if (_Port.IsCOM)
                    foreach (byte octetcurr in donnee)
                        WriteByte(octetcurr);
                else
                    Port.Write(donnee);
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// Behaves like the array overload; on non-COM ports the list is copied into an array and
        /// sent in one write.
        /// </summary>
        public virtual void Write(List<byte> donnee)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                if (_Port.IsCOM)
                    foreach (byte octetcurr in donnee)
                        WriteByte(octetcurr);
                else
                    Port.Write(donnee.ToArray());
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// Each character is converted on its own, and on non-COM ports each converted piece is
        /// written separately instead of being gathered.
        /// </summary>
        public virtual void Write(char[] donnee)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                foreach (char caractcurr in donnee)
                {
                    string Code = ConvertChar(caractcurr);
                    if (_Port.IsCOM)
                        foreach (char cc in Code)
                            WriteByte((byte)cc);
                    else
                        Port.Write(Code);
                }
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        public virtual void Write(char donnee)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                string Code = ConvertChar(donnee);
                if (_Port.IsCOM)
                    foreach (char cc in Code)
                        WriteByte((byte)cc);
                else
                    _Port.Write(Code);
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// WriteByte itself chooses between paced COM output and a direct write.
        /// </summary>
        public virtual void Write(byte donnee)
        {
            GestionAfficheurMutexWaitOne();
            try { WriteByte(donnee); }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// Appends a line feed and then a carriage return, in that order, and goes through
        /// Write(string), so the text is converted and flushed.
        /// </summary>
        public virtual void WriteLn(string donnne)
        {
            this.Write(donnne + '\n' + '\r');
        }

        /// <summary>
        /// Word wrap: it scans back from index Max-1 for a space, writes the text before it and
        /// wraps the rest again. For "ab cd ef" with Max 5, the space at index 2 gives "ab", then
        /// "cd ef" fits. If there is no space in the first Max characters, or Max is 0 or less, the
        /// whole line is written unwrapped.
        /// </summary>
        public virtual void WriteLn(string donnne, int Max)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                if (donnne.Length > Max)
                {
                    bool b = false;
                    for (int i = Max - 1; i >= 0; i--)
                        if (donnne[i] == ' ')
                        {
                            b = true;
                            WriteLn(donnne.Substring(0, i));
                            WriteLn(donnne.Substring(i + 1), Max);
                            break;
                        }
                    if (!b)
                        Write(donnne + '\n' + '\r');
                }
                else
                    Write(donnne + '\n' + '\r');
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// p.X goes with VerticalPosition and p.Y with HorizontalPosition, each as low byte then
        /// high byte; X = 300 sends 44, 1.
        /// </summary>
        public virtual void Write(Point p, string donnee)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                Command(VerticalPosition, Convert.ToByte(p.X & 0xff), Convert.ToByte((p.X >> 8) & 0xff));
                Command(HorizontalPosition, Convert.ToByte(p.Y & 0xff), Convert.ToByte((p.Y >> 8) & 0xff));
                Write(donnee);
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// A char is converted through Write(char) and a string through Write(string); anything
        /// else goes through Convert.ToByte, so an int above 255 throws OverflowException and a
        /// nested array cannot be converted.
        /// </summary>
        public void Command(params object[] Args)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                foreach (object O in Args)
                {
                    if (O is char)
                        Write((char)O);
                    else if (O is string)
                        Write((string)O);
                    else
                        Write(Convert.ToByte(O));
                }
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// Sends a stored sequence followed by its parameters without nesting the array as one
        /// argument; Command(CodePage, n) sends Esc, 't', n.
        /// </summary>
        public void Command(object[] Args0, params object[] Args)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                Command(Args0);
                Command(Args);
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// Sends a command, a text payload and a trailing sequence in that order, as PrintCodeBarre
        /// does.
        /// </summary>
        public void Command(object[] Args0, string Args1, object[] Args2)
        {
            GestionAfficheurMutexWaitOne();
            try
            {
                Command(Args0);
                Write(Args1);
                Command(Args2);
            }
            finally { GestionAfficheurMutexReleaseMutex(); }
        }

        /// <summary>
        /// The configured code page number is converted to a byte, so a value above 255 throws.
        /// </summary>
        public void CommandCodePage()
        {
            Command(CodePage, Convert.ToByte(ParamIDirect.OptionIDirect.InformationEpson.CodePage));
        }

        #endregion

        #endregion

        #region Liste Commandes Simples

        /// <summary>
        /// Stored sequences for Command; elements may mix bytes, ints, chars and strings because
        /// Command dispatches on each element's type.
        /// </summary>
        public static object[] InitPrint = { Esc, (object)'@' };
        public static object[] SelectBandeCaisse = { Esc, "c0", (byte)1 };
        public static object[] SelectTicket = { Esc, "c0", (byte)2 };
        public static object[] SelectFacturette = { Esc, "c0", (byte)4 };
        public static object[] CommandBandeCaisse = { Esc, "c1", (byte)1 };
        public static object[] CommandTicket = { Esc, "c1", (byte)2 };
        public static object[] CommandFacturette = { Esc, "c1", (byte)4 };
        public static object[] ModePage = { Esc, "L" };
        public static object[] ModeStandard = { Esc, "S" };
        public static object[] RetourLigne = { Esc, "e" };
        public static object[] FontANormal = { Esc, '!', 0x00 };
        public static object[] FontAGras = { Esc, '!', 0x08 };
        public static object[] FontBNormal = { Esc, '!', 0x01 };
        public static object[] FontBGras = { Esc, '!', 0x09 };
        public static object[] FontANormalX2Y2 = { Esc, '!', 0x30 };
        public static object[] FontAGrasX2Y2 = { Esc, '!', 0x38 };
        public static object[] FontBNormalX2Y2 = { Esc, '!', 0x31 };
        public static object[] FontBGrasX2Y2 = { Esc, '!', 0x39 };
        public static object[] FontBNormalX2 = { Esc, '!', (byte)33 };
        public static object[] FontBGrasX2 = { Esc, '!', (byte)41 };
        public static object[] OpenTiroir = { Esc, 'p', 0, 20, 80 };
        public static object[] CodePage = { Esc, 't' };
        public static object[] Cut = { Esc, 'i' };
        public static object[] NewCut = {GS,'V', 0, 48 };
        public static object[] PrintLigneLogoNormal = { Esc, '*', (byte)0x00 };
        public static object[] PrintLigneLogoCondenser = { Esc, '*', (byte)0x01 };
        public static object[] EspaceDefautLigne = { Esc, '2' };
        public static object[] EspaceLigne = { Esc, '3' };
        public static object[] SautLigne = { (byte)0x0A };
        public static object[] FinChaine = { (byte)0x00 };
        public static object[] EjectPaper = { (byte)0x0c };
        public static object[] PrintEreaWidth = { Esc, 'W' };
        public static object[] Direction = { Esc, 'T' };
        public static object[] VerticalPosition = { GS, '$' };
        public static object[] HorizontalPosition = { Esc, '$' };
        public static object[] CodeBarres = { GS, 'h', 50, GS, 'k', 2 };
        public static object[] CodeBarres39 = { GS, 'h', 50, GS, 'k', 4 };
        public static object[] CodeBarresEan = { GS, 'h', 50, GS, 'k', 'I' };
        public static object[] DecalageEcriture = { Esc, '\\' };
        public static object[] Centrer = { Esc, 'a', (byte)1 };
        public static object[] Afficheur = { Esc, '=', (byte)2 };
        public static object[] Imprimante = { Esc, '=', (byte)1 };
        public static object[] CurOff = { US, 'C', 0x00 };
        public static object[] WLigne1 = { US, '$', 1, 1 };
        public static object[] WLigne2 = { US, '$', 1, 2 };
        #endregion

        /// <summary>
        /// Returns a string because some mappings yield more than one character, so every caller
        /// writes all of the returned characters.
        /// </summary>
        public static string ConvertChar(char Char)
        {
            // Without accent support, accented letters become their plain letters, and æ/Æ become
            // two letters.
            if (!ParamIDirect.OptionIDirect.InformationEpson.SupportAccent)
                switch (Char)
                {
                    case 'è': 
                    case 'é': 
                    case 'ê': 
                    case 'ë': 
                        return "e";
                    case 'à': 
                    case 'á': 
                    case 'â':
                    case 'ã':
                    case 'ä':
                    case 'å': 
                        return "a";
                    case 'ì':
                    case 'í':
                    case 'î':
                    case 'ï':
                        return "i";
                    case 'ò':
                    case 'ó':
                    case 'ô':
                    case 'õ':
                    case 'ö':
                        return "o";
                    case 'ù':
                    case 'ú':
                    case 'û':
                    case 'ü':
                        return "u";
                    case 'ÿ':
                        return "y";
                    case 'ç': 
                        return "c";
                    case 'æ':
                        return "ae";
                    case 'È':
                    case 'É':
                    case 'Ê':
                    case 'Ë':
                        return "E";
                    case 'À':
                    case 'Á':
                    case 'Â':
                    case 'Ä':
                    case 'Å':
                        return "A";
                    case 'Ì':
                    case 'Í':
                    case 'Î':
                    case 'Ï':
                        return "I";
                    case 'Ò':
                    case 'Ó':
                    case 'Ô':
                    case 'Õ':
                    case 'Ö':
                        return "O";
                    case 'Ù':
                    case 'Ú':
                    case 'Û':
                    case 'Ü':
                        return "U";
                    case 'Ý':
                        return "Y";
                    case 'Ç':
                        return "C";
                    case 'Æ':
                        return "AE";
                }
            else
                switch (Char)
                {
                    // With accent support, some letters map to one character whose numeric value
                    // is sent as the byte, and the rest fall back to the plain letter.
                    case 'é': return ((char)130).ToString();
                    case 'è': return ((char)138).ToString();
                    case 'ê': return ((char)136).ToString();
                    case 'ë': return ((char)137).ToString();
                    case 'à': return ((char)133).ToString();
                    case 'â': return ((char)131).ToString();
                    case 'á':
                    case 'ã':
                    case 'ä':
                    case 'å': return "a";
                    case 'ï': return ((char)139).ToString();
                    case 'î': return ((char)140).ToString();
                    case 'ì':
                    case 'í': return "i";
                    case 'ò': return ((char)162).ToString();
                    case 'ô': return ((char)147).ToString();
                    case 'ó':
                    case 'õ':
                    case 'ö': return "o";
                    case 'ù': return ((char)151).ToString();
                    case 'û': return ((char)150).ToString();
                    case 'ü': return ((char)129).ToString();
                    case 'ú': return ((char)163).ToString();
                    case 'ÿ': return "y";
                    case 'ç': return ((char)135).ToString();
                    case 'æ': return "ae";
                    case 'É': return ((char)144).ToString();
                    case 'È': return ((char)145).ToString();
                    case 'Ê': return ((char)146).ToString();
                    case 'Ë': return ((char)148).ToString();
                    case 'À': return ((char)142).ToString();
                    case 'Â': return ((char)132).ToString();
                    case 'Á':
                    case 'Ä':
                    case 'Å': return "A";
                    case 'Ï': return ((char)149).ToString();
                    case 'Î': return ((char)168).ToString();
                    case 'Ì':
                    case 'Í': return "I";
                    case 'Ô': return ((char)153).ToString();
                    case 'Ò':
                    case 'Ó':
                    case 'Õ':
                    case 'Ö': return "O";
                    case 'Ù': return ((char)157).ToString();
                    case 'Ú': return "U";
                    case 'Û': return ((char)158).ToString();
                    case 'Ü': return ((char)154).ToString();
                    case 'Ý': return "Y";
                    case 'Ç': return ((char)128).ToString();
                    case 'Æ': return "AE";
                }

            // 8364 is the euro sign's code point; with euro support it becomes a multi-character
            // escape sequence, otherwise "E".
            if (Char == 8364)
                if (!ParamIDirect.OptionIDirect.InformationEpson.SupportEuro)
                    return "E";
                else
                    return (char)0x1b + "t" + (char)0x13 + "Õ";
            // The pound sign always becomes an escape sequence, whatever the options say.
            if (Char == '£')
                return (char)0x1b + "R" + (char)0x03 + "#";
            // Any other character, including letters that the active switch does not list, is
            // returned unchanged.
            return Char.ToString();
        }

        /// <summary>
        /// The first dimension is rows and the second is bytes per row. Line spacing is set from
        /// HauteurLigneLogo once, each row sends its byte count as low/high (384 gives 128, 1)
        /// followed by its bytes and a line feed, and the default spacing is restored at the end.
        /// </summary>
        public void PrintLogo(byte[,] LogoTicket)
        {
            int Taille = LogoTicket.GetLength(1);
            Command(EspaceLigne, (byte)(ParamIDirect.OptionIDirect.InformationEpson.HauteurLigneLogo));
            for (int i = 0; i < LogoTicket.GetLength(0); i++)
            {
                Command(PrintLigneLogoNormal, (byte)(Taille & 0xFF), (byte)((Taille >> 8) & 0xFF));
                for (int j = 0; j < Taille; j++)
                    Write(LogoTicket[i, j]);
                Command(SautLigne);
            }
            Command(EspaceDefautLigne);
            Command(SautLigne);
        }

        /// <summary>
        /// The code is trimmed and left-padded with '0' to 13 characters ("12345" becomes
        /// "0000000012345"); longer codes are not cut. A line feed is sent even when barcodes are
        /// not supported.
        /// </summary>
        public void PrintCodeBarre(string Code)
        {
            if (ParamIDirect.OptionIDirect.InformationEpson.SupportCodeBarre)
            {
                Command(Centrer);
                Command(CodeBarres, Code.Trim().PadLeft(13, '0'), FinChaine);
            }
            Command(SautLigne);
        }

        /// <summary>
        /// Which cut sequence is used depends only on the NewCut option.
        /// </summary>
        public void CutTicket()
        {
            if (ParamIDirect.OptionIDirect.InformationEpson.NewCut)
                Command(NewCut);
            else
                Command(Cut);
        }
    }
}
