/*
 * Draws a map and a bar chart of sales counts grouped by postal code, department, region or a
 * typed postal-code prefix. Each refresh goes through _Generation: it works out which table joins
 * the user's filter needs, then runs _GenereXML in a Traitment, which queries sales and shops,
 * builds Ville and Magasin lists and serializes them to _Xml. When that succeeds, the embedded
 * HTML page is written into the browser with _Xml inside it, and _RempliGraphique turns the same
 * Ville list into a sorted histogram. Region grouping relies on _DicoRegion, which GeoVentes_Load
 * fills before the first generation. The grouping combo, the debounced postal-code box and the
 * filter button trigger new generations.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using logger;
using System.IO;
using System.Reflection;
using RepGestionSQL;
using LienSGBDM;
using DesignProgress;
using System.Globalization;
using TemplateObjet;
using System.Data;
using Filters.Extractor;
using VReport.Graphs.TypeDonnees;
using VReport.Graphs;
using norteRo.GeoLocalisation;
using RepCommon;

namespace GestionVteBis.GeoVentes
{
    /// <summary>
    /// The combo's SelectedIndex is cast straight to this enum throughout the form, so member order
    /// must match the combo's item order.
    /// </summary>
    public enum TypeFiltreCodePostal
    {
        Aucun,
        Departement,
        Region,
        CodePostal
    }
    /// <summary>
    /// Cette fenêtre permet de géolocaliser les ventes.
    /// </summary>
    public partial class GeoVentes : VForm
    {
        /// <summary>
        /// FROM clause handed to the filter component with every table a filter may reference;
        /// _Generation swaps in narrower variants for a moment and then always restores this one.
        /// </summary>
        private const string filterQuery = "FROM ligvte as lv LEFT JOIN entvte as ev ON (lv.no_entvte = ev.no_entvte) LEFT JOIN detvte AS dv ON (dv.no_ligvte = lv.no_ligvte) LEFT JOIN critmod as c ON (dv.no_critmod = c.no_critmod) LEFT JOIN modele as m ON (m.no_modele = c.no_modele) LEFT JOIN carte AS ca ON (lv.no_carte=ca.no_carte) LEFT JOIN membre AS me ON (ca.no_membre=me.no_membre) ";
        #region Logique des régions/pays

        /// <summary>
        /// Maps "country-department" keys built as "{0}-{1}", such as "1949696-33", to their
        /// region; filled only by RegionPays constructors in GeoVentes_Load.
        /// </summary>
        private Dictionary<string, RegionPays> _DicoRegion = new Dictionary<string, RegionPays>();
        private class RegionPays
        {
            public readonly string NomRegion;
            public readonly Pos PosRegion;
            public readonly string Pays;
            public readonly List<string> Departements = new List<string>();

            /// <summary>
            /// Registers itself in DicoRegion under one key per department, which is why
            /// GeoVentes_Load creates instances without keeping them. A key already present is left
            /// alone: the first region registered for a department wins, and a department listed
            /// twice (auvergne lists "15" twice) gets one key but appears twice in Departements.
            /// </summary>
            public RegionPays(Dictionary<string, RegionPays> DicoRegion, string NomRegion, string Pays, Pos PosRegion, params string[] Departements)
            {
                this.NomRegion = NomRegion;
                this.PosRegion = PosRegion;
                this.Pays = Pays;

                foreach (string Departement in Departements)
                {
                    this.Departements.Add(Departement);
                    string CleDictionnaire = String.Format("{0}-{1}", Pays, Departement);

                    if (!DicoRegion.ContainsKey(CleDictionnaire))
                        DicoRegion.Add(CleDictionnaire, this);
                }
            }
        }

        /// <summary>
        /// Builds the key from the country and the first two postal-code characters, e.g.
        /// ("1949696", "33000") gives "1949696-33" and the styled name of aquitaine; codes shorter
        /// than two characters or keys not in the table give "".
        /// </summary>
        private string getRegion(string NoPays, string CodePostal)
        {
            if (CodePostal.Length < 2) return "";
            string Dept = CodePostal.Substring(0, Math.Min(2, CodePostal.Length));
            string CleDictionnaire = String.Format("{0}-{1}", NoPays, Dept);
            if (_DicoRegion.ContainsKey(CleDictionnaire))
                return TemplateObjet.API.FormatString.Style(_DicoRegion[CleDictionnaire].NomRegion);
            return "";
        }
        /// <summary>
        /// Same lookup as getRegion but returns the region's position; the fallback is a Pos from
        /// the parameterless constructor, so lat and lng keep their default of zero.
        /// </summary>
        private Pos getPosRegion(string NoPays, string CodePostal)
        {
            if (CodePostal.Length < 2) return new Pos();
            string Dept = CodePostal.Substring(0, Math.Min(2, CodePostal.Length));
            string CleDictionnaire = String.Format("{0}-{1}", NoPays, Dept);
            if (_DicoRegion.ContainsKey(CleDictionnaire))
                return _DicoRegion[CleDictionnaire].PosRegion;
            return new Pos();
        }

        #endregion
        private class Pos
        {
            public decimal lat;
            public decimal lng;
            public Pos(decimal lat, decimal lng)
            {
                this.lat = lat;
                this.lng = lng;
            }
            public Pos() { }
        }

        /// <summary>
        /// Set when the maps connectivity check fails at load; from then on the completion handler
        /// of _Generation leaves the browser's message in place and only refreshes the chart.
        /// </summary>
        private bool deco;

        /// <summary>
        /// XML of the last generation, rebuilt by _GenereXML and read by the completion handler,
        /// which appends it to the map page.
        /// </summary>
        string _Xml = "";

        /// <summary>
        /// Postal-code prefix typed when the generation being drawn was started.
        /// </summary>
        private string _TexteCP = "";

        public GeoVentes()
        {
            InitializeComponent();
        }

        private void GeoVentes_Load(object sender, EventArgs e)
        {
            // initialisation du filtre
            frontEndFilterComponent1.FilterQuery(filterQuery);
            // Choosing a filter regenerates with the grouping currently selected in the combo.
            filtre.SelectedFilter += new EventHandler(filtre_SelectedFilter);

            // Initialisation des pays/régions/département
            new RegionPays(_DicoRegion, "aquitaine", "1949696", new Pos(44.587729m, -0.044861m), "64", "40", "47", "33", "24");
            new RegionPays(_DicoRegion, "alsace", "1949696", new Pos(48.074409m, 7.393799m), "67", "68");
            new RegionPays(_DicoRegion, "auvergne", "1949696", new Pos(45.73686m, 3.186035m), "03", "63", "15", "43", "15");
            new RegionPays(_DicoRegion, "bourgogne", "1949696", new Pos(47.441261m, 4.114962m), "21", "58", "71", "89");
            new RegionPays(_DicoRegion, "centre", "1949696", new Pos(47.505077m, 1.667314m), "18", "28", "36", "37", "41", "45");
            new RegionPays(_DicoRegion, "champagne-ardenne", "1949696", new Pos(48.660454m, 4.3735m), "08", "10", "51", "52");
            // These keys are only reached by a postal code whose first two characters are
            // literally "2A" or "2B", since lookups use the raw prefix.
            new RegionPays(_DicoRegion, "corse", "1949696", new Pos(42.114471m, 9.073816m), "2A", "2B");
            new RegionPays(_DicoRegion, "franche-comté", "1949696", new Pos(47.198769m, 6.210039m), "25", "39", "70", "90");
            new RegionPays(_DicoRegion, "île-de-france", "1949696", new Pos(48.761868m, 2.510576m), "75", "91", "92", "93", "94", "95", "77", "78");
            new RegionPays(_DicoRegion, "languedoc-roussillon", "1949696", new Pos(43.59639m, 3.618702m), "66", "11", "34", "30", "48");
            new RegionPays(_DicoRegion, "limousin", "1949696", new Pos(45.728306m, 1.751637m), "19", "23", "87");
            new RegionPays(_DicoRegion, "lorraine", "1949696", new Pos(48.816128m, 6.144255m), "54", "55", "57", "88");
            new RegionPays(_DicoRegion, "midi-pyrénnées", "1949696", new Pos(43.804413m, 1.690727m), "65", "31", "09", "32", "82", "81", "12", "46");
            new RegionPays(_DicoRegion, "nord-pas-de-calais", "1949696", new Pos(50.42186m, 2.835845m), "59", "62");
            new RegionPays(_DicoRegion, "basse-normandie", "1949696", new Pos(48.90971m, -0.419296m), "14", "50", "61");
            new RegionPays(_DicoRegion, "haute-normandie", "1949696", new Pos(49.390224m, 1.036133m), "27", "76");
            new RegionPays(_DicoRegion, "pays de la loire", "1949696", new Pos(47.481346m, -0.590831m), "44", "49", "53", "72", "85");
            new RegionPays(_DicoRegion, "picardie", "1949696", new Pos(49.556202m, 2.850648m), "02", "60", "80");
            new RegionPays(_DicoRegion, "poitou-charentes", "1949696", new Pos(46.101921m, -0.034724m), "16", "17", "79", "86");
            new RegionPays(_DicoRegion, "provence-alpes-côte d'azur", "1949696", new Pos(43.822575m, 6.403137m), "13", "84", "06", "04", "05");
            new RegionPays(_DicoRegion, "rhône-alpes", "1949696", new Pos(45.467648m, 5.603057m), "42", "69", "01", "74", "73", "38", "07", "26");
            // Runs after the region table is complete, because region labels in both the query
            // reader and the chart come from _DicoRegion.
            _Generation(TypeFiltreCodePostal.Aucun);

            // Vérifie si internet est connecté.
            if (!GeoLocalisation.CheckConnexionMaps()) 
            {
                // Mono's WebBrowser has no engine and no Document: nothing is written there.
                vWebBrowserCarte.Document?.OpenNew(true);
                vWebBrowserCarte.Document?.Write("<p>Google Maps est injoignable ! Vérifiez votre connexion internet puis relancez cette fenêtre.</p>");
                // Keeps later generations from overwriting this message with the map page.
                deco = true;
            }
        }
        /// <summary>
        /// Builds the "Ventes" histogram from the entries _GenereXML produced, grouped by the combo
        /// selection read here. Aucun merges entries by name; the other modes do a control break
        /// over consecutive entries, summing while the key stays the same and emitting the previous
        /// total when it changes, and the switch after the loop emits the last group.
        /// </summary>
        private void _RempliGraphique(Dictionary<string, Ville> _resolutionCP, List<Ville> _villesMag)
        {
            // BeginGraph and EndGraph bracket the update; the finally makes EndGraph run even if a
            // Ventes value fails to parse.
            statistiques.BeginGraph(); 
            try
            {
                statistiques.Stat.Clear(); 
                Serie s = new Serie("Ventes", "#0", TypeGraphSerie.Histogramme);
                long x = 0;
                string cp = "";
                string pays = "";
                // Maps a town name to its point index in the series, so a repeated name adds to
                // one bar instead of creating another.
                Dictionary<string, int> _dicNomVilleStat = new Dictionary<string, int>();
                foreach (Ville v in _villesMag)
                {
                    switch ((TypeFiltreCodePostal)vComboBoxRegroup.SelectedIndex)
                    {
                        case TypeFiltreCodePostal.Aucun:
                            if (_dicNomVilleStat.ContainsKey(v.Nom))
                            {
                                s[_dicNomVilleStat[v.Nom]].Valeur += decimal.Parse(v.Ventes);
                            }
                            else
                            {
                                s.Add(v.Nom, decimal.Parse(v.Ventes));
                                _dicNomVilleStat.Add(v.Nom, s.Count - 1);
                            }
                            break;

                        case TypeFiltreCodePostal.Departement:
                            // Example: entries "33" (5), "33" (2), "40" (3): the first two sum to
                            // 7, "40" emits "33"=7 and restarts at 3, and the closing switch emits
                            // "40"=3. Only adjacent entries with the same prefix are merged; x > 0
                            // skips the first entry, where cp is still empty.
                            if (x > 0 && v.Code_postal.Substring(0, 2) != cp.Substring(0, 2)) // Si la valeur cp changes !
                            {
                                s.Add(cp.Substring(0, 2), x);
                                x = 0;
                            }
                            x += long.Parse(v.Ventes);
                            break;
                        case TypeFiltreCodePostal.Region:
                            // Compares the region of the previous entry (pays and cp kept from the
                            // last pass) with the current one; the x > 0 guard skips the first
                            // entry, where both are still empty.
                            if (x > 0)
                            {
                                string region = getRegion(pays, cp);
                                if (getRegion(v.Pays, v.Code_postal) != region)
                                {
                                    s.Add(region, x);
                                    x = 0;
                                }
                            }
                            x += long.Parse(v.Ventes);
                            break;
                        case TypeFiltreCodePostal.CodePostal:
                            if (cp != "" && cp.Substring(0, _TexteCP.Length) != v.Code_postal && x != 0)
                            {
                                x = 0;
                                string cpTraite = cp.PadRight(5, '0');
                                _resolutionCP.Add(cpTraite, v);
                                s.Add(cp.Substring(0, _TexteCP.Length), x);
                            }
                            // Only entries starting with the typed prefix add to the running
                            // total.
                            if (_TexteCP == v.Code_postal.Substring(0, _TexteCP.Length))
                            {
                                x += long.Parse(v.Ventes);
                            }
                            break;
                    }
                    cp = v.Code_postal;
                    pays = v.Pays;
                }
                // Emits the group still pending after the loop; Aucun needs nothing here because
                // each entry went straight into the series. cp stays empty only when the list was
                // empty.
                switch ((TypeFiltreCodePostal)vComboBoxRegroup.SelectedIndex)
                {
                    case TypeFiltreCodePostal.Departement:
                        if (cp != "") s.Add(cp.Substring(0, 2), x);
                        break;
                    case TypeFiltreCodePostal.Region:
                        if (cp != "") s.Add(getRegion(pays, cp), x);
                        break;
                    case TypeFiltreCodePostal.CodePostal:
                        if (cp != "" && _TexteCP == cp.Substring(0, _TexteCP.Length))
                            s.Add(cp.Substring(0, _TexteCP.Length), x);
                        break;
                }

                TrieurDonnees t = new TrieurDonnees();
                // Sorts bars by descending sales, e.g. 3, 7, 5 becomes 7, 5, 3.
                s.Sort(t);

                statistiques.Stat.Add("Ventes", s);
            }
            finally
            {
                statistiques.EndGraph();
            }
        }
        /// <summary>
        /// Orders points by Valeur from largest to smallest; equal values compare as 0.
        /// </summary>
        public class TrieurDonnees : IComparer<Donnee>
        {
            #region IComparer<Donnee> Membres

            public int Compare(Donnee x, Donnee y)
            {
                if (x.Valeur > y.Valeur)
                    return -1;
                else if (x.Valeur == y.Valeur)
                    return 0;
                else
                    return 1;
            }
            #endregion Membres
        }
        /// <summary>
        /// Sale header, details and the postal-code table are always joined, since every grouping
        /// reads cp's coordinates; model tables and card/member tables are added only when the
        /// matching flag says the filter needs them.
        /// </summary>
        private string _JointureFiltre(bool detailsModeles, bool detailsClients)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("LEFT JOIN detvte AS dv ON (dv.no_ligvte = lv.no_ligvte) ");
            sb.Append("LEFT JOIN entvte AS ev ON (ev.no_entvte=lv.no_entvte) ");
            sb.Append("LEFT JOIN code_postal AS cp ON (cp.code_poste=lv.code_postal) ");

            if (detailsModeles)
            {
                sb.Append("LEFT JOIN critmod as c ON (dv.no_critmod = c.no_critmod) ");
                sb.Append("LEFT JOIN modele as m ON (m.no_modele = c.no_modele) ");
            }
            if (detailsClients)
            {
                sb.Append("LEFT JOIN carte AS ca ON (lv.no_carte=ca.no_carte) LEFT JOIN membre AS me ON (ca.no_membre=me.no_membre) ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Runs inside the Traitment started by _Generation. It builds one grouped sales query for
        /// the type, reads each row into a Ville (count, coordinates, label, postal prefix,
        /// country), reads every shop with its coordinates, then picks a map centre and serializes
        /// everything to _Xml. VillesMag is filled in place and read afterwards by
        /// _RempliGraphique.
        /// </summary>
        private void _GenereXML(Traitment Source, Dictionary<string, Ville> ResolutionCP, List<Ville> VillesMag, TypeFiltreCodePostal type, bool DetailsModeles, bool DetailsClients, string SQLFilter, string TexteCP)
        {
            StringBuilder sbVille = new StringBuilder();
            switch (type)
            {
                case TypeFiltreCodePostal.Aucun:
                    sbVille.Append("SELECT COUNT(DISTINCT lv.no_ligvte), cp.lat, cp.lng, cp.ville, lv.code_postal, cp.no_pays FROM ligvte AS lv ");
                    sbVille.Append(_JointureFiltre(DetailsModeles, DetailsClients));
                    // Joins each sale line to a single non-quarantined code_postal row for its
                    // code, so a code shared by several towns neither splits nor multiplies the
                    // line; COUNT(DISTINCT) also drops duplicates coming from the detvte join.
                    sbVille.Append("WHERE cp.no_code_postal = (SELECT no_code_postal FROM code_postal AS cp WHERE code_poste=lv.code_postal AND cp.quarantaine=0 LIMIT 1) ");
                    sbVille.Append("AND lv.code_postal <> '' ");
                    // With a filter, the filter text is appended together with two conditions: the
                    // line's flag has neither of its two low bits set, and no non-quarantined
                    // payment row for the line has a reglement flag that, masked, equals one of
                    // the three listed values.
                    if (frontEndFilterComponent1.SQLFilter != "") sbVille.AppendFormat("AND {0} AND lv.flag & 3 = 0 AND (SELECT COALESCE(MAX(COALESCE(no_ligvte, 0)), 0) FROM modreg AS mo LEFT JOIN reglement AS r ON(r.no_reglement = mo.no_reglement) WHERE mo.no_ligvte = lv.no_ligvte AND (r.Flag & {1} = {2} OR r.Flag & {1} = {3} OR r.Flag & {1} = {4}) AND mo.quarantaine = 0) = 0 ",
                        SQLFilter, 133693440, 1048576, 4718592, 5242880);
                    sbVille.Append("GROUP BY lv.code_postal, cp.ville, cp.lat, cp.lng, cp.no_pays ");
                    break;
                case TypeFiltreCodePostal.Departement:
                case TypeFiltreCodePostal.Region:
                    // Department and region modes group by the first two postal-code characters
                    // and the country; the position is the mean of the joined rows' coordinates
                    // and the name column is left empty for the reader to fill.
                    sbVille.Append("SELECT COUNT(DISTINCT lv.no_ligvte), AVG(cp.lat), AVG(cp.lng), '', SUBSTRING(lv.code_postal,1,2), cp.no_pays FROM ligvte AS lv ");
                    sbVille.Append(_JointureFiltre(DetailsModeles, DetailsClients));
                    sbVille.Append("WHERE cp.no_code_postal = (SELECT no_code_postal FROM code_postal AS cp WHERE code_poste=lv.code_postal AND cp.quarantaine=0 LIMIT 1) AND char_length(lv.code_postal) >= 2 ");
                    if (frontEndFilterComponent1.SQLFilter != "") sbVille.AppendFormat("AND {0} AND lv.flag & 3 = 0 AND (SELECT COALESCE(MAX(COALESCE(no_ligvte, 0)), 0) FROM modreg AS mo LEFT JOIN reglement AS r ON(r.no_reglement = mo.no_reglement) WHERE mo.no_ligvte = lv.no_ligvte AND (r.Flag & {1} = {2} OR r.Flag & {1} = {3} OR r.Flag & {1} = {4}) AND mo.quarantaine = 0) = 0 ",
                        SQLFilter, 133693440, 1048576, 4718592, 5242880);
                    sbVille.Append("GROUP BY SUBSTRING(lv.code_postal,1,2), cp.no_pays ");
                    break;
                case TypeFiltreCodePostal.CodePostal:
                    // Prefix mode groups and filters on the first XX characters, e.g. "331" keeps
                    // codes starting with 331 and returns one row per country.
                    int XX = TexteCP.Length; // Longueur filtre

                    sbVille.AppendFormat("SELECT COUNT(DISTINCT lv.no_ligvte), AVG(cp.lat), AVG(cp.lng), '', SUBSTRING(lv.code_postal, 1, {0}), cp.no_pays FROM ligvte AS lv ", XX);
                    sbVille.Append(_JointureFiltre(DetailsModeles, DetailsClients));
                    sbVille.Append("WHERE cp.no_code_postal = (SELECT no_code_postal FROM code_postal AS cp WHERE code_poste=lv.code_postal AND cp.quarantaine=0 LIMIT 1) AND char_length(lv.code_postal) >= ");
                    sbVille.Append(XX);
                    // AddSlash escapes the typed text before it is placed inside the quoted
                    // literal.
                    sbVille.AppendFormat(" AND SUBSTRING(lv.code_postal, 1, {0}) = '{1}' ", XX, StringSQL.AddSlash(TexteCP));
                    if (frontEndFilterComponent1.SQLFilter != "") sbVille.AppendFormat("AND {0} AND lv.flag & 3 = 0 AND (SELECT COALESCE(MAX(COALESCE(no_ligvte, 0)), 0) FROM modreg AS mo LEFT JOIN reglement AS r ON(r.no_reglement = mo.no_reglement) WHERE mo.no_ligvte = lv.no_ligvte AND (r.Flag & {1} = {2} OR r.Flag & {1} = {3} OR r.Flag & {1} = {4}) AND mo.quarantaine = 0) = 0 ",
                        SQLFilter, 133693440, 1048576, 4718592, 5242880);
                    sbVille.AppendFormat("GROUP BY SUBSTRING(lv.code_postal, 1, {0}), cp.no_pays ", XX);
                    break;
            }

            SQLDirectReader readerVille = new SQLDirectReader(SGBDM.ListeConnexions, sbVille.ToString());
            readerVille.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    string cp = SqlDataResult.DataReader.GetString(4);
                    string pays = SqlDataResult.DataReader.GetString(5);
                    Ville ville = new Ville();
                    ville.Ventes = SqlDataResult.DataReader.GetString(0);
                    ville.Lat = SqlDataResult.DataReader.GetDecimal(1);
                    ville.Lng = SqlDataResult.DataReader.GetDecimal(2);
                    ville.Nom = TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(3));
                    ville.Pays = pays;
                    ville.Code_postal = cp;

                    switch (type)
                    {
                        // The label falls back to the postal code when the town name is empty.
                        case TypeFiltreCodePostal.Aucun:
                            if (ville.Nom == "" || ville.Nom == null) ville.Nom = ville.Code_postal;
                            ajouteVille(ville, VillesMag);
                            break;
                        case TypeFiltreCodePostal.CodePostal:
                            ville.Nom = TexteCP;
                            ajouteVille(ville, VillesMag);
                            break;
                        case TypeFiltreCodePostal.Departement:
                            ville.Nom = ville.Code_postal;
                            ajouteVille(ville, VillesMag);
                            break;
                        // Rows arrive per department, so region mode merges them into one entry
                        // per region name; departments with no known region all get the name ""
                        // and merge together.
                        case TypeFiltreCodePostal.Region:
                            ville.Nom = getRegion(pays, ville.Code_postal);
                            bool trouve = false;
                            foreach (Ville v in VillesMag)
                            {
                                if (v.Nom == ville.Nom)
                                {
                                    // Sums counts and averages coordinates pairwise, e.g. 10 sales
                                    // at lat 44 merged with 5 at lat 45 gives 15 at 44.5; over
                                    // several merges the last department added always counts for
                                    // half the position.
                                    v.Ventes = (Convert.ToInt32(v.Ventes) + Convert.ToInt32(ville.Ventes)).ToString();
                                    v.Lat = (v.Lat + ville.Lat) / 2;
                                    v.Lng = (v.Lng + ville.Lng) / 2;
                                    trouve = true;
                                    break;
                                }
                            }
                            if (!trouve)
                                ajouteVille(ville, VillesMag);
                            break;
                    }
                }

                return;
            });

            readerVille.Execute(Source);
            List<Magasin> magasins = new List<Magasin>();

            // Shops are joined to code_postal on both code and town to get their coordinates.
            StringBuilder sbMagasin = new StringBuilder("SELECT nom, cp.lat, cp.lng, adresse1, code_postal, m.ville, no_magasin ");
            sbMagasin.Append("FROM magasin AS m LEFT JOIN code_postal as cp ON (m.code_postal = cp.code_poste AND m.ville = cp.ville)");
            
            SQLDirectReader readerMagasin = new SQLDirectReader(SGBDM.ListeConnexions, sbMagasin.ToString());
            readerMagasin.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    string noMagasin = SqlDataResult.DataReader.GetString(6);
                    Magasin magasin = new Magasin();
                    magasin.Nom = TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(0));
                    magasin.Lat = SqlDataResult.DataReader.GetDecimal(1);
                    magasin.Lng = SqlDataResult.DataReader.GetDecimal(2);
                    magasin.Adresse1 = TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(3));
                    magasin.Code_postal = SqlDataResult.DataReader.GetString(4);
                    magasin.Ville = TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(5));

                    magasins.Add(magasin);
                }

                return;
            });

            readerMagasin.Execute(Source);

            Ventes ventes = new Ventes();
            ventes.Type = type.ToString();
            ventes.Path = Directory.GetCurrentDirectory();
            ventes.Magasins = magasins.ToArray();
            ventes.VillesVentes = VillesMag.ToArray();
            // Centres the map on the entry with the most sales; the strict comparison keeps the
            // first of equal maxima and never picks an entry at zero. InvariantCulture keeps '.'
            // as the decimal separator.
            int max = 0;
            foreach (Ville v in VillesMag)
            {
                int ventesV = Convert.ToInt32(v.Ventes);
                if (ventesV > max)
                {
                    ventes.MapLAT = v.Lat.ToString(CultureInfo.InvariantCulture);
                    ventes.MapLNG = v.Lng.ToString(CultureInfo.InvariantCulture);
                    max = ventesV;
                }
            }

            // With no sales entry chosen, falls back to the first shop with a non-zero latitude,
            // then to 0,0.
            if (ventes.MapLAT == "")
            {
                foreach (Magasin m in ventes.Magasins)
                {
                    if (m.Lat != 0)
                    {
                        ventes.MapLAT = m.Lat.ToString(CultureInfo.InvariantCulture);
                        ventes.MapLNG = m.Lng.ToString(CultureInfo.InvariantCulture);
                        break;
                    }
                }
            }

            if (ventes.MapLAT == "")
            {
                ventes.MapLAT = "0";
                ventes.MapLNG = "0";
            }

            _Xml = ventes.ToXml();
        }

        void ajouteVille(Ville v, List<Ville> VillesMag)
        {

            VillesMag.Add(v);
        }

        private void filtre_SelectedFilter(object sender, EventArgs e)
        {
            _Generation((TypeFiltreCodePostal)vComboBoxRegroup.SelectedIndex);
        }

        private void vTextBoxCP_TextChanged(object sender, EventArgs e)
        {
            // Restarting the timer on each keystroke delays generation until typing pauses for one
            // timer interval.
            vTimer1.Stop();
            vTimer1.Start();
        }

        private void vComboBoxRegroup_SelectedValueChanged(object sender, EventArgs e)
        {
            // Clearing the box raises TextChanged, which restarts the timer; the tick does nothing
            // while the text is shorter than two characters.
            vTextBoxCP.Text = "";
            // Postal-code mode waits for a prefix to be typed; the other modes regenerate at once.
            if (vComboBoxRegroup.SelectedIndex == (int)TypeFiltreCodePostal.CodePostal)
            {
                vTextBoxCP.Visible = true;
                return;
            }
            else
            {
                vTextBoxCP.Visible = false;
                _Generation((TypeFiltreCodePostal)vComboBoxRegroup.SelectedIndex);
                return;
            }
        }

        private void vButtonTemplateClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Starts a generation for the given grouping. It first probes which joins the current
        /// filter relies on, captures the typed prefix, then runs _GenereXML through a Traitment;
        /// on success the completion handler rewrites the map page and the chart. resolutionCP and
        /// villesMag are new for each call and shared by the two delegates.
        /// </summary>
        private void _Generation(TypeFiltreCodePostal type)
        {
            bool detailsModeles = false;
            bool detailsClients = false;

            // X is the filter length under the full filterQuery. A change in SQLFilter length
            // after dropping the model tables is taken to mean the filter relies on them and sets
            // detailsModeles; dropping the card/member tables likewise sets detailsClients.
            int X = frontEndFilterComponent1.SQLFilter.Length;
            frontEndFilterComponent1.FilterQuery("FROM ligvte as lv LEFT JOIN entvte as ev ON (lv.no_entvte = ev.no_entvte) LEFT JOIN carte AS ca ON (lv.no_carte=ca.no_carte) LEFT JOIN membre AS me ON (ca.no_membre=me.no_membre)");
            int Y = frontEndFilterComponent1.SQLFilter.Length;
            if (X != Y) detailsModeles = true;
            else detailsModeles = false;

            frontEndFilterComponent1.FilterQuery("FROM ligvte as lv LEFT JOIN entvte as ev ON (lv.no_entvte = ev.no_entvte) LEFT JOIN detvte AS dv ON (dv.no_ligvte = lv.no_ligvte) LEFT JOIN critmod as c ON (dv.no_critmod = c.no_critmod) LEFT JOIN modele as m ON (m.no_modele = c.no_modele) ");
            int Z = frontEndFilterComponent1.SQLFilter.Length;
            if (X != Z) detailsClients = true;
            else detailsClients = false;
            // Restores the full FROM clause so the SQLFilter read by the worker delegate is the
            // one built against every join.
            frontEndFilterComponent1.FilterQuery(filterQuery);

            // Captured now, so text typed while the query runs does not change this generation.
            string texteCP = vTextBoxCP.Text;
            Traitment Trait = new Traitment();
            Dictionary<string, Ville> resolutionCP = new Dictionary<string, Ville>();
            List<Ville> villesMag = new List<Ville>();
            Trait.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
            {
                // SQLFilter is read when the delegate runs, not when it is created.
                _GenereXML(Source, resolutionCP, villesMag, type, detailsModeles, detailsClients, frontEndFilterComponent1.SQLFilter, texteCP);
            });
            Trait.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                string filename = "GestionVteBis.Resources.GeoVentes.html";
                if (Error == null)
                {
                    // If maps were unreachable at load, the browser keeps its message and only the
                    // chart below is refreshed.
                    if (!deco)
                    {
                        vWebBrowserCarte.Refresh();
                        Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(filename);
                        // A missing resource throws before the browser is written to, so the chart
                        // is not refreshed either.
                        if (stream == null)
                            throw new UEG_Exception(33554499, new object[] { filename });
                        try
                        {
                            StreamReader reader = new StreamReader(stream);
                            string sReader = reader.ReadToEnd();
                            vWebBrowserCarte.Document?.OpenNew(true);
                            vWebBrowserCarte.Document?.Write(sReader + "<p style='display:none'>" + _Xml + "</p>");
                        }
                        finally
                        {
                            stream.Close();
                        }
                    }
                    // Must be set before _RempliGraphique, which compares entries against
                    // _TexteCP; assigning it only here keeps it matched to the data being drawn.
                    _TexteCP = texteCP;
                    _RempliGraphique(resolutionCP, villesMag);
                }
            });
            Trait.BeginExecute(this);
        }

        private void vTimer1_Tick(object sender, EventArgs e)
        {
            // The timer keeps ticking until at least two characters are present, and stops only
            // once a generation has been started.
            if (vTextBoxCP.Text.Length > 1)
            {
                _Generation((TypeFiltreCodePostal)vComboBoxRegroup.SelectedIndex);
                vTimer1.Stop();
            }
        }

        private void vTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chart is refreshed for display only when its tab becomes the selected one.
            if (vTabControl1.SelectedTab == tabPageGraph)
                statistiques.BrowseGenListe();
        }
    }
}
