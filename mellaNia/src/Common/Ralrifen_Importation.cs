/*
 * Stores the import settings. OptionImp keeps one InfoImportation per import type, and each of
 * those lists column layouts (InfoChamp) and option values (InfoParam). The lists hold the data;
 * private dictionaries keyed by enum value are built from them on the first lookup and then
 * updated as entries are added. Reading OptionImp[type] creates a missing entry, then rebuilds its
 * field and option lists from the enum values whose TagTImp tag covers that type, reusing saved
 * objects and giving new options a default from TagTParam.Defaut. At import time an InfoChamp gets
 * raw text in Champ, MiseEnBonneForme normalises it, and ChampNumeric or ChampInt converts it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TemplateObjet;
using TemplateObjet.ParamsControl.TypeParametre;
using RepCommon;
using LoadResources;
using logger;
using TemplateObjet.ParamsControl;

namespace mellaNia.Common
{
    public class TagTParam : Attribute, IAttributeEnum
    {
        TypeParam _Tag;
        public TagTParam(TypeParam Tag) { _Tag = Tag; }
        public TagTParam() { }
        public object Tag { get { return _Tag; } }

        /// <summary>
        /// Reads the TypeParam stored on the OptionImportion value's TagTParam attribute through
        /// AttributeEnum and casts the boxed Tag back to TypeParam.
        /// </summary>
        public static TypeParam Return(OptionImportion OptionImportion)
        {
            return (TypeParam)AttributeEnum<TagTParam>.Return(OptionImportion);
        }
        /// <summary>
        /// Gives the starting Donnee for a new InfoParam, chosen by the option's TypeParam. For
        /// example, Entier gives a boxed int 0, String gives "", and Boolean gives TBool.False.
        /// Types with no case here get "".
        /// </summary>
        public static object Defaut(OptionImportion OptionImportion)
        {
            switch (Return(OptionImportion))
            {
                case TypeParam.Entier:
                    return 0;
                case TypeParam.String:
                    return "";
                case TypeParam.Boolean:
                    return TBool.False;
                case TypeParam.Separateur:
                    return TSeparateur.Aucun;
                case TypeParam.Encoding:
                    return TEncoding.Default;
                case TypeParam.Date:
                    return TDate.Standard;
                case TypeParam.NormeEDI:
                    return NormeEDI.Aucune;
                case TypeParam.ChequeCad:
                    return default(TType_Bon);
                // Button options need a second tag lookup. Only the Arrondi button gets a real
                // default, the structure from DefDefautArrondi; every other button gets "".
                case TypeParam.Bouton:
                {
                    TBouton TBouton = TagBouton.Return(OptionImportion);
                    switch (TBouton)
                    {
                        case TBouton.Arrondi:
                            return OptionImp.DefDefautArrondi();
                    }
                    return "";
                }
            }
            return "";
        }
    }

    public class TagTImp : Attribute, IAttributeEnum
    {
        TImp _Tag;
        public TagTImp(TImp Tag) { _Tag = Tag; }
        public TagTImp() { }
        public object Tag { get { return _Tag; } }

        /// <summary>
        /// Both overloads read the TImp tag that ReturnChamps and ReturnParams compare, bit by bit,
        /// with an import type.
        /// </summary>
        public static TImp Return(ChampDImportation ChampDImportation)
        {
            return (TImp)AttributeEnum<TagTImp>.Return(ChampDImportation);
        }
        public static TImp Return(OptionImportion OptionImportion)
        {
            return (TImp)AttributeEnum<TagTImp>.Return(OptionImportion);
        }

    }

    /// <summary>
    /// Donnee is typed object, so XmlInclude lists the concrete option value types the serializer
    /// must know to write and read it.
    /// </summary>
    [XmlInclude(typeof(TSeparateur))]
    [XmlInclude(typeof(TDate))]
    [XmlInclude(typeof(NormeEDI))]
    [XmlInclude(typeof(TType_Bon))]
    [XmlInclude(typeof(TemplateObjet.ParamsControl.TypeParametre.Arrondi))]
    [XmlInclude(typeof(TEncoding))]
    [XmlInclude(typeof(TBool))]
    public class OptionImp : SerializableXml<OptionImp>
    {
        [NonSerialized]
        private Dictionary<TImp, InfoImportation> _DicInfoImportations;

        public OptionImp() { }
        /// <summary>
        /// Builds the lookup from InfoImportations only once, while it is null, and also builds
        /// each entry's inner dictionaries. Two entries with the same TypeImportation make
        /// Dictionary.Add throw.
        /// </summary>
        public void ControlDic()
        {
            if (_DicInfoImportations == null)
            {
                _DicInfoImportations = new Dictionary<TImp, InfoImportation>();
                foreach (InfoImportation InfoImportation in InfoImportations)
                {
                    _DicInfoImportations.Add(InfoImportation.TypeImportation, InfoImportation);
                    InfoImportation._ControlDic();
                }
            }
        }
        /// <summary>
        /// Never returns null. A missing import type gets a new entry, added to both the dictionary
        /// and the list so that it is kept. Each read then replaces InfoChamps and InfoParams with
        /// freshly built lists. Saved objects that still match are reused in enum order, and
        /// entries whose tag no longer covers the type drop out of the lists.
        /// </summary>
        public InfoImportation this[TImp TImp]
        {
            get
            {
                ControlDic();
                InfoImportation InfoImportation = null;
                if (!_DicInfoImportations.ContainsKey(TImp))
                {
                    InfoImportation = new InfoImportation();
                    InfoImportation.TypeImportation = TImp;
                    // ReturnChamps and ReturnParams below use the inner dictionaries, so they must
                    // exist before those calls.
                    InfoImportation._ControlDic();
                    _DicInfoImportations.Add(InfoImportation.TypeImportation, InfoImportation);
                    InfoImportations.Add(InfoImportation);
                }
                else
                {
                    InfoImportation = _DicInfoImportations[TImp];
                }
                InfoImportation.InfoChamps = InfoImportation.ReturnChamps();
                InfoImportation.InfoParams = InfoImportation.ReturnParams(TImp);

                return InfoImportation;
            }
        }
        /// <summary>
        /// Builds the default rounding setup: one BorneArrondi with the default TypeArrondi and two
        /// empty ArrondireA entries.
        /// </summary>
        public static Arrondi DefDefautArrondi()
        {
            Arrondi Arrondi = new Arrondi();
            Arrondi.BorneArrondis.Add(new BorneArrondi());
            Arrondi.BorneArrondis[0].TArrondi = default(BorneArrondi.TypeArrondi);
            Arrondi.BorneArrondis[0].ArrondireAs.Add(new ArrondireA());
            Arrondi.BorneArrondis[0].ArrondireAs.Add(new ArrondireA());
            return Arrondi;
        }
        public List<InfoImportation> InfoImportations = new List<mellaNia.Common.InfoImportation>();
    }
    public class InfoImportation
    {
        /// <summary>
        /// Selects which fields and options belong to this entry; all lookups below compare tags
        /// with it.
        /// </summary>
        public TImp TypeImportation;

        [NonSerialized]
        private Dictionary<ChampDImportation, InfoChamp> _DicInfoInfoChamps;
        [NonSerialized]
        private Dictionary<OptionImportion, InfoParam> _DicInfoInfoParams;

        /// <summary>
        /// Fills each dictionary from its list only while the dictionary is null, so any later
        /// change has to go through the dictionary and the list together. Two items with the same
        /// key make Add throw.
        /// </summary>
        internal void _ControlDic()
        {
            if (_DicInfoInfoChamps == null)
            {
                _DicInfoInfoChamps = new Dictionary<ChampDImportation, InfoChamp>();
                foreach (InfoChamp InfoChamp in InfoChamps)
                {
                    _DicInfoInfoChamps.Add(InfoChamp.TypeChamp, InfoChamp);
                }
            }
            if (_DicInfoInfoParams == null)
            {
                _DicInfoInfoParams = new Dictionary<OptionImportion, InfoParam>();
                foreach (InfoParam InfoParam in InfoParams)
                {
                    _DicInfoInfoParams.Add(InfoParam.OptionImportion, InfoParam);
                }
            }
        }

        /// <summary>
        /// Needs _ControlDic to have run first. A field is kept when every bit of TypeImportation
        /// is set in its tag, so a field tagged with several import types is offered to each of
        /// them. Aucun is always skipped.
        /// </summary>
        public List<InfoChamp> ReturnChamps()
        {
            List<InfoChamp> ReturnInfoChamps = new List<mellaNia.Common.InfoChamp>();
            foreach (ChampDImportation ChampDImportation in Enum.GetValues(typeof(ChampDImportation)))
            {
                if (ChampDImportation != ChampDImportation.Aucun
                    && (TagTImp.Return(ChampDImportation) & TypeImportation) == TypeImportation)
                {
                    InfoChamp InfoChamp;
                    if (!_DicInfoInfoChamps.ContainsKey(ChampDImportation))
                    {
                        InfoChamp = new InfoChamp();
                        InfoChamp.TypeChamp = ChampDImportation;
                        ReturnInfoChamps.Add(InfoChamp);
                        _DicInfoInfoChamps.Add(ChampDImportation, InfoChamp);
                    }
                    else ReturnInfoChamps.Add(_DicInfoInfoChamps[ChampDImportation]);
                }
            }
            return ReturnInfoChamps;
        }
        /// <summary>
        /// Uses the same tag test as ReturnChamps. New options get the default for their TypeParam.
        /// Every returned option, new or existing, has Imp set to the TImp argument.
        /// </summary>
        public List<InfoParam> ReturnParams(TImp TImp)
        {
            List<InfoParam> ReturnInfoParams = new List<mellaNia.Common.InfoParam>();
            foreach (OptionImportion OptionImportion in Enum.GetValues(typeof(OptionImportion)))
            {
                if (OptionImportion != OptionImportion.Aucun
                    && (TagTImp.Return(OptionImportion) & TypeImportation) == TypeImportation)
                {
                    InfoParam InfoParam;
                    if (!_DicInfoInfoParams.ContainsKey(OptionImportion))
                    {
                        InfoParam = new InfoParam();
                        InfoParam.OptionImportion = OptionImportion;
                        InfoParam.Donnee = TagTParam.Defaut(InfoParam.OptionImportion);
                        InfoParam.Imp = TImp;
                        ReturnInfoParams.Add(InfoParam);
                        _DicInfoInfoParams.Add(OptionImportion, InfoParam);
                    }
                    else { _DicInfoInfoParams[OptionImportion].Imp=TImp;ReturnInfoParams.Add(_DicInfoInfoParams[OptionImportion]); }
                }
            }
            return ReturnInfoParams;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an option that is absent; call ContainsKey first when
        /// absence is possible.
        /// </summary>
        public InfoParam this[OptionImportion OptionImportion]
        {
            get
            {
                _ControlDic();
                return _DicInfoInfoParams[OptionImportion];
            }
        }
        /// <summary>
        /// For an unknown field it returns a new, unattached InfoChamp. That object has Colonne and
        /// Fin at 0, so Actif is false, and changes to it are not saved.
        /// </summary>
        public InfoChamp this[ChampDImportation ChampDImportation]
        {
            get
            {
                _ControlDic();
                if (_DicInfoInfoChamps.ContainsKey(ChampDImportation))
                    return _DicInfoInfoChamps[ChampDImportation];
                else
                    return new InfoChamp();
            }
        }
        public bool ContainsKey(OptionImportion OptionImportion)
        {
            _ControlDic();
            return _DicInfoInfoParams.ContainsKey(OptionImportion);
        }
        public bool ContainsKey(ChampDImportation ChampDImportation)
        {
            _ControlDic();
            return _DicInfoInfoChamps.ContainsKey(ChampDImportation);
        }
        public List<InfoChamp> InfoChamps = new List<mellaNia.Common.InfoChamp>();
        public List<InfoParam> InfoParams = new List<mellaNia.Common.InfoParam>();
    }
    public class InfoChamp
    {
        public ChampDImportation TypeChamp;
        /// <summary>
        /// A field counts as mapped (Actif) when Colonne or Fin is non-zero.
        /// </summary>
        public int Colonne;
        public int Debut;
        public int Fin;
        public bool InterChamps;
        public int IChaColonne;
        public bool Filtre;

        public List<InfoFiltre> InfoFiltres = new List<mellaNia.Common.InfoFiltre>();
        public string Caracteres = "";
        public List<InfoFiltreSupp> Supprimers = new List<InfoFiltreSupp>();

        [NonSerialized]
        internal Dictionary<string, InfoFiltre> _DicInfoFiltres;
        /// <summary>
        /// Keys are lower-cased, so lookups ignore case. Two ChampBrut values that differ only in
        /// case make Add throw.
        /// </summary>
        private void _ControlDic()
        {
            if (_DicInfoFiltres == null)
            {
                _DicInfoFiltres = new Dictionary<string, InfoFiltre>();
                foreach (InfoFiltre InfoFiltre in InfoFiltres)
                {
                    _DicInfoFiltres.Add(InfoFiltre.ChampBrut.ToLower(), InfoFiltre);
                }
            }
        }
        /// <summary>
        /// Matches the raw value without regard to case and returns its mapped ChampFiltrer. With
        /// no match it returns the input lower-cased, not unchanged.
        /// </summary>
        public string ReturnFiltre(string Brute)
        {
            Brute = Brute.ToLower();
            _ControlDic();
            if (_DicInfoFiltres.ContainsKey(Brute))
                return _DicInfoFiltres[Brute].ChampFiltrer;
            return Brute;
        }
        [NonSerialized]
        public string Champ = "";
        public bool Actif { get { return Colonne != 0 || Fin != 0; } }
        /// <summary>
        /// Commas are turned into dots before parsing with en-GB rules, so "12,5" gives 12.5.
        /// "1,234.5" becomes "1.234.5", which fails and is rethrown as UEG_Exception with the value
        /// in the message.
        /// </summary>
        public decimal ChampNumeric
        {
            get
            {
                try
                {
                    return Convert.ToDecimal(Champ.Replace(',', '.'), new System.Globalization.CultureInfo("en-GB", true));
                }
                catch (Exception error)
                {
                    throw new UEG_Exception(error, 0x1000067, new object[] { LoadPack.StringFormat("Décimaux : {0}", Champ) });
                }
            }
        }
        /// <summary>
        /// Parses with Convert.ToInt32 and the current culture, so "" or "12.0" fails and is
        /// rethrown as UEG_Exception.
        /// </summary>
        public int ChampInt
        {
            get
            {
                try
                {
                    return Convert.ToInt32(Champ);
                }
                catch (Exception error)
                {
                    throw new UEG_Exception(error, 0x1000067, new object[] { LoadPack.StringFormat("Int : {0}", Champ) }); ;
                }
            }
        }

        /// <summary>
        /// The steps run in a fixed order: split, remove substrings, map, then lower-case and trim.
        /// Mapping happens before the trim, so " Abc" is looked up as " abc" and does not match a
        /// ChampBrut of "abc".
        /// </summary>
        public void MiseEnBonneForme()
        {
            if (InterChamps)
            {
                // Every character in Caracteres is a separator, so ";," splits on either one; when
                // empty, a space is used.
                if (Caracteres == "") Caracteres = " ";
                string[] SChamps = Champ.Split(Caracteres.ToCharArray());
                // IChaColonne counts from 1. With "AB CD EF" and IChaColonne 2, Champ becomes
                // "CD". A value of 0, or one larger than the number of parts, clears Champ.
                if (IChaColonne > 0 && SChamps.Length >= IChaColonne)
                    Champ = SChamps[IChaColonne - 1];
                else
                    Champ = "";
            }
            if (Filtre)
            {
                // Each Filtre needs at least one character, because String.Replace throws on an
                // empty search string.
                foreach (InfoFiltreSupp InfoFiltreSupp in Supprimers)
                {
                    Champ = Champ.Replace(InfoFiltreSupp.Filtre, "");
                }
            }
            if (InfoFiltres.Count > 0)
            {
                Champ = ReturnFiltre(Champ);
            }

            Champ = Champ.ToLower().Trim();
        }
    }
    public class InfoFiltre
    {
        public string ChampBrut = "";
        public string ChampFiltrer = "";
    }
    public class InfoParam
    {
        public OptionImportion OptionImportion;
        public TImp Imp;
        public object Donnee;
        /// <summary>
        /// Both accessors cast Donnee directly and throw InvalidCastException when it holds a
        /// different type; Defaut gives a String option "" and a Boolean option TBool.False.
        /// </summary>
        public string String { get { return (string)Donnee; } }
        public TBool TBool { get { return (TBool)Donnee; } }

    }
    public class InfoFiltreSupp
    {
        public string Filtre = "";
    }
}
