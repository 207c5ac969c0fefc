using System;
using TemplateObjet;
using logger;
using LoadResources;
using RepGestionSQL;
using RepCommon;
using System.Xml.Serialization;
using RepGestionBase.Replication;


namespace mellaNia.NextGenEDI.Structure
{
    /// <summary>
    /// Aide Description Segment utilisé dans NextGenEDI.
    /// </summary>
    public class AideBloqueSegment
    {

        public string Code = "";
        public string Nom = "";
    }


    /// <summary>
    /// Bloque Segment utilisé dans NextGenEDI.
    /// </summary>
    public class BloqueSegment : IBloque
    {
        /// <summary>
        /// Code ISO du Segment selon Description des Segments ISO EANCOM.
        /// </summary>
        public string Code="";
        /// <summary>
        /// Type ISO du Segment selon Description des Segments ISO EANCOM.
        /// </summary>
        public string Type="";
        /// <summary>
        /// Cpt max du nombre de Segment pouvant exister.
        /// </summary>
        public int CptMax;
        /// <summary>
        /// Segments enfants
        /// </summary>
        public readonly Segments Segments=new Segments();

        /// <summary>
        /// le Programme a trouvé le fichier .
        /// </summary>
        internal bool _FileExist=false;
        public bool FileExist
        {
            get { return _FileExist; }
        }
        /// <summary>
        /// Nombre de segment trouvé.
        /// </summary>
        internal int _Cpt=0;
        public int Cpt
        {
            get { return _Cpt; }
        }
        private bool _Erreur=false;
        public bool Erreur
        {
            get { return _Erreur; }
        }
        private string _MessageErreur="";
        public string MessageErreur
        {
            get { return _MessageErreur; }
        }
        protected string _Cle = "";
        public string Cle
        {
            get { return _Cle; }
        }

        [NonSerialized]
        [XmlIgnore]
        internal NextGenEDI NextGenEDI = null;

        /// <summary>
        /// Shallow copy of the header fields only; child segments and counters are not carried
        /// over.
        /// </summary>
        internal virtual BloqueSegment ToBloqueSegment(NextGenEDI NextGenEDI)
        {
            return new BloqueSegment()
            {
                Code = this.Code,
                Type = this.Type,
                CptMax = this.CptMax,
                NextGenEDI=NextGenEDI
            };
        }
        
        /// <summary>
        /// When children are requested the same instance is returned, not a copy, so changes
        /// through the result affect this block.
        /// </summary>
        internal virtual BloqueSegment ToBloqueSegment(NextGenEDI NextGenEDI, bool SegmentFilsAussi)
        {
            if (!SegmentFilsAussi)
            {
                return this.ToBloqueSegment(NextGenEDI);
            }
            else
            {
                return this;
            }
        }

        /// <summary>
        /// Ajoute un info en plus pour la description du message d'erreur.
        /// </summary>
        /// <param name="Info"></param>
        internal void AddMessageErr(string Info)
        {
            if (!_Erreur)
            {
                if (_MessageErreur.Length > 0)
                {
                    _MessageErreur += "\n";
                }
                _MessageErreur += Info;
                _Erreur = true;

            }
        }

        /// <summary>
        /// Keys chain parent codes with '-', e.g. parent key "X" and codes A then B give "X-A" then
        /// "X-A-B"; the call must be repeated after the tree changes.
        /// </summary>
        internal virtual void _CalCulCleSegmentDeDonnee(string Cle)
        {
            _Cle = Cle + '-' + Code;

            foreach (BloqueSegment BS in Segments)
            {
                BS._CalCulCleSegmentDeDonnee(_Cle);
            }
        }

        public string GetKeyShort()
        {
            return Cle;
        }

        public string GetKeyLong()
        {
            return Cle;
        }


        #region TrouverSegment


        /// <summary>
        /// Compte le nomvre de Segment trouvé par le Programme. Fonction en profondeur du bloque.
        /// </summary>
        /// <returns></returns>
        public virtual int CptSegment()
        {
            int Cpt=0;
            foreach (BloqueSegment BS in Segments)
            {
                Cpt += BS.CptSegment();
            }
            return Cpt;
        }
        #endregion

    }
}
