/*
 * Collects timestamped message lines for one log, each with a severity level, and keeps the
 * highest level seen in the low six bits of an integer flag. Upper flag bits are carried unchanged
 * from the constructor or the database. A log can be rendered as an HTML table, either as a full
 * page or as a fragment. It can also be rendered as CSV rows with a store and sale-date header, or
 * turned into replication insert instructions for the logapplicatif and detlog tables. The static
 * Read methods rebuild a log from those tables through two queries. The HTML path depends on a CSS
 * line list that is built on demand or chosen with NormalCSS or BlackCSS.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using RepCommon;
using RepGestionBase.Replication;
using System.IO;
using System.Reflection;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using TemplateObjet.API;
using LoadResources;

namespace RepGestionBase.Utilitaire
{
    public class LogWriter
    {
        /// <summary>
        /// Holds the flag. The upper bits come only from the four-argument constructor. The low six
        /// bits are raised by Add through _NiveauErreur.
        /// </summary>
        private int _Flag;
        /// <summary>
        /// Flag composé d'un payload et d'un niveaux d'erreur cf NiveauErreur
        /// </summary>
        public int Flag { get { return _Flag; } }
        /// <summary>
        /// Corps du message (contient la datetime, le contenu, et le niveau de ligne d'un message)
        /// </summary>
        private LigneWriters _LigneWriters = new LigneWriters();
        /// <summary>
        /// Datestamp de la création de l'objet LogWriter
        /// </summary>
        public DateTime DateTime = DateTime.UtcNow;
        /// <summary>
        /// Titre du LogWriter
        /// </summary>
        public String Titre;
        /// <summary>
        /// Written as its integer value in the "type" column. Its enum description opens every CSV
        /// header.
        /// </summary>
        public TypeLogApplicatif TypeLogApplicatif;
        /// <summary>
        /// Null until GenerationHtml receives non-null params, or until BlackCSS or NormalCSS is
        /// called. GenerationHeader iterates it, so it must be set by then.
        /// </summary>
        private List<string> _CSS;
        /// <summary>
        /// Numéro unique du magasin afin de savoir à quel magasin à été rattaché le message pour une consultation exportée du Log Web
        /// </summary>
        private Int64 _No_MagasinSite;
        /// <summary>
        /// Caisse de la date de vente qui a été impacté lors du traitement
        /// </summary>
        private Int32 _Caisse;
        /// <summary>
        /// Code associé au magasin
        /// </summary>
        private Int32 _Code_magasin;
        /// <summary>
        /// Calcul du niveau d'erreur à partir de flag.
        /// </summary>
        public Typeligne NiveauErreur
        {
            get
            {
                // Masks the low six bits. For example, a flag of 0x141 gives level 0x01, and the
                // 0x140 payload is ignored.
                return ((Typeligne)(_Flag & 0x3f));
            }
        }
        /// <summary>
        /// Le FLAG est composé par un payload défini par le projet et par le niveau d'erreur dans les 6 bits de poids faibles
        /// </summary>
        private Typeligne _NiveauErreur
        {
            // Clears the low six bits and then adds the level, which leaves the payload intact for
            // levels from 0 to 63. For example, a flag of 0x142 set to level 3 becomes 0x143.
            set { _Flag = ((_Flag & ~0x3f) + (int)value); }
        }
        /// <summary>
        /// Lignes du LogWriter
        /// </summary>
        public LigneWriters LigneWriters
        {
            get { return _LigneWriters; }
        }
        /// <summary>
        /// MinValue means no sale date is known. Only Read fills it, and only when the stored date
        /// is not null. GenerationCSV then leaves the date and till columns empty.
        /// </summary>
        DateTime _datevte = DateTime.MinValue;

        /// <summary>
        /// Leaves Titre null, the flag 0, an empty line list and no CSS.
        /// </summary>
        public LogWriter()
        { }

        public LogWriter(string Titre, TypeLogApplicatif TypeLogApplicatif)
        {
            this.Titre = Titre;
            this.TypeLogApplicatif = TypeLogApplicatif;
        }

        /// <summary>
        /// Adopts the given LigneWriters instance itself. reader_DatasTraitment relies on this and
        /// keeps adding lines to that collection after construction.
        /// </summary>
        public LogWriter(string Titre, TypeLogApplicatif TypeLogApplicatif, int Flag, LigneWriters LigneWriters)
        {
            this.Titre = Titre;
            this.TypeLogApplicatif = TypeLogApplicatif;
            _LigneWriters = LigneWriters;
            _Flag = Flag;
        }

        public void Add(string Donnees)
        {
            // A line added without a level does not change the flag.
            _LigneWriters.Add(new LigneWriter(Donnees));
        }

        public void Add(string Donnees, Typeligne Typeligne)
        {
            _LigneWriters.Add(new LigneWriter(Donnees, Typeligne) );
            // The level can only rise. A line whose level is equal to or lower than the current
            // one leaves the flag unchanged.
            if (NiveauErreur < Typeligne)
            {
                _NiveauErreur = Typeligne;
            }
        }

        public string GenerationHtml(ParamsValues UserParams)
        {
            // Defaults to non-autonomous output, where icons are img tags pointing at file paths.
            return GenerationHtml(UserParams, false);
        }

        private void GenerationHeader(StringBuilder pageHtml)
        {
                // Called only from GenerationHtml after _CSS has been ensured. It writes the
                // doctype, the title and every CSS line inside a style block, then opens body.
                pageHtml.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");//Strict jusqu'à preuve du contraire (oeilère)
                pageHtml.AppendLine("<html xmlns='http://www.w3.org/1999/xhtml'>");
                pageHtml.AppendLine("<head>");
                pageHtml.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">"); //Tout passer à l'état UTF-8
                pageHtml.AppendLine(string.Format("<title>{0}</title>", Titre));
                
                pageHtml.AppendLine("<style>");
                foreach (string ligne in _CSS)
                {
                    pageHtml.AppendLine(ligne);
                }
                pageHtml.AppendLine("</style>");
                pageHtml.AppendLine("</head>");
                pageHtml.AppendLine("<body>");
        }

        private void GenerationFooter(StringBuilder pageHtml)
        {
            pageHtml.AppendLine("</body>");
            pageHtml.AppendLine("</html>");
        }

        /// <summary>
        /// Générer un code Html pour affichage dans un navigateur.
        /// </summary>
        /// <param name="UserParams"></param>
        /// <returns></returns>
        public string GenerationHtml(ParamsValues UserParams, bool Autonome)
        {
            // Produces a complete page, with both the header and the footer.
            return GenerationHtml(UserParams, Autonome, true, true);
        }

        public string GenerationHtml(ParamsValues UserParams, bool Autonome, bool Open, bool Close)
        {
            // The CSS is built once from the themed CSSWriter and then kept, even when later calls
            // pass different params. With no CSS yet and null params, the result is an empty
            // string.
            if (_CSS == null)
            {
                if (UserParams != null)
                {
                    _CSS = CSSWriter(UserParams);
                }
                else
                {
                    return "";
                }
            }
            var pageHtml = new StringBuilder();
            // Open and Close let a caller join several logs into one page: the first call opens
            // it, the last call closes it, and the ones between emit only their title and table.
            if (Open)
            {
                GenerationHeader(pageHtml);
            }
            // Titre is inserted as is, with no HTML escaping.
            pageHtml.AppendLine("<h1>" + Titre + "</h1>"); //On rajoute un titre à la page html.
            pageHtml.AppendLine("<table>"); //Tentative d'implémentation de table.
            string cell_image;
            foreach (LigneWriter ligne in _LigneWriters)
            {
                cell_image = "";
                // In autonomous mode the icon is a CSS class whose background is a base64 PNG
                // embedded in the style block, so the page needs no files. Otherwise an img tag is
                // written with the literal [(PATH)] token in its src.
                switch (ligne.Typeligne)
                {
                    case Typeligne.Warning:
                        if (Autonome)
                        {
                            cell_image = "<td class=\"Img-Warning\"></td>";
                        }
                        else
                        {
                            cell_image = "<td class=\"Image\"><img src=\"file:///[(PATH)]/Resources/Warning.png\" align=\"left\"/></td>";
                        }
                        break;
                    case Typeligne.Erreur:
                        if (Autonome)
                        {
                            cell_image = "<td class=\"Img-Error\"></td>";
                        }
                        else
                        {
                            cell_image = "<td class=\"Image\"><img src=\"file:///[(PATH)]/Resources/Error.png\" align=\"left\"/></td>";
                        }
                        break;
                    case Typeligne.Critique:
                        if (Autonome)
                        {
                            cell_image = "<td class=\"Img-CriticalError\"></td>";
                        }
                        else
                        {
                            cell_image = "<td class=\"Image\"><img src=\"file:///[(PATH)]/Resources/CriticalError.png\" align=\"left\"/></td>";
                        }
                        break;
                    // Any level other than Warning, Erreur or Critique gets the empty icon.
                    default:
                        if (Autonome)
                        {
                            cell_image = "<td class=\"Img-Vide\"></td>";
                        }
                        else
                        {
                            cell_image = "<td class=\"Image\"><img src=\"file:///[(PATH)]/Resources/Vide.png\" align=\"left\"/></td>";
                        }
                        break;
                }
                pageHtml.AppendLine("<tr>");
                pageHtml.AppendLine(cell_image);
                // The line time is converted to local time and printed as the current culture's
                // short date plus long time.
                pageHtml.AppendLine(string.Format("<td class=\"Date\" nowrap> {0:d} {0:T}</td>", ligne.DateTime.ToLocalTime() ));
                // The cell class is the level's enum name, which selects the matching
                // .Information, .Warning, .Erreur or .Critique rule in the CSS.
                pageHtml.AppendLine(string.Format("<td class=\"{1}\"> {0} </td>", ligne.ToStringForHtml(UserParams), ligne.Typeligne.ToString() ));
                pageHtml.AppendLine("</tr>");
            }
            pageHtml.AppendLine("</table>");//Fin des données
            if (Close)
            {
                GenerationFooter(pageHtml);
            }
            return pageHtml.ToString();
        }

        public List<string> GenerationCSV(ParamsValues UserParams)
        {
            // The header holds the log type description, the store code, and then either the sale
            // date as yyyyMMdd with the till number, or two empty fields. Either way it ends with
            // a separator. Each line can expand into several CSV rows through ToStringForCSV.
            List<string> lignes = new List<string>();
            StringBuilder entete = new StringBuilder();
            entete.Append(TemplateObjet.EnumDescription.ReturnDescription(this.TypeLogApplicatif));
            entete.Append(";");
            entete.Append(_Code_magasin.ToString());
            entete.Append(";");
            if (_datevte != DateTime.MinValue)
            {
                entete.AppendFormat("{0:yyyyMMdd};{1};", _datevte, _Caisse);
            }
            else
            {
                entete.Append(";;");
            }
            string enteteTexte = entete.ToString();

            foreach (LigneWriter ligne in _LigneWriters)
            {
                lignes.AddRange(ligne.ToStringForCSV(UserParams, enteteTexte));
            }        
            return lignes;
        }

        //On extrait les images incluses en ressources
        private static string ImageInclude64(string Nom)
        {
            // Loads the PNG embedded as RepGestionBase.Utilitaire.<Nom>.png, reads the whole
            // stream into a buffer of its length, and returns it base64-encoded for a data URI.
            Stream MyStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format("RepGestionBase.Utilitaire.{0}.png", Nom));
            byte[] ImageByte = new byte[MyStream.Length];
            MyStream.Read(ImageByte, 0, (int)MyStream.Length);
            return Convert.ToBase64String(ImageByte);
        }

        /// <summary>
        /// Doubles single quotes so No_Log can be placed inside a quoted SQL literal. Null is
        /// returned as null.
        /// </summary>
        private static string EchapperSQL(string Valeur)
        {
            if (Valeur == null)
            {
                return null;
            }
            return Valeur.Replace("'", "''");
        }

        /// <summary>
        /// Retourne un tableau de lignes correspondantes aux Insert dans les tables logapplicatif et detlogapplicatif
        /// </summary>
        /// <returns></returns>
        public Replication.Instructions InstructionsWrite()
        {
            // Both the DateTime and date columns come from the object's creation timestamp. The
            // flag is stored with its payload and level together.
            var Instructions = new Replication.Instructions();
            var IHeader = new InstructionInsert("logapplicatif"
                , new Field("DateTime", RepCommon.StringSQL.FormatSQLDateTime(DateTime))
                , new Field("date", RepCommon.StringSQL.FormatSQLDate(DateTime))
                , new Field("titre", Titre)
                , new Field("type", ((int)TypeLogApplicatif).ToString())
                , new Field("flag", _Flag.ToString() )
                );
            Instructions.Add(IHeader);
            // Detail inserts go into the header instruction's own Instructions collection, not
            // into the returned list. They carry no No_LogApplicatif field, unlike the ones built
            // by InsertLigne.
            insertLigne(IHeader.Instructions);
            return Instructions;
        }

        /// <summary>
        /// Same as the overload above, plus a no_magasin column on the header row.
        /// </summary>
        public Replication.Instructions InstructionsWrite(string No_Magasin)
        {
            var Instructions = new Replication.Instructions();
            var IHeader = new InstructionInsert("logapplicatif"
                , new Field("DateTime", RepCommon.StringSQL.FormatSQLDateTime(DateTime))
                , new Field("date", RepCommon.StringSQL.FormatSQLDate(DateTime))
                , new Field("no_magasin", No_Magasin)
                , new Field("titre", Titre)
                , new Field("type", ((int)TypeLogApplicatif).ToString())
                , new Field("flag", _Flag.ToString())
                );
            Instructions.Add(IHeader);
            insertLigne(IHeader.Instructions);
            return Instructions;
        }

        /// <summary>
        /// Writes the raw message and passes every numeric value as a string.
        /// </summary>
        private void insertLigne(Replication.Instructions liste)
        {
            foreach (LigneWriter ligne in LigneWriters)
            {
                var Insertligne = new InstructionInsert("detlog"
                    ,new Field("DateTime", RepCommon.StringSQL.FormatSQLDateTime(ligne.DateTime) )
                    ,new Field("message", ligne.Donnees)
                    ,new Field("type", ((int)ligne.Typeligne).ToString())
                    ,new Field("RefSolution", ligne.RefSolution.ToString())
                    ,new Field("typemessage", ((int)(ligne.TypeMessage)).ToString())
                    );
                liste.Add(Insertligne);
            }
        }

        /// <summary>
        /// Links each detail row explicitly to No_LogApplicatif. It passes the message through
        /// StringXML and keeps the numeric fields as integers.
        /// </summary>
        public void InsertLigne(Replication.Instructions liste, String No_LogApplicatif)
        {
            foreach (LigneWriter ligne in LigneWriters)
            {
                var Insertligne = new InstructionInsert("detlog"
                    ,new Field( "No_LogApplicatif", No_LogApplicatif)
                    ,new Field("DateTime", RepCommon.StringSQL.FormatSQLDateTime(ligne.DateTime) )
                    ,new Field("message", TemplateObjet.SerializableXml.StringXML(ligne.Donnees))
                    ,new Field("type", (int)ligne.Typeligne)
                    ,new Field("RefSolution", ligne.RefSolution)
                    ,new Field("typemessage", (int)(ligne.TypeMessage) )
                    );
                liste.Add(Insertligne);
            }
        }

        /// <summary>
        /// The monochrome sheet has no .Image or .Img-* rules, so icon cells render with no
        /// background image after this call.
        /// </summary>
        public void BlackCSS(ParamsValues UserParam)
        {
            _CSS = CSSBlack(UserParam);
        }

        /// <summary>
        /// Replaces any existing CSS with the themed sheet, which includes the embedded icon
        /// classes.
        /// </summary>
        public void NormalCSS(ParamsValues UserParam)
        {
            _CSS = CSSWriter(UserParam);
        }

        /// <summary>
        /// Colours for h1, th and the td border come from UserParam.Theme. Each call re-reads and
        /// re-encodes the four icon resources through ImageInclude64.
        /// </summary>
        public static List<string> CSSWriter(ParamsValues UserParam)
        {
            return new List<string>(){
            "h1{",
            "vertical-align: text-top;",
            "text-align: Center;",
            "font-family: verdana;",
            "font-variant: small-caps;font-size: smaller;",
            "padding: 1px 1em;",
            "font-weight: bold;",
            "margin: 0;",
                string.Format("background-color: {0};", HTML.CouleurToHtml( UserParam.Theme.ParamsCouleurFondTitreHtml)  ),
                string.Format("color: {0};", HTML.CouleurToHtml( UserParam.Theme.ParamsCouleurEcritureTitreHtml ) ),
                string.Format("border: 1px solid {0};", HTML.CouleurToHtml( UserParam.Theme.ParamsCouleurBordureHtml )   ),
            " }",

            "th{",
            "vertical-align: text-top;",
            "text-align: left;",
            "font-family: verdana;",
            "font-variant: small-caps;font-size: smaller;",
            "padding: 1px 1em;",
            "font-weight: bold;",
            "margin: 0;",
                string.Format("background-color: {0};", HTML.CouleurToHtml( UserParam.Theme.ParamsCouleurFondTitreHtml ) ),
                string.Format("color: {0};", HTML.CouleurToHtml( UserParam.Theme.ParamsCouleurEcritureTitreHtml ) ),
                string.Format("border: 1px solid {0};", HTML.CouleurToHtml( UserParam.Theme.ParamsCouleurBordureHtml )   ),
            " }",

            "td{",
            "font-family: arial;",
            "font-size: smaller;",
            "border-style: outset;",
            "border-width: thin;",
            "margin: 0;",
            "background-color:White;",
                string.Format("border: 1px solid {0};", HTML.CouleurToHtml( UserParam.Theme.ParamsCouleurBordureHtml ) ),
            "border-top-style: none;",
            "border-right-style: none;",
            "border-left-style: none;",
            "border-bottom-style: none;",
            "}",
            
            "body",
            "{",
            "font-family: Arial;",
            "background-color:Transparent;",
            "margin: 10px;",
            "/*background-image: url(VWBwhite.bmp);*/",
            "background-repeat:repeat;",
            "",
            "}",
            "",
            ".identifiant",
            "{",
            "font-variant: small-caps;",
            "}",
            "table",
            "{",
            "border-collapse: collapse;",
                                    "margin:0;",
                                    "background-color:Transparent;",
                                    "width:100%;",  
            "}",

            ".Information",
            "{",
            "font-size: 13;",
            "border-left-style : solid;",
                                    "width:100%;",
                                    "padding: 1px 1em;",
            "}",
            ".Warning",
            "{",
            "font-style: italic;",
                                    "color: blue;",
                                    "font-size: 13;",
            "border-left-style : solid;",
                                    "width:100%;",
                                    "padding: 1px 1em;",
            "}",
            ".Erreur",
            "{",
                                    "color: red;",
                                    "font-weight: bold;",
            "font-size: 13;",
            "border-left-style : solid;",
                                    "width:100%;",
                                    "padding: 1px 1em;",
            "}",
            ".Critique",
            "{",
            "font-style: italic;",
                                    "color: white;",
                                    "font-weight: bold;",
                                    "font-size: 13;",
                                    "background-color: red;",
            "border-left-style : solid;",
                                    "width:100%;",
                                    "padding: 1px 1em;",
            "}",

            ".Date",
            "{",
            "padding: 0px 1em 0px 0em;",
            "vertical-align: top;",
            "}",

            ".Image",
            "{",
            "padding: 8px 1em 4px 1em;",
            "}",
            "p{",
            "margin:0;",
            "}",

            "blockquote{",
            "padding: 0px 0em 0px 1em;",
            "margin:0;",
            "}",
            ".Img-Vide",
            "{",
            "padding: 8px 1em 4px 1em;",
                                    "background-repeat: no-repeat;",
                                    "background-position: center center;",
            string.Format("background-image:url(data:image/png;base64,{0});",ImageInclude64("Vide") ),
            "}",
            
            ".Img-Warning",
            "{",
            "padding: 8px 1em 4px 1em;",
                                    "background-repeat: no-repeat;",
                                    "background-position: center center;",
            string.Format("background-image:url(data:image/png;base64,{0});",ImageInclude64("Warning") ),
            "}",

            ".Img-Error",
            "{",
            "padding: 8px 1em 4px 1em;",
                                    "background-repeat: no-repeat;",
                                    "background-position: center center;",
                                   string.Format("background-image:url(data:image/png;base64,{0});",ImageInclude64("Error") ),
            "}",

            ".Img-CriticalError",
            "{",
            "padding: 8px 1em 4px 1em;",
                                    "background-repeat: no-repeat;",
                                    "background-position: center center;",
            string.Format("background-image:url(data:image/png;base64,{0});",ImageInclude64("CriticalError") ),
            "}"
            };
        }

        /// <summary>
        /// UserParam is not read here. Every colour is fixed to black or white, or left at its
        /// default.
        /// </summary>
        public static List<string> CSSBlack(ParamsValues UserParam)
        {
            return new List<string>(){

            "h1{",
            "vertical-align: text-top;",
            "text-align: Center;",
                                    "font-family: verdana;",
                                    "font-variant: small-caps;font-size: smaller;",
                                    "padding: 1px 1em;",
                                    "font-weight: bold;",
                                    "margin: 0;",
                                    "background-color:White;",
                                    "color:black;",
                                    "border: 1px solid black;",
                            " }",

                                "th{",
                            "vertical-align: text-top;",
                            "text-align: left;",
                                    "font-family: verdana;",
                                    "font-variant: small-caps;font-size: smaller;",
                                    "padding: 1px 1em;",
                                    "font-weight: bold;",
                                    "margin: 0;",
                                    "background-color:White;",
                                    "color:black;",
                                    "border: 1px solid black;",
            " }",

            "td{",
                                    "font-family: arial;",
            "font-size: smaller;",
            "border-style: outset;",
            "border-width: thin;",
                                    "margin: 0;",
                                                                "background-color:White;",
                                    "border: 1px solid black;",
                                    "border-top-style: none;",
                                    "border-right-style: none;",
                                    "border-left-style: none;",
                                    "border-bottom-style: none;",
            "}",
            
            "body",
            "{",
            "font-family: Arial;",
                                    "background-color:Transparent;",
                                    "margin: 10;",
                                    "/*background-image: url(VWBwhite.bmp);*/",
                                    "background-repeat:repeat;",
            "",
            "}",
            "",
            ".identifiant",
            "{",
            "font-variant: small-caps;",
            "}",
                        "table",
                        "{",
                            "border-collapse: collapse;",
                                                    "margin:0;",
                                                    "background-color:Transparent;",
                                                    "width:100%;",  
            "}",

            ".Information",
            "{",
            "font-size: 13;",
            "border-left-style : solid;",
                                    "width:100%;",
                                    "padding: 1px 1em;",
            "}",
            ".Warning",
            "{",
            "font-style: italic;",
                                    
                                    "font-size: 13;",
            "border-left-style : solid;",
                                    "width:100%;",
                                    "padding: 1px 1em;",
            "}",
            ".Erreur",
            "{",
                                   
                                    "font-weight: bold;",
            "font-size: 13;",
            "border-left-style : solid;",
                                    "width:100%;",
                                    "padding: 1px 1em;",
            "}",
            ".Critique",
            "{",
            "font-style: italic;",
                                    "font-weight: bold;",
                                    "font-size: 13;",
            "border-left-style : solid;",
                                    "width:100%;",
                                    "padding: 1px 1em;",
            "}",

            ".Date",
            "{",
            "padding: 0px 1em 0px 0em;",
            "vertical-align: top;",
            "}",

            "p{",
            "margin:0;",
            "}"
            };
        }

        /// <summary>
        /// Lecture 
        /// </summary>
        /// <returns></returns>
        public static LogWriter Read( ProgressTraitment ReadPrincipal, IDbConnection SQLConnection, string No_Log)
        {
            // The LEFT JOIN still returns the header row when the log has no detail lines. Lines
            // are ordered by time, then by no_detlog, so equal times keep a stable order.
            var Reader = new SQLDirectReader(SQLConnection, String.Format("SELECT d.message, UPPER(d.datetime), d.type, d.refsolution, l.titre, l.type, l.flag, d.typemessage, d.no_detlog FROM logapplicatif AS l LEFT JOIN detlog AS d ON(l.no_logapplicatif = d.no_logapplicatif) WHERE l.no_logapplicatif = '{0}' ORDER BY d.datetime, d.no_detlog", EchapperSQL(No_Log)));
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            Reader.Execute(ReadPrincipal);
            // reader_DatasTraitment sets ContextReturnData every time it runs, falling back to an
            // "unknown" log.
            var retour = (LogWriter)Reader.ContextReturnData;

            // The second query adds the store identifiers, the sale date and the till number to
            // the log returned by the first query. Only its first row is read.
            Reader = new SQLDirectReader(SQLConnection, String.Format("SELECT l.no_magasin, l.date, l.caisse, m.code_magasin FROM logapplicatif AS l LEFT JOIN magasin AS m USING(no_magasin) WHERE l.no_logapplicatif = '{0}' ", EchapperSQL(No_Log)));
            Reader.DatasTraitment += delegate(SQLDirectReader Reader2, SQLReaderResult SqlDataResult)
            {
                if (SqlDataResult.DataReader.Read())
                {
                    retour._No_MagasinSite = SqlDataResult.DataReader.GetInt64(0);
                    retour._Code_magasin = SqlDataResult.DataReader.GetInt32(3);
                    // The date and the till number are read only when the date is not null.
                    // Otherwise _datevte stays at MinValue.
                    if (!SqlDataResult.DataReader.IsDBNull(1))
                    {
                        retour._datevte = SqlDataResult.DataReader.GetDateTime(1);
                        retour._Caisse = SqlDataResult.DataReader.GetInt32(2);
                    }
                }
            };
            Reader.Execute(ReadPrincipal);
            return retour;
        }

        /// <summary>
        /// Lecture
        /// </summary>
        /// <param name="Reader"></param>
        /// <param name="No_Log"></param>
        /// <returns></returns>
        public static LogWriter Read(SQLDirectReader Reader, string No_Log)
        {
            // Reuses the reader's own connection and passes the reader as the progress context.
            return Read(Reader, Reader.SQLConnection, No_Log );
        }

        private static void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // This collection is handed to the LogWriter, so lines added afterwards belong to that
            // log.
            LigneWriters ligneWriters = new LigneWriters();
            LogWriter logwriter = null;
            while(SqlDataResult.DataReader.Read())
            {
                //On permet la sortie des boucles.
                Reader.CancelCheck();
                // The header columns repeat on every joined row, so they are read from the first
                // row only.
                if (logwriter == null)
                {
                    logwriter = new LogWriter(SqlDataResult.DataReader.GetString(4), (TypeLogApplicatif)SqlDataResult.DataReader.GetInt32(5), SqlDataResult.DataReader.GetInt32(6), ligneWriters);
                }

                string message = SqlDataResult.DataReader.IsDBNull(0) ? null : SqlDataResult.DataReader.GetString(0);
                // A log with no details yields one row with a null message. Null or empty messages
                // are skipped, so such a log ends up with zero lines.
                if ((message != null) && (message != ""))
                {
                    ligneWriters.Add(new LigneWriter(message, (Typeligne)SqlDataResult.DataReader.GetInt32(2), SqlDataResult.DataReader.GetDateTime(1), SqlDataResult.DataReader.GetInt64(3), (TypeMessage)SqlDataResult.DataReader.GetInt32(7)));
                }
            }
            if (logwriter == null)
            {
                // When no row comes back, for example for an unknown id, a placeholder log is
                // returned: its title is the translated "Inconnue", its type is Inconnue and its
                // flag is 0.
                logwriter = new LogWriter(LoadPack.Translate("Inconnue"), TypeLogApplicatif.Inconnue, 0, ligneWriters);
            }
            Reader.ContextReturnData = logwriter;
        }
    }
}
