/*
 * Holds the layout of one label design: the sheet's paper size and margins, the label's size and
 * margins in millimetres, and the list of fields drawn on the label. QuantityPerPage converts the
 * label size to points and counts how many labels fit on a page. Render draws every field of one
 * label at a given offset, and sorts the fields by render order the first time it runs. AddField
 * gives each field its render order and ReIndex gives it a sequential ID, which Render uses to
 * pick that field's value from the data. BeginRender and EndRender bracket a run of Render calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml.Serialization;
using PdfSharp.Drawing;
using RepCommon;

namespace VReport.Etiquette
{
    /// <summary>
    /// Contient toutes les informations de placements des objets sur une étiquette, ainsi que les informations de placement de l'étiquette sur une planche.
    /// </summary>
    [Serializable]
    public class Etiquette
    {
        /// <summary>
        /// Last render order handed out by AddField; each field added with Order 0 gets the next
        /// value, so the first such field gets 1.
        /// </summary>
        private int _LastOrder = 0;
        
        #region Variables (Protected)
        protected PaperSize _PlanchePaperSize = new PaperSize();
        /// <summary>
        /// Margins is a reference type, so ApplyCorrections changes these objects in place through
        /// the properties.
        /// </summary>
        protected Margins _PlancheMargins = new Margins(5, 5, 5, 5);
        /// <summary>
        /// Label size in millimetres, as QuantityPerPage converts it with XUnit.FromMillimeter.
        /// </summary>
        protected SizeF _EtiquetteSize = new SizeF(50, 50);
        protected Margins _EtiquetteMargins = new Margins(0, 0, 0, 0);
        protected bool _PlancheOrientation = false;
        protected bool _PlancheListing = false;
        #endregion
        /// <summary>
        /// Champs pour l'interface utilisateur.
        /// </summary>
        [NonSerialized, XmlIgnore]
        public readonly List<EtiquetteField> _Fields = new List<EtiquetteField>();
        /// <summary>
        /// True until ReOrderFields has sorted the list; Render sorts only while it is true, and
        /// nothing here sets it back, so fields added after the first render keep their list
        /// position unless ReOrderFields is called again.
        /// </summary>
        private bool _ToReorder = true;
        [NonSerialized, XmlIgnore]
        public Image BackgroundHelped = null;
        /// <summary>
        /// Exposes the helper image as a string produced by StringSQL, because the Image field
        /// itself is excluded from serialization; the setter replaces BackgroundHelped.
        /// </summary>
        public string BgHelper
        {
            get
            {
                return StringSQL.ImgToSQL(BackgroundHelped);
            }
            set
            {
                BackgroundHelped = StringSQL.ImgFromSQL(value);
            }
        }

        #region Properties
        public SizeF EtiquetteSize
        {
            set
            {
                this._EtiquetteSize = value;
            }
            get
            {
                return this._EtiquetteSize;
            }
        }
        public Margins EtiquetteMargins
        {
            set
            {
                this._EtiquetteMargins = value;
            }
            get
            {
                return this._EtiquetteMargins;
            }
        }
        public PaperSize PlanchePaperSize
        {
            get
            {
                return _PlanchePaperSize;
            }
            set
            {
                _PlanchePaperSize = value;
            }
        }
        public Margins PlancheMargins
        {
            get
            {
                return _PlancheMargins;
            }
            set
            {
                _PlancheMargins = value;
            }
        }
        public bool PlancheOrientation
        {
            get
            {
                return _PlancheOrientation;
            }
            set
            {
                _PlancheOrientation = value;
            }
        }
        public bool PlancheListing
        {
            get
            {
                return _PlancheListing;
            }
            set
            {
                this._PlancheListing = value;
            }
        }
        /// <summary>
        /// Serialized view of the field list: the getter returns a copy, so edits to the array do
        /// not reach the label, and the setter replaces the whole list.
        /// </summary>
        public EtiquetteField[] Fields
        {
            set
            {
                _Fields.Clear();
                _Fields.AddRange(value);
            }
            get
            {
                return _Fields.ToArray();
            }
        }
        #endregion

        /// <summary>
        /// ctor.
        /// </summary>
        public Etiquette()
        {
        }
        internal const double MargeErreurInMM = 1;
        /// <summary>
        /// Tolerance of 1 mm in points (about 2.83), letting a row overrun the page's right edge by
        /// that much.
        /// </summary>
        internal static double MargeErreurInPoint = XUnit.FromMillimeter(MargeErreurInMM).Point;
        /// <summary>
        /// Each label takes its size plus its margins on both sides; labels go left to right from
        /// PageBounds.X, wrap to a new row when the next one would pass the right edge plus the
        /// tolerance, and counting stops when a row would pass the bottom. Example: a 600x800 page
        /// at the origin and 200x300 labels in points give three per row (the third ends at 600)
        /// and rows at 0 and 300; a row at 600 would end at 900, so the result is 6. A label taller
        /// than the page gives 0.
        /// </summary>
        public int QuantityPerPage(XRect PageBounds)
        {
            int result = 0;
            double W = PageBounds.X;
            double H = PageBounds.Y;
            XSize EtSize = new XSize(XUnit.FromMillimeter(EtiquetteMargins.Left).Point + XUnit.FromMillimeter(EtiquetteMargins.Right).Point + XUnit.FromMillimeter(EtiquetteSize.Width).Point, XUnit.FromMillimeter(EtiquetteMargins.Top).Point + XUnit.FromMillimeter(EtiquetteMargins.Bottom).Point + XUnit.FromMillimeter(EtiquetteSize.Height).Point);
            while (H + EtSize.Height <= PageBounds.Bottom)
            {
                if (W + EtSize.Width > PageBounds.X + PageBounds.Width + MargeErreurInPoint)
                {
                    // Wrapping at the start of a row means not even one label fits across, which
                    // is reported as an error rather than as a count of zero.
                    if (W == PageBounds.X)
                    {
                        throw new Exception(LoadResources.LoadPack.Translate("L'étiquette ne tient pas dans le format de papier sélectionné. Merci de sélectionner un autre format."));
                    }
                    W = PageBounds.X;
                    H += EtSize.Height;
                    // Returns before counting a label in a row that would pass the bottom.
                    if (H + EtSize.Height > PageBounds.Bottom)
                    {
                        return result;
                    }
                }
                W += EtSize.Width;
                result++;
            }
            return result;
        }

        /// <summary>
        /// Libère la mémoire occupée par l'image d'aide.
        /// </summary>
        public void Compact()
        {
            // Frees the GDI+ image held for the designer background.
            if (this.BackgroundHelped != null) BackgroundHelped.Dispose();
            this.BackgroundHelped = null;
        }

        /// <summary>
        /// Reindexage des champs.
        /// </summary>
        public void ReIndex()
        {
            // Numbers fields 0, 1, 2… in current list order; Render looks up each bound field's
            // data by this ID, so which value a field gets depends on its position at the last
            // ReIndex.
            int i = 0;
            foreach (EtiquetteField MyField in _Fields)
            {
                MyField.ID = i++;
            }
        }

        /// <summary>
        /// Itérateur des champs.
        /// </summary>
        public IEnumerator<EtiquetteField> GetEnumerator()
        {
            return _Fields.GetEnumerator();
        }

        #region Methods : Fields

        /// <summary>
        /// Méthode d'ajout de champs en mode génerique.
        /// </summary>
        public void Add(object Field)
        {
            // Objects other than EtiquetteField are ignored without error.
            if (Field is EtiquetteField) this.AddField((EtiquetteField)Field);
        }

        /// <summary>
        /// Ajout un champ a l'étiquette.
        /// </summary>
        /// <param name="Field">Champ a ajouter.</param>
        public void AddField(EtiquetteField Field)
        {
            // Order 0 means unassigned; a field that already has an order keeps it and does not
            // advance _LastOrder.
            if (Field.Order == 0) Field.Order = ++_LastOrder;
            // The default name comes from the order, so the third assigned field becomes "Objet
            // #3" before translation.
            if (Field.Name == "") Field.Name = LoadResources.LoadPack.StringFormat("Objet #{0}", Field.Order);
            _Fields.Add(Field);
        }
        /// <summary>
        /// Retire un champ de l'étiquette.
        /// </summary>
        /// <param name="Field">Champ a retirer.</param>
        public void RemoveField(EtiquetteField Field)
        {
            _Fields.Remove(Field);
        }
        #endregion

        /// <summary>
        /// Trie les objets par ordre de rendu.
        /// </summary>
        public void ReOrderFields()
        {
            // Sorts in place, so Render draws fields in render order and later fields are painted
            // over earlier ones.
            _Fields.Sort(EtiquetteField.OrderSorter);
            _ToReorder = false;
        }
        /// <summary>
        /// Corrections du décalage optique.
        /// </summary>
        public void ApplyCorrections(double Decalage, double Position, double Factor)
        {
            // Factor is a percentage reduction used by Render: 2 gives a scale of 0.98. Offsets
            // are truncated to whole units and added to the existing top margins, so repeated
            // calls add up.
            this._ScaleFactor = Factor;
            this.EtiquetteMargins.Top += (int)Decalage;
            this.PlancheMargins.Top += (int)Position;
        }
        private double _ScaleFactor = 0;
        #region Methods Render
        /// <summary>
        /// Informe qu'un rendu va bientot avoir lieu. Prépare les objets.
        /// </summary>
        public void BeginRender()
        {
            // Ends each field's previous render before preparing it again, so BeginRender can be
            // called without a matching EndRender in between.
            foreach (EtiquetteField MyField in _Fields)
            {
                MyField.EndRender();
                MyField.BeginRender();
            }
        }
        /// <summary>
        /// Informe qu'un rendu s'est terminé.
        /// </summary>
        public void EndRender()
        {
            foreach (EtiquetteField MyField in _Fields)
            {
                MyField.EndRender();
            }
        }
        /// <summary>
        /// Lance le rendu de l'étiquette en tenant compte des données et position en X,Y.
        /// </summary>
        /// <param name="Graph">Graphics où réaliser le rendu.</param>
        /// <param name="X">Position X en points.</param>
        /// <param name="Y">Position Y en points.</param>
        /// <param name="Data">Données a utiliser.</param>
        /// <param name="DesignMode">Mode Concepteur.</param>
        public void Render(XGraphics Graph, double X, double Y, EtiquetteData Data, bool DesignMode, ref Dictionary<string,Image> ImageBuffer)
        {
            if (_ToReorder) ReOrderFields();
            // The state is restored in the finally block so the scaling does not carry over to the
            // next label drawn on the same graphics.
            XGraphicsState saveState = Graph.Save();
            try
            {
                // Scaling applies to the whole coordinate system, including the X and Y offsets
                // passed to each field.
                if (_ScaleFactor != 0) Graph.ScaleTransform(1 - _ScaleFactor / 100);
                // A FieldUID starting with '{' marks a field bound to data, read by its ID;
                // otherwise the FieldUID text itself is passed as the field's content.
                foreach (EtiquetteField MyField in _Fields)
                    if (MyField.FieldUID.Length > 0 && MyField.FieldUID[0] == '{')
                    {
                        MyField.Render(Graph, X, Y, Data.SecureGetData(MyField.ID), DesignMode, ref ImageBuffer);
                    }
                    else
                    {
                        MyField.Render(Graph, X, Y, MyField.FieldUID, DesignMode, ref ImageBuffer);
                    }
            }
            finally
            {
                Graph.Restore(saveState);
            }
        }
        #endregion
    }
}
