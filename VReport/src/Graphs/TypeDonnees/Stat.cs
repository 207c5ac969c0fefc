/*
 * Holds a graph's series, groups them by scale name and gives each one a sequential colour index.
 * Clear first copies each series' graph type and visibility into _Representations, and Add then
 * puts them back by position, so series that are rebuilt keep their display settings.
 * ReturneSeriesLegende turns series-by-series data into one row per legend, with one slot per
 * series. The static helpers convert an RGB colour into hue, brightness and saturation, shift
 * brightness and saturation by a percentage, and convert back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VReport.Graphs.TypeDonnees
{
    /// <summary>
    /// Description résumée de Stat.
    /// </summary>
    public class Stat
    {
        #region Classe HBSCOLOR
        /// <summary>
        /// Hue is in degrees as returned by Color.GetHue, while brightness and saturation are
        /// fractions from 0 to 1 as returned by GetBrightness and GetSaturation.
        /// </summary>
        public class HBSCOLOR
        {
            public float Hue;
            public float Brightness;
            public float Saturation;

            /// <summary>
            /// Constructeur
            /// </summary>
            public HBSCOLOR(float hue, float brightness, float saturation)
            {
                Hue = hue;
                Brightness = brightness;
                Saturation = saturation;
            }
        }
        #endregion
        
        #region Méthodes de classe

        /// <summary>
        /// Retourne le premier chiffre de la legende.
        /// </summary>
        /// <param name="Legende">"04\nAAAA"</param>
        /// <returns>"04"</returns>
        internal static string RetourneLegende(string Legende)
        {
            // Only the text before the first newline is kept, and a legend with no newline comes
            // back whole.
            return Legende.Split('\n')[0];
        }

        /// <summary>
        /// Transformation du rouge, vert, bleu en teinte, luminosité, saturation
        /// </summary>
        public static Color HLS_Transform(Color rgb, int percent_B, int percent_S)
        {
            float hue, brightness, saturation;
            hue = rgb.GetHue();
            brightness = rgb.GetBrightness();
            saturation = rgb.GetSaturation();
            // A positive percentage moves the value toward 1 by that share of the remaining gap,
            // and a negative one scales it toward 0. For brightness 0.4, +50 gives 0.4 + 0.6 × 0.5
            // = 0.7 and -50 gives 0.4 × 50 / 100 = 0.2. Saturation follows the same rule.
            if (percent_B > 0)
                brightness += (1f - brightness) * percent_B / 100f;
            else if (percent_B < 0)
                brightness = brightness * (100 + percent_B) / 100f;
            if (percent_S > 0)
                saturation += (1f - saturation) * percent_S / 100f;
            else if (percent_S < 0)
                saturation = saturation * (100 + percent_S) / 100f;
            HBSCOLOR hbs = new HBSCOLOR(hue, brightness, saturation);
            return HBS2RGB(hbs);
        }

        public static Color HBS2RGB(HBSCOLOR hbs)
        {
            float hue = hbs.Hue;
            float brightness = hbs.Brightness;
            float saturation = hbs.Saturation;

            // With no saturation the colour is grey, and every channel is brightness × 255
            // truncated, e.g. 0.5 gives 127.
            if (saturation == 0f)
                return Color.FromArgb((int)(hbs.Brightness * 255f), (int)(hbs.Brightness * 255f), (int)(hbs.Brightness * 255f));

            float rm1, rm2;

            // rm2 is the highest channel level and rm1 = 2 × brightness - rm2 the lowest, e.g.
            // brightness 0.5 and saturation 1 give rm2 = 1 and rm1 = 0.
            if (brightness <= 0.5f)
                rm2 = brightness + brightness * saturation;
            else rm2 = brightness + saturation - brightness * saturation;

            rm1 = 2f * brightness - rm2;

            // Red is read 120 degrees ahead of the hue and blue 120 degrees behind, so the three
            // channels sample the same profile at different angles.
            byte r = _ToRGB(rm1, rm2, hue + 120f);
            byte g = _ToRGB(rm1, rm2, hue);
            byte b = _ToRGB(rm1, rm2, hue - 120f);

            return Color.FromArgb((int)r, (int)g, (int)b);
        }

        public static byte _ToRGB(float rm1, float rm2, float rh)
        {
            // A single correction by 360 is enough for a hue between 0 and 360 shifted by ±120.
            if (rh > 360f)
                rh -= 360f;
            else if (rh < 0f)
                rh += 360f;

            // The profile rises from rm1 to rm2 over 0–60°, stays at rm2 up to 180°, falls back
            // over 180–240° and stays at rm1 elsewhere. For rm1 = 0, rm2 = 1 and rh = 30 the level
            // is 0.5, which gives 127.
            if (rh < 60f)
                rm1 = rm1 + (rm2 - rm1) * rh / 60f;
            else if (rh < 180f)
                rm1 = rm2;
            else if (rh < 240f)
                rm1 = rm1 + (rm2 - rm1) * (240f - rh) / 60f;

            // The cast truncates, so 0.5 × 255 = 127.5 becomes 127.
            return (byte)(rm1 * 255f);
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Nombre de séries.
        /// </summary>
        public int NbSerie { get { return _Series.Count; } }
        /// <summary>
        /// Nombre de séries côte à côte visible.
        /// </summary>
        public int NbCoteACote
        {
            get {
                int NbCote = 0;
                // Only visible histogram series share the side-by-side width, and the floor of 1
                // keeps callers from dividing by zero when there are none.
                foreach (Serie Serie in _Series) if(Serie.TypeGraph==TypeGraphSerie.Histogramme && Serie.Visible) NbCote++;
                if (NbCote == 0) NbCote = 1;
                return NbCote;
            }
        }
        /// <summary>
        /// Nombre de séries visibles.
        /// </summary>
        public int NbVisible
        {
            get
            {
                int NbVis = 0;
                foreach (Serie Serie in _Series) if (Serie.Visible) NbVis++;                
                return NbVis;
            }
        }
        /// <summary>
        /// Série du graphe.
        /// </summary>
        public List<Serie> Series
        {
            get { return _Series; }
        }

        /// <summary>
        /// Séries et Echelles
        /// </summary>
        public Dictionary<Serie, string> SeriesEchelles
        {
            get { return _SeriesEchelles; }
        }
        #endregion

        #region Variables locales et internes

        private List<Serie> _Series = new List<Serie>();        
        /// <summary>
        /// Maps each scale name to the series plotted against it.
        /// </summary>
        private Echelle _Echelle = new Echelle();
        private int _Cpt = 0;
        private Dictionary<Serie, string> _SeriesEchelles = new Dictionary<Serie, string>();
        /// <summary>
        /// Next colour index for Add, reset to 0 by Clear.
        /// </summary>
        private int _Couleur=0;

        /// <summary>
        /// Buffer des formes des séries du graphe partagé entre Example et Config
        /// </summary>
        internal List<Representation> _Representations = new List<Representation>();
        #endregion

        #region Méthodes
        /// <summary>
        /// Méthode Add
        /// </summary>
        /// <param name="Echelle">Echelle</param>
        /// <param name="Serie">Série</param>
        public void Add(string Echelle, Serie Serie)
        {
            // The lock serialises concurrent Add calls on the same instance.
            lock (this)
            {
                // The saved representation at the index this series is about to take is applied to
                // it. For example, with three saved entries and one series already added, the new
                // series takes entry 1.
                if (_Representations.Count > Series.Count)
                {
                    Serie.Visible = _Representations[Series.Count].Visible;
                    Serie.TypeGraph = _Representations[Series.Count].TypeGraph;
                }
                // Colour indexes run 0, 1, 2… in the order series are added since the last Clear.
                Serie.Couleur = _Couleur;
                _Couleur++;
                _Series.Add(Serie);
                // The first series under a scale name creates that scale's list.
                if (_Echelle.ContainsKey(Echelle)) _Echelle[Echelle].Add(Serie);
                else
                {
                    List<Serie> Val = new List<Serie>();
                    Val.Add(Serie);
                    _Echelle.Add(Echelle, Val);
                }
                // Adding the same Serie instance twice throws here, because Dictionary.Add rejects
                // a duplicate key.
                _SeriesEchelles.Add(Serie, Echelle);
            }
        }

        public void BeginStat()
        {
            _Cpt++;
        }

        public void EndStat()
        {
            _Cpt--;
        }

        public Dictionary<string, int> RetourneLegende()
        {
            // Each distinct legend, over all series whether visible or not, gets an index in the
            // order it is first met. Series A with legends x, y and series B with y, z give x=0,
            // y=1 and z=2.
            Dictionary<string, int> Valeurs = new Dictionary<string, int>();
            int i = 0;
            foreach (Serie Serie in _Series)
            {
                foreach (Donnee Item in Serie)
                {
                    if (!Valeurs.ContainsKey(Item.Legende))
                    {
                        Valeurs.Add(Item.Legende, i);
                        i++;
                    }
                }
            }
            return Valeurs;
        }

        /// <summary>
        /// Retourne les séries de legende par ordre chronologique.
        /// </summary>
        protected internal List<SerieLegende> ReturneSeriesLegende()
        {
            // Builds one SerieLegende per distinct legend of the visible series, in first-seen
            // order. In each one, slot i holds the value and series of _Series[i].
            List<SerieLegende> Labels = new List<SerieLegende>();
            Dictionary<string, SerieLegende> Index = new Dictionary<string, SerieLegende>();
            int NbSerie = _Series.Count;
            int i = 0;
            SerieLegende SLegende;
            foreach (Serie Serie in _Series)
            {
                if (Serie.Visible)
                    foreach (Donnee Item in Serie)
                    {
                        if (!Index.ContainsKey(Item.Legende))
                        {
                            SLegende = new SerieLegende(Item.Legende, NbSerie);
                            Index.Add(Item.Legende, SLegende);
                            Labels.Add(SLegende);
                            // If the same legend appears again in the same series, the later value
                            // overwrites the earlier one.
                            SLegende.Valeurs[i] = Item.Valeur;
                            SLegende.Series[i] = Serie;
                        }
                        else
                        {
                            Index[Item.Legende].Valeurs[i] = Item.Valeur;
                            Index[Item.Legende].Series[i] = Serie;
                        }
                    }
                // i moves forward for hidden series too, so slot numbers always match positions in
                // _Series.
                i++;
            }
            //On ajoute les serie vide et les séries non visibles
            foreach (SerieLegende SLegende2 in Index.Values)
            {
                // Empty slots, for hidden series or series without this legend, get their series
                // and a value of 0. With 3 series and a legend only in series 0, slots 1 and 2
                // receive _Series[1] and _Series[2] with 0.
                for (int j = 0; j < SLegende2.Valeurs.Length; j++)
                {
                    if (SLegende2.Series[j] == null)
                    {
                        SLegende2.Series[j] = _Series[j];
                        SLegende2.Valeurs[j] = 0;
                    }
                }
            }
            return Labels;
        }

        /// <summary>
        /// Retourne les échelles non cachée.
        /// </summary>
        protected internal Dictionary<string, SerieEchelle> ReturnSeriesEchelle()
        {
            // A scale is returned only when _Echelle.Afficher accepts it and Borme returns more
            // than zero. Its bounds and legend are the ones Borme writes out.
            Dictionary<string, SerieEchelle> Labels = new Dictionary<string, SerieEchelle>();
            foreach (String Key in _Echelle.Keys)
            {
                if (_Echelle.Afficher(Key))
                {
                    decimal Low = 0;
                    decimal High = 0;
                    string Legende = "";
                    if (_Echelle.Borme(Key, out Low, out High, ref Legende) > 0)
                    {
                        SerieEchelle SEchelle = new SerieEchelle(Key, Low, High, Legende);
                        Labels.Add(Key, SEchelle);
                    }
                }
            }
            return Labels;
        }

        public void Clear()
        {
            // The snapshot must be taken before _Series is emptied, or there would be nothing to
            // copy and Add could not restore the settings.
            SyncroBufferDeForme();
            _Couleur = 0;
            _Series.Clear();
            _SeriesEchelles.Clear();
            _Echelle.Clear();
        }

        internal void SyncroBufferDeForme()
        {
            // With no series the buffer is left as it is, so a second Clear in a row keeps the
            // saved settings.
            if (_Series.Count != 0)
            {
                _Representations.Clear();
                for (int i = 0; i < _Series.Count; i++)
                {
                    Representation Frm = new Representation();
                    Frm.TypeGraph = this.Series[i].TypeGraph;
                    Frm.Visible = this.Series[i].Visible;
                    _Representations.Add(Frm);
                }
            }
        }

        public void ClearRepresentation()
        {
            // Once the buffer is emptied, series added afterwards keep their own Visible and
            // TypeGraph.
            _Representations.Clear();
        }

        #endregion
    }
}
