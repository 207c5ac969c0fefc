/*
 * Imports a price-change file: each file line is matched by barcode, or by a model condition, to
 * an article in one or more stores, and its purchase, selling and weighted-average prices are
 * collected. Init resets the collections, Import is called once per line and fills _DicLignes, and
 * Fin calls Enregistrement only when no error was counted and the extractor runs graphically.
 * Enregistrement turns the collected lines into one price-change movement header per store and
 * collection. It sends the headers first, reads back their internal numbers, then sends the lines
 * grouped by model and finally marks each header as complete.
 */
using System;
using System.IO;
using System.Collections.Generic;

using logger;
using LoadResources;

using TemplateObjet;
using TemplateObjet.ParamsControl;
using TemplateObjet.ParamsControl.TypeParametre;

using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;

using mellaNia.Common;
using mellaNia.Utilitaire;

using GestionBase.ClassWrite;


namespace mellaNia.Importateur
{
  /// <summary>
  /// Price-change importer built on Extracteur; per-line state builds up in _DicLignes and _Taxes
  /// between Init and Enregistrement.
  /// </summary>
  public class IPrix : Extracteur
  {
    #region Classe interne CTaille

    /// <summary>
    /// One record per store, collection and critmod key; its sizes are keyed by the barcode text of
    /// the file line.
    /// </summary>
    private class LigneRec
    {
      public string No_CritMod = "";
      public string No_Magasin = "";
      public string No_Collection = "";
      public string No_Groupe_Taxe = "";
      /// <summary>
      /// Copied from cm.pm; decides whether the weighted average price is updated per article or
      /// once for the whole critmod.
      /// </summary>
      public bool Pm = false;
      public Dictionary<string, structureTaille> Tailles = new Dictionary<string, structureTaille>();
      public string Magasin = "";
      public string Collection = "";
    }

    /// <summary>
    /// Prices for one size. The *file fields keep the file values after the optional division by
    /// 100 but before any currency conversion, so they can be written as second-currency values.
    /// </summary>
    private class structureTaille
    {
      public string No_Article = "";
      public string No_LibTaille = "";
      public string Gencod = "";
      public decimal PCF = 0;
      public decimal PA_Reel = 0;
      public decimal Pv = 0;
      public decimal PARevient = 0;
      public int Qte = 0;
      public decimal Pamp = 0;
      public decimal PCFfile = 0;
      public decimal PA_Reelfile = 0;
      public decimal Pvfile = 0;
    }

    #endregion

    private string _No_Marque = "";
    /// <summary>
    /// Key is quote + store + "-" + collection + "-" + critmod, e.g. "'M1-C1-K1"; created in Init.
    /// </summary>
    private Dictionary<string, LigneRec> _DicLignes;
    /// <summary>
    /// Tax lists cached by store + "-" + tax group so each pair is read from the database once.
    /// </summary>
    private Dictionary<string, LTaxes> _Taxes;
    private DateTime _DateBon;
    /// <summary>
    /// Stores to update for each line; replaced by a single store whenever the store field of the
    /// file is active.
    /// </summary>
    private List<string> _ListMagasin;
    private RModele _RModele;

    public IPrix(IExtracteur IExtracteur,
                 ParamsValues UserParams,
                 OptionImp OptionImp,
                 string No_Param_Referencier,
                 string No_Collection,
                 string No_Marque,
                 List<string> ListMagasin,
                 DateTime DateBon,
                 bool ForcerMonnaies,
                 string No_Monnaies)
      : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, No_Collection, ForcerMonnaies, No_Monnaies)
    {
      _ListMagasin = ListMagasin;
      _No_Marque = No_Marque;
      _DateBon = DateBon;
      // Supplies the WHERE condition used when articles are looked up by model instead of by
      // barcode.
      _RModele = new RModele(this, No_Marque);
    }

    public override TImp TypeImport
    {
      get
      {
        return TImp.ChangementPrix;
      }
    }
    

    protected override void Import(ProgressTraitment Source, int Cpt, string Ligne)
    {
      // Rounding mode applied to the selling price after currency conversion.
      Arrondi ArrondiDefaut = (Arrondi)_InfoImportation[OptionImportion.TypeArrondi].Donnee;

      LigneRec NewLig = new LigneRec();
      string KeyDic = "";
      string RetourError = null;

      structureTaille NewTaille;
      string No_Article;

      // May be rewritten through ref by _RModele.RetourWhere when searching by model.
      string CodeGencod = Gencod(Ligne);

      #region Look for Préfixe d'étiquette ou de magasin
      //Vérification de la cohérence entre le préfixe de magasin, et l'existence d'un champs définissant le code magasin
      InfoTable ITMag = _IExtracteur.InfoTables.ReturnObject("ref_magasin");
      InfoTable ITcol = _IExtracteur.InfoTables.ReturnObject("ref_collection");
      DescriptionChamp DescMag = ITMag.Champs.ReturnObject("code_magasin");
      DescriptionChamp DescCol = ITcol.Champs.ReturnObject("code_collection");

      InfoChamp ChampMag = _InfoImportation[ChampDImportation.Magasin];
      // When the file carries a store code, it overrides the store list given to the constructor
      // for this line and later ones.
      if (ChampMag.Actif)
      {
        string ret  = _CalculNo(Source, ALaBonneTaille(ChampMag.Champ, DescMag), _ErrMagasin, _RMagasin, ref _OpenMagasin, ref NewLig.Magasin, "ref_magasin", "code_magasin", LoadPack.Translate("Le code magasin ({0}) n'est pas défini"), ref KeyDic);
          
        // An empty result means the store code is unknown: pending instructions are flushed to the
        // replicator and the line is dropped.
        if (ret == "")
        {
          _IExtracteur.SendToReplicateur(Source, _Instructions);
          _Instructions.Clear();
          return;
        }

        _ListMagasin = new List<string>();

        _ListMagasin.Add(ret);
      }

      #endregion

      //pour chaque magasin
      string CodeMagasin = NewLig.Magasin;
      foreach (string magasin in _ListMagasin)
      {
        NewLig = new LigneRec();
        NewLig.Magasin = CodeMagasin;
        NewLig.No_Magasin = magasin;

        #region Recherche d'un article à partir d'un gencod
        //recherche du numero de l'article
        //si on trouve un libellé de taille à l'article
        //on renseigne celui ci
        string CommandeSql = "";
        // Model search reads from the article table filtered by the _RModele condition; otherwise
        // the barcode is matched in the code table and joined to the article of that store. Both
        // queries return the same eight columns in the same order, which
        // readGencode_DatasTraitment relies on.
        if (_InfoImportation[OptionImportion.RechercheModele].TBool == TBool.True)
        {
          CommandeSql = string.Format(
            "SELECT a.no_critmod, " + // 0
            "a.no_libtaille, " + // 1
            "a.no_article, " + // 2
            "m.no_groupe_taxe, " + // 3
            "a.pa_hc, " + // 4 
            "p.pv, " + // 5
            "cm.pm, " + // 6
            "a.stock " + // 7              
            "FROM article AS a " +
            "LEFT JOIN critmod AS cm ON(cm.no_critmod = a.no_critmod) " +
            "LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
            "LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') " +
            "LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) " +
            "LEFT JOIN niveau1 AS n1 ON(cm.no_niveau1 = n1.no_niveau1) " +
            "LEFT JOIN niveau2 AS n2 ON(cm.no_niveau2 = n2.no_niveau2) " +
            "LEFT JOIN niveau3 AS n3 ON(cm.no_niveau3 = n3.no_niveau3) " +
            "LEFT JOIN niveau4 AS n4 ON(cm.no_niveau4 = n4.no_niveau4) " +
            "WHERE a.no_magasin = '{0}' AND {2}",
            NewLig.No_Magasin,
            _UserParams.Comportement.TarificationDefaut,
            _RModele.RetourWhere(Source, Cpt, Ligne, ref CodeGencod)
            );
        }
        else
        {
          CommandeSql = string.Format(
            "SELECT cc.no_critmod, " + // 0
            "cc.no_libtaille, " + // 1
            "a.no_article, " + // 2
            "m.no_groupe_taxe, " + // 3
            "a.pa_hc, " + // 4
            "p.pv, " + // 5
            "cm.pm, " + // 6
            "a.stock " + // 7
            "FROM code AS c " +
            "LEFT JOIN critcode AS cc ON(cc.no_code = c.no_code) " +
            "LEFT JOIN article AS a ON(a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND a.no_magasin = '{0}') " +
            "LEFT JOIN critmod AS cm ON(cm.no_critmod = cc.no_critmod) " +
            "LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
            "LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') " +
            "WHERE c.code = '{2}' AND {3}",
            NewLig.No_Magasin,
            _UserParams.Comportement.TarificationDefaut,
            CodeGencod.Replace("'", "''"),
            ConditionCode.RetourWhereArticle("c"));
        }

        SQLDirectReader readGencode = new SQLDirectReader(_IExtracteur.SqlConnection, CommandeSql);
        readGencode.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readGencode_DatasTraitment);
        // Execute fires readGencode_DatasTraitment, which leaves the last matching row, or null,
        // in the reader context.
        readGencode.Execute(Source);

        if (readGencode.ContextReturnData == null)
        {
          // Returning here leaves the whole line, including any stores not yet processed in the
          // loop.
          MessageErr(LoadPack.StringFormat("Le code ou le modèle ({0}) n'existe pas dans la base", CodeGencod.Split('-')[0]));
          return;
        }
        
        #endregion

        // Indices follow the object array built in readGencode_DatasTraitment: 0 critmod, 1 size
        // label, 2 article, 3 tax group, 4 pa_hc, 5 pv, 6 pm, 7 stock.
        NewLig.No_CritMod = ((object[])readGencode.ContextReturnDatas)[0].ToString();
        NewLig.No_Groupe_Taxe = ((object[])readGencode.ContextReturnDatas)[3].ToString();
        NewLig.Pm = (bool)((object[])readGencode.ContextReturnDatas)[6];

        // Empty when no article exists yet for this critmod and size in the store; Enregistrement
        // then creates the article.
        No_Article = ((object[])readGencode.ContextReturnDatas)[2].ToString();

        #region Recupération du n° de collection 
        InfoChamp ChampCol = _InfoImportation[ChampDImportation.Collection];
        if (ChampCol.Actif)
        {
          NewLig.No_Collection = _CalculNo(Source, ALaBonneTaille(ChampCol.Champ, DescCol), _ErrCollection, _RCollection, ref _OpenCollection, ref NewLig.Collection, "ref_collection", "code_collection", LoadPack.Translate("Le code collection ({0}) n'est pas défini"), ref RetourError);
        }
        else
        {
          NewLig.No_Collection = _No_Collection;
        }
        #endregion

        // Lines for the same store, collection and critmod merge into one record, so several sizes
        // of one model end up in a single movement line.
        KeyDic = "'" + NewLig.No_Magasin + "-" + NewLig.No_Collection + "-" + NewLig.No_CritMod;

        //ajout d'une nouvelle ligne
        if (!_DicLignes.ContainsKey(KeyDic))
        {
          _DicLignes.Add(KeyDic, NewLig);
        }
        else
        {
          // The freshly built record is dropped and the existing one receives the new size.
          NewLig = _DicLignes[KeyDic];
        }

        // A barcode seen twice for the same record is reported and the second occurrence is
        // ignored.
        if (NewLig.Tailles.ContainsKey(CodeGencod) == false)
        {
          NewTaille = new structureTaille();
          NewTaille.No_Article = No_Article;
          NewTaille.No_LibTaille = ((object[])readGencode.ContextReturnDatas)[1].ToString();

          #region Gestion des prix
          InfoChamp CPCF = _InfoImportation[ChampDImportation.PA];
          // A file purchase price sets both catalogue and real purchase prices; a separate
          // real-price column below can still override the real price.
          if (CPCF.Actif)
          {
            NewTaille.PCF = CPCF.ChampNumeric;
            NewTaille.PCFfile = CPCF.ChampNumeric;
            NewTaille.PA_Reel = CPCF.ChampNumeric;
            NewTaille.PA_Reelfile = CPCF.ChampNumeric;
          }
          else
          {
            if (No_Article != "")
            {
              // Database pa_hc is used only when non-zero; otherwise the prices stay 0.
              if ((decimal)((object[])readGencode.ContextReturnDatas)[4] != 0)//pa_hc
              {
                NewTaille.PCF = (decimal)((object[])readGencode.ContextReturnDatas)[4];
                NewTaille.PA_Reel = (decimal)((object[])readGencode.ContextReturnDatas)[4];
              }
              // Clearing this shared field disables currency conversion for this size and for all
              // later lines, since it is not set back here.
              _ForcerMonnaies = false;
            }
            else
            {
              MessageErr(LoadPack.StringFormat("Il n'a pas de prix d'achat catalogue dans le magasin ([(MAG {0})]) pour le gencod({0})", CodeGencod, NewLig.No_Magasin));
            }
          }

          InfoChamp CPA_Reel = _InfoImportation[ChampDImportation.PA_Reel];
          // A real purchase price column in the file overrides whatever was set from the catalogue
          // price above.
          if (CPA_Reel.Actif)
          {
            NewTaille.PA_Reel = CPA_Reel.ChampNumeric;
            NewTaille.PA_Reelfile = CPA_Reel.ChampNumeric;
          }
          else
          {
            if (No_Article != "")
            {
              if ((decimal)((object[])readGencode.ContextReturnDatas)[4] != 0)//pa_hc
              {
                NewTaille.PA_Reel = (decimal)((object[])readGencode.ContextReturnDatas)[4];
              }
              _ForcerMonnaies = false;
            }
            else
            {
              MessageErr(LoadPack.StringFormat("Il n'a pas de prix d'achat réel dans le magasin ([(MAG {0})]) pour le gencod({0})", CodeGencod, NewLig.No_Magasin));
            }
          }

          InfoChamp CPAMP = _InfoImportation[ChampDImportation.PAMP];
          if (CPAMP.Actif)
          {
            NewTaille.Pamp = CPAMP.ChampNumeric;
          }

          InfoChamp CPV = _InfoImportation[ChampDImportation.PV];
          if (CPV.Actif)
          {
            NewTaille.Pv = CPV.ChampNumeric;
            NewTaille.Pvfile = CPV.ChampNumeric;
          }
          else
          {
            // A selling price column is required for this import; without it the line raises an
            // exception.
            throw new UEG_Exception(16777330);
          }

          //Découpage prix
          if ((TBool)_InfoImportation[OptionImportion.TypeDePrix].Donnee == TBool.True)
          {
            NewTaille.Pamp /= 100;

            if (CPCF.Actif)
            {
              NewTaille.PCF /= 100;
              NewTaille.PCFfile /= 100;
              NewTaille.PA_Reel /= 100;
              NewTaille.PA_Reelfile /= 100;
            }
            else
            {
              if (CPA_Reel.Actif)
              {
                NewTaille.PA_Reel /= 100;
                NewTaille.PA_Reelfile /= 100;
              }
            }

            if (CPV.Actif)
            {
              NewTaille.Pv /= 100;
              NewTaille.Pvfile /= 100;
            }
          }

          // Converts the file prices into the store currency using the currency chosen for the
          // import. The selling price is also rounded with the default rounding mode, while the
          // *file copies stay unconverted.
          if (_ForcerMonnaies)
          {
            LMonnaies _MonnaiesMagasins = RetourMonnaiesMagasin(NewLig.No_Magasin, Source);
            if (CPCF.Actif)
            {
              NewTaille.PCF = _MonnaiesMagasins.ToConvert(NewTaille.PCF, _Monnaies, _UserParams.Comportement.TailleDecimal);
              NewTaille.PA_Reel = _MonnaiesMagasins.ToConvert(NewTaille.PA_Reel, _Monnaies, _UserParams.Comportement.TailleDecimal);
            }
            else
            {
              if (CPA_Reel.Actif)
              {
                NewTaille.PA_Reel = _MonnaiesMagasins.ToConvert(NewTaille.PA_Reel, _Monnaies, _UserParams.Comportement.TailleDecimal);
              }
            }

            if (CPV.Actif)
            {
              NewTaille.Pv = ArrondiDefaut.Round(_MonnaiesMagasins.ToConvert(NewTaille.Pv, _Monnaies, _UserParams.Comportement.TailleDecimal), _UserParams.Comportement.TailleDecimal);
            }

            if (CPAMP.Actif)
            {
              NewTaille.Pamp = _MonnaiesMagasins.ToConvert(NewTaille.Pamp, _Monnaies, _UserParams.Comportement.TailleDecimal);
            }
          }
          // Stock from the database; 0 when the store has no article.
          NewTaille.Qte = (int)((object[])readGencode.ContextReturnDatas)[7];
          #endregion

          // Sizes with negative stock are dropped without any message.
          if (NewTaille.Qte >= 0)
          {
            NewLig.Tailles.Add(CodeGencod, NewTaille);
          }
        }
        else
        {
          MessageErr(LoadPack.StringFormat("Seconde entrée pour le gencod ({0})", CodeGencod));
        }
      }

    }

    /// <summary>
    /// Keeps only the last row read; ContextReturnData stays null when the query returns no row,
    /// which Import treats as not found.
    /// </summary>
    void readGencode_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
    {
      Reader.ContextReturnData = null;

      while (SqlDataResult.DataReader.Read())
      {
        Reader.CancelCheck();

        string No_CritMod = SqlDataResult.DataReader.GetString(0);
        string No_LibTaille = SqlDataResult.DataReader.GetString(1);
        string No_GroupeTaxe = SqlDataResult.DataReader.GetString(3);
        bool Pm = SqlDataResult.DataReader.GetBoolean(6);

        decimal Prix_Achat = 0,
                PV = 0;

        int QteStock = 0;

        string No_Article = "";
        // When the LEFT JOIN finds no article in the store, the purchase price, selling price and
        // stock stay 0 and the article number stays empty.
        if (!SqlDataResult.DataReader.IsDBNull(2))//no_article
        {
          No_Article = SqlDataResult.DataReader.GetString(2);
          Prix_Achat = SqlDataResult.DataReader.GetDecimal(4);//pa_hc
          // pv can be NULL when the article has no price in the default tarification; PV then
          // stays 0.
          if(!SqlDataResult.DataReader.IsDBNull(5))//pv
            PV = SqlDataResult.DataReader.GetDecimal(5);
          QteStock = SqlDataResult.DataReader.GetInt32(7);
        }

        Reader.ContextReturnData = new object[] { No_CritMod, No_LibTaille, No_Article, No_GroupeTaxe, Prix_Achat, PV, Pm, QteStock};
      }
    }
    
    /// <summary>
    /// Must run before the first Import call, because it creates the dictionaries Import fills.
    /// </summary>
    protected override void Init(ProgressTraitment Source)
    {
      Source.Stats.ClearSteps();

      Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des changements de prix"), LoadPack.Translate("Traitement du fichier"), false));
      Source.Stats.Invalidate();
      IExtracteur.Message(LoadPack.Translate("Traitement des changements de prix"));

      _DicLignes = new Dictionary<string, LigneRec>();
      _Taxes = new Dictionary<string, LTaxes>();
    }

    protected override void Fin(ProgressTraitment Source)
    {
      // Any counted error stops processing and nothing is written.
      if (CptError != 0)
      {
        _ToBeContinue = false;
        return;
      }
      if (_IExtracteur.Graphique == true)
      {
        Enregistrement(Source);
      }
    }

    /// <summary>
    /// Builds headers keyed by store + "-" + collection, lines per record, and details per size.
    /// Nothing reaches the replicator until all records are grouped, so the early returns below
    /// write nothing.
    /// </summary>
    public override void Enregistrement(ProgressTraitment Source)
    {
      int NbMouv = 0;
      
      InfoChamp ChampMag = _InfoImportation[ChampDImportation.Magasin];

      InfoChamp ChampCol = _InfoImportation[ChampDImportation.Collection];

      // dicEntMvts finds the header for a store and collection; dicNewEnt groups the headers by
      // collection for writing; dicLignesDoc lists each header's lines; dicLigGrouped maps
      // collection to critmod-collection groups of lines.
      Dictionary<string, TEntMvt> dicEntMvts = new Dictionary<string, TEntMvt>();
      Dictionary<string, List<TEntMvt>> dicNewEnt = new Dictionary<string, List<TEntMvt>>();
      Dictionary<TEntMvt, List<TLigMvt>> dicLignesDoc = new Dictionary<TEntMvt, List<TLigMvt>>();
      Dictionary<string, Dictionary<string, List<TLigMvt>>> dicLigGrouped = new Dictionary<string, Dictionary<string, List<TLigMvt>>>();
      TLigMvt NewLigne;

      InfoTable ITent = _IExtracteur.InfoTables.ReturnObject("entmvt");
      DescriptionChamp DescLib = ITent.Champs.ReturnObject("libelle");

      foreach (LigneRec l in _DicLignes.Values)
      {
        if (l.Tailles.Count == 0)
          continue;
        // When _AModifier rejects the stored number and the store field is active, the number is
        // resolved again from the store code kept in the record.
        if (!_AModifier(l.No_Magasin) && ChampMag.Actif)
        {
          l.No_Magasin = IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RMagasin, l.Magasin.Replace("'", "''"), _No_Param_Referencier));
          if (!_AModifier(l.No_Magasin))
          {
            MessageErr(LoadPack.StringFormat("Le code magasin ({0}) n'est pas défini, le fichier est ignoré", l.Magasin.ToUpper()));

            // One unknown code abandons the whole save, not just this record.
            return;
          }
        }

        if (!_AModifier(l.No_Collection) && ChampCol.Actif)
        {
          l.No_Collection = IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RCollection, l.Collection.Replace("'", "''"), _No_Param_Referencier));
          if (!_AModifier(l.No_Collection))
          {
            MessageErr(LoadPack.StringFormat("Le code collection ({0}) n'est pas défini, le fichier est ignoré", l.Collection.ToUpper()));

            return;
          }
        }
        
        //recherche des taxes sur le groupe de taxe
        string KeyTaxe = l.No_Magasin + "-" + l.No_Groupe_Taxe;
        if (!_Taxes.ContainsKey(KeyTaxe))
        {
          SQLDirectReader readTaxes = new SQLDirectReader(_IExtracteur.SqlConnection);
          readTaxes.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readTaxes_RawTraitement);
          // The three arguments arrive in readTaxes_RawTraitement as ContextDatas in this order:
          // tax group, date, store.
          readTaxes.Execute(Source, l.No_Groupe_Taxe, _DateBon.Date, l.No_Magasin);

          LGroupe_Taxe GrpTaxe = (LGroupe_Taxe)readTaxes.ContextReturnData;
          _Taxes.Add(KeyTaxe, GrpTaxe.Taxes);
        }

        //on fait un mouvement par magasin et par collection
        string KeyDic = l.No_Magasin + "-" + l.No_Collection;

        TEntMvt Ent = null;
        if (!dicEntMvts.ContainsKey(KeyDic))
        {
          Ent = new TEntMvt();
          Ent.No_Tarification = _UserParams.Comportement.TarificationDefaut;
          Ent.Date_Ent = _DateBon;
          Ent.Flag_Type = TypeMvt.CP;
          Ent.No_Collection = l.No_Collection;
          Ent.No_Fournisseur = "%nil%";
          Ent.No_Magasin = l.No_Magasin;
          // The label holds the file name and is cut to the size of the entmvt libelle column.
          Ent.Libelle = ALaBonneTaille(LoadPack.StringFormat("Importation du fichier {0}", new FileInfo(_FileName).Name), DescLib);
          if (_ForcerMonnaies)
          {
            Ent.No_Double_Monnaie = _Monnaies.No_Interne;
            LMonnaies _MonnaiesMagasins = RetourMonnaiesMagasin(Ent.No_Magasin, Source);
            Ent.Multi = true;
            // Converting 1 unit gives the exchange rate stored on the header.
            Ent.Parite = _MonnaiesMagasins.ToConvert(1m, _Monnaies, _UserParams.Comportement.TailleDecimal);
          }
          // Headers are written with MAJ -1 and set to 2 only after all their lines have been
          // sent.
          Ent.MAJ = -1;

          dicEntMvts.Add(KeyDic, Ent);

          if (!dicNewEnt.ContainsKey(l.No_Collection))
          {
            List<TEntMvt> Liste = new List<TEntMvt>();
            Liste.Add(Ent);
            dicNewEnt.Add(l.No_Collection, Liste);
          }
          else
          {
            dicNewEnt[l.No_Collection].Add(Ent);
          }
        }
        else
        {
          Ent = dicEntMvts[KeyDic];
        }

        // Counts movement lines; used as the step total for the write progress.
        NbMouv++;

        NewLigne = new TLigMvt();

        SCritMod Critmod = new SCritMod();
        Critmod.Pm = l.Pm;
        Critmod.SetNo_Critmod(l.No_CritMod);
        // Each record becomes a new critmod line attached to its header.
        Critmod.ForceNew();

        NewLigne.SetCritMod(Critmod);

        if (!dicLignesDoc.ContainsKey(Ent))
        {
          List<TLigMvt> list = new List<TLigMvt>();
          list.Add(NewLigne);
          dicLignesDoc.Add(Ent, list);
        }
        else
        {
          dicLignesDoc[Ent].Add(NewLigne);
        }

        KeyDic = l.No_Collection;
        Dictionary<string, List<TLigMvt>> dic = null;
        if (!dicLigGrouped.ContainsKey(KeyDic))
        {
          dic = new Dictionary<string, List<TLigMvt>>();
          dicLigGrouped.Add(KeyDic, dic);
        }
        else
        {
          dic = dicLigGrouped[KeyDic];
        }

        // Within a collection, lines are batched by critmod; each batch is written separately
        // below.
        KeyDic = l.No_CritMod + "-" + l.No_Collection;
        if (!dic.ContainsKey(KeyDic))
        {
          List<TLigMvt> list = new List<TLigMvt>();
          list.Add(NewLigne);
          dic.Add(KeyDic, list);
        }
        else
        {
          dic[KeyDic].Add(NewLigne);
        }
        
        InfoChamp CPAMP = _InfoImportation[ChampDImportation.PAMP];
        decimal PA_Val = 0;

        KeyDic = l.No_Magasin + "-" + l.No_Groupe_Taxe;
        foreach (structureTaille t in l.Tailles.Values)
        {
          InfoChamp CPA = _InfoImportation[ChampDImportation.PA];
          // After the loop PA_Val holds the Pamp of the last size, which is the value used for the
          // critmod-wide update when Pm is false.
          PA_Val = t.Pamp;

          TDetMvt Mvt = new TDetMvt();
          if (t.No_Article != "")
          {
            Mvt.No_Article = t.No_Article;
            // With Pm set, each existing article gets its own weighted average price update.
            if (CPAMP.Actif && l.Pm == true)
            {
              //Mise à jour du PAMP réel
              Mvt.InstructionsToRender.Add(new InstUpdateNoInterne("article", new Field[] { new Field("pamp", t.Pamp) }, Mvt.No_Article));
            }
          }
          else
          {
            // No article exists in this store for the size, so one is created with the file prices
            // and a selling price in the default tarification.
            RArticle Art = new RArticle();
            Art.No_Critmod = l.No_CritMod;
            Art.No_LibTaille = t.No_LibTaille;
            Art.No_Magasin = l.No_Magasin;
            Art.PA = t.PA_Reel;
            Art.PA_HC = t.PCF;

            TPrix_Tarification T = new TPrix_Tarification();
            T.PV = t.Pv;
            T.No_Tarification = _UserParams.Comportement.TarificationDefaut;
            Art.PrixTarifications.Add(T);

            Mvt.SetArticle(Art);
            // The new article has no internal number yet, so its weighted average price is updated
            // through critmod, store and size label.
            if (CPAMP.Actif && l.Pm == true)
            {
              //Mise à jour du PAMP réel
              Art.InstructionsToRender.Add(new InstructionUpdateWithCondition("article", new Field[] { new Field("pamp", PA_Val) }, "no_critmod = '{0}' AND no_magasin = '{1}' AND no_libtaille = '{2}'",
                                                                                        new Field[] {
                                                                                        new Field("no_critmod", NewLigne.No_Critmod),
                                                                                        new Field("no_magasin", Ent.No_Magasin),
                                                                                        new Field("no_libtaille", t.No_LibTaille) }));
            }
          }
          Mvt.No_LibTaille = t.No_LibTaille;
          Mvt.PA = t.PA_Reel;
          Mvt.PA_HC = t.PCF;
          Mvt.PV = t.Pv;

          // The unconverted file prices are kept as second-currency values and stored again as a
          // per-currency purchase price record.
          if (_ForcerMonnaies)
          {
            Mvt.PA2 = t.PA_Reelfile;
            Mvt.PA_HC2 = t.PCFfile;
            Mvt.PV2 = t.Pvfile;
            TPaMonnaies Pam = new TPaMonnaies();
            Pam.No_Article = Mvt.No_Article;
            Pam.No_Monnaies = _Monnaies.No_Interne;
            Pam.Pa_HC = Mvt.PA_HC2;
            Pam.PaModif = Mvt.PA_HC2;
            Pam.PA = Mvt.PA2;
            Mvt.PaMonnaies = Pam;
          }

          Mvt.Qt_Liv = t.Qte;
          // Always present, since the tax list for this store and tax group was cached above.
          Mvt.SetTaxes(_Taxes[KeyDic]);
          NewLigne.DetMvts.Add(Mvt);
        }

        // Without Pm, one update sets the same weighted average price on every article of the
        // critmod in the store.
        if (CPAMP.Actif == true && l.Pm == false)
        {
          //Mise à jour du PAMP réel
          NewLigne.InstructionsToRender.Add(new InstructionUpdateWithCondition("article", new Field[] { new Field("pamp", PA_Val) }, "no_critmod = '{0}' AND no_magasin = '{1}'",
                                                                                    new Field[] {
                                                                                    new Field("no_critmod", NewLigne.No_Critmod),
                                                                                    new Field("no_magasin", Ent.No_Magasin) }));
        }
      }

      Source.Stats.ClearSteps();

      Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des réceptions"), LoadPack.Translate("Ecriture dans la base"), true));
      // Progress advances once per line written, up to NbMouv.
      Source.Stats.ChangeToStep(0, NbMouv);
      Source.Stats.Invalidate();

      //enregistrement des mouvements
      foreach (List<TEntMvt> Ents in dicNewEnt.Values)
      {
        TEntMvts LstEnt = new TEntMvts();
        foreach (TEntMvt de in Ents)
        {
          LstEnt.Add(de);
        }

        // Headers are written first, without lines, so their internal numbers exist before any
        // line refers to them.
        Instructions Instructions = LstEnt.InstructionWrite();

        NoReturns Nt = _IExtracteur.SendToReplicateur(Source, Instructions);
        string no_interne = Nt.ReturnNo_Interne("entmvt");

        //calcul de l'entmulti
        string EntMulti;
        Dictionary<string, string> NoInternesNoMags;

        // Collects every header that shares the entmulti of the returned header; this is how the
        // header number for each store in the batch is recovered.
        SQLDirectReader readent = new SQLDirectReader(_IExtracteur.SqlConnection, string.Format("SELECT DISTINCT e.no_magasin, e.no_entmvt, e.entmulti, e.code_ent, e.no_collection FROM entmvt AS e WHERE e.entmulti IN(SELECT entmulti FROM entmvt WHERE no_entmvt = '{0}')", no_interne));
        readent.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readent_DatasTraitment);
        readent.Execute(Source);

        NoInternesNoMags = (Dictionary<string, string>)((object[])readent.ContextReturnDatas)[0];
        EntMulti = (string)((object[])readent.ContextReturnDatas)[1];

        //on repasse les mouvements avec le bon no_interne
        foreach (TEntMvt Ent in Ents)
        {
          // Throws if the query returned no header for this store.
          string No_EntMvt = NoInternesNoMags[Ent.No_Magasin];
          Ent.SetNoInterne(No_EntMvt);
          Ent.Entmulti = EntMulti;

          foreach (TLigMvt tLigMvt in dicLignesDoc[Ent])
          {
            tLigMvt.No_Entmvt = No_EntMvt;
          }
        }

        // ForceNew is called before each line batch and again after it, so the headers go out as
        // new writes carrying only that batch's lines.
        LstEnt.ForceNew();
        // Every header in Ents belongs to the same collection, so the first header gives the line
        // groups to send.
        foreach (List<TLigMvt> list in dicLigGrouped[LstEnt[0].No_Collection].Values)
        {
          foreach (TLigMvt tLigMvt in list)
          {
            // Finds the header in LstEnt whose number matches the one set on the line above.
            TEntMvt te = LstEnt.RetClassWrite(tLigMvt.No_Entmvt);
            te.LigMvts.Add(tLigMvt);
            Source.Stats.CurrentNbMade++;
          }

          Instructions = LstEnt.InstructionWrite();
          Nt = _IExtracteur.SendToReplicateur(Source, Instructions);
          //on vide les ligmvt
          foreach (TEntMvt ent in LstEnt)
          {
            // Lines are removed after sending so the next batch does not write them again.
            ent.LigMvts.Clear();
          }

          LstEnt.ForceNew();
        }

        Instructions = new Instructions();
        foreach (TEntMvt entMvt in LstEnt)
        {
          //mise a jour de l'ent
          InstUpdateNoInterne IU = new InstUpdateNoInterne("entmvt", new Field[] { new Field("maj", 2) }, entMvt.No_Interne);
          Instructions.Add(IU);
        }

        // The control file instruction goes out in the same final batch as the header updates.
        Instructions.Add(AddControlFile());

        Nt = _IExtracteur.SendToReplicateur(Source, Instructions);
      }
    }

    private void readTaxes_RawTraitement(SQLDirectReader Reader)
    {
      // Builds the tax group from the values passed to Execute, in the order tax group, date,
      // store.
      Reader.ContextReturnData = LGroupe_Taxe.CreateOnGroupe_Taxe((string)((object[])Reader.ContextDatas)[0],
                                                                    (DateTime)((object[])Reader.ContextDatas)[1],
                                                                  (string)((object[])Reader.ContextDatas)[2],
                                                                  Reader);
    }

    /// <summary>
    /// Maps each store to its header number and keeps the entmulti of the last row. Add throws if
    /// two rows share a store.
    /// </summary>
    void readent_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
    {
      Dictionary<string, string> NoInternesNoMags = new Dictionary<string, string>();
      string EntMulti = "";

      while (SqlDataResult.DataReader.Read())
      {
        Reader.CancelCheck();

        EntMulti = SqlDataResult.DataReader.GetString(2);
        NoInternesNoMags.Add(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(1));
        // Announces each created voucher with its formatted code and its collection.
        IExtracteur.Message(LoadPack.StringFormat("Création du bon de changements de prix N° {0} de la collection [(COL {1})]", ProcedureFormatage.PCode(_UserParams, SqlDataResult.DataReader.GetInt64(3)), SqlDataResult.DataReader.GetString(4)));
      }

      Reader.ContextReturnData = new object[] { NoInternesNoMags, EntMulti };
    }
  }
}
