/*
 * Edits one param_referencier row through the create and modify overrides. CreationTClassWrite or
 * ModificationTClassWrite builds the TParam_Referencier. DataLoaded copies its label, supplier and
 * parsed XML options into the form, CheckData validates the entries, and Implementation writes
 * them back, serializing the whole OptionImp held in _OptionImp. The type combo chooses which
 * InfoImportation of that one object the two grids show. The option grid's edit handler picks an
 * input control per option and tags mapping buttons with this record's reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GestionBase.ClassWrite;
using LoadResources;
using ObnoTor;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateRecord;
using mellaNia.Common;
using Referencier.Objects;

namespace Referencier.Parametrages
{
  /// <summary>
  /// Fiche d'un référencier (param_referencier par TParam_Referencier), ouverte par la liste
  /// ListeReferencier (TypeFormSaisie "Referencier.Parametrages.ParamReferencier, Referencier") :
  /// libellé, fournisseur et, pour chaque type d'importation, ses options (BInfoParam) et les
  /// colonnes de ses champs (BInfoChamp, filtres par FiltreChamp). Le tout est rangé en XML
  /// (OptionImp) dans donneexml, que lisent l'importation (InterfaceImportation), les tâches de
  /// 079 (ArgsImportations) et l'exportation XML de la liste.
  /// </summary>
  public class ParamReferencier : RecordTClassWrite
  {
    private MelnoBex.VGroupBox vGroupMain;
    private MelnoBex.VLabel vLLibelle;
    private LienSGBDM.UIs.SchemaTextBox vLibelle;
    private MelnoBex.VLabel vLFournisseur;
    private RenraLix.AvRechFile avFournisseur;
    private MelnoBex.VLabel vLType;
    private MelnoBex.AvComboBoxEnum avTypeImp;
    private BInfoParam bParams;
    private Listes.BColumnHeader bOption;
    private Listes.BColumnHeader bValeur;
    private BInfoChamp bChamps;
    private Listes.BColumnHeader bChamp;
    private Listes.BColumnHeader bColonne;
    private Listes.BColumnHeader bDebut;
    private Listes.BColumnHeader bFin;
    private MelnoBex.VButton vFiltres;

    private TParam_Referencier _Param_Referencier;
    /// <summary>
    /// Starts non-null so a type change before creation or loading still finds options to index;
    /// both of those paths replace it.
    /// </summary>
    private OptionImp _OptionImp = new OptionImp();

    public ParamReferencier()
    {
      InitializeComponent();
      // Les regroupements (Aucun, All, Bons, Structure) ne sont pas des types d'importation.
      avTypeImp.IFilter(new object[] { TImp.Aucun, TImp.All, TImp.Bons, TImp.Structure });
    }

    private void InitializeComponent()
    {
      vGroupMain = new MelnoBex.VGroupBox();
      vLLibelle = new MelnoBex.VLabel();
      vLibelle = new LienSGBDM.UIs.SchemaTextBox();
      vLFournisseur = new MelnoBex.VLabel();
      avFournisseur = new RenraLix.AvRechFile();
      vLType = new MelnoBex.VLabel();
      avTypeImp = new MelnoBex.AvComboBoxEnum();
      bParams = new BInfoParam();
      bOption = new Listes.BColumnHeader();
      bValeur = new Listes.BColumnHeader();
      bChamps = new BInfoChamp();
      bChamp = new Listes.BColumnHeader();
      bColonne = new Listes.BColumnHeader();
      bDebut = new Listes.BColumnHeader();
      bFin = new Listes.BColumnHeader();
      vFiltres = new MelnoBex.VButton();
      vGroupMain.SuspendLayout();
      SuspendLayout();

      vLLibelle.Location = new Point(6, 22);
      vLLibelle.Size = new Size(90, 13);
      vLLibelle.Text = "Libellé";
      vLibelle.Champs = "libelle";
      vLibelle.FileSchema = TableSchema;
      vLibelle.Location = new Point(100, 19);
      vLibelle.Name = "vLibelle";
      vLibelle.Size = new Size(250, 20);
      vLibelle.TabIndex = 1;
      vLFournisseur.Location = new Point(6, 48);
      vLFournisseur.Size = new Size(90, 13);
      vLFournisseur.Text = "Fournisseur";
      avFournisseur.Location = new Point(100, 45);
      avFournisseur.Name = "avFournisseur";
      avFournisseur.Size = new Size(250, 21);
      avFournisseur.TabIndex = 2;
      avFournisseur.TableToUse = RenraLix.AvRechFile.table.Fournisseur;
      vLType.Location = new Point(6, 75);
      vLType.Size = new Size(90, 13);
      vLType.Text = "Importation";
      avTypeImp.DrawMode = DrawMode.OwnerDrawFixed;
      avTypeImp.DropDownStyle = ComboBoxStyle.DropDownList;
      avTypeImp.Enumeration = "mellaNia.Common.TImp, piu-Referencier";
      avTypeImp.Location = new Point(100, 72);
      avTypeImp.Name = "avTypeImp";
      avTypeImp.Size = new Size(250, 21);
      avTypeImp.TabIndex = 3;
      avTypeImp.SelectedIndexChanged += new EventHandler(avTypeImp_SelectedIndexChanged);

      bOption.Text = "Option";
      bOption.Width = 250;
      bOption.PosIndex = 0;
      bValeur.Text = "Valeur";
      bValeur.Width = 150;
      bValeur.PosIndex = 1;
      bValeur.ColonneEdit = true;
      // BInfoParam y range l'option dans un tableau, la forme de ses contrôles de saisie : la colonne
      // en montre la valeur, une énumération par sa description ; un arrondi n'a pas de texte.
      bValeur.procStyle = (UserParams, Reader) => ((InfoParam)Reader[0]).Donnee is IConvertible ? RepCommon.ProcedureFormatage.PEnum(UserParams, ((InfoParam)Reader[0]).Donnee) : "";
      bParams.Columns.AddRange(new Listes.BColumnHeader[] { bOption, bValeur });
      bParams.Location = new Point(6, 100);
      bParams.Name = "bParams";
      bParams.SaisieBox = true;
      bParams.Size = new Size(420, 150);
      bParams.TabIndex = 4;
      bParams.EvColonneEdit += new Listes.BListView.PEdit(bParams_EvColonneEdit);

      bChamp.Text = "Champ";
      bChamp.Width = 200;
      bChamp.PosIndex = 0;
      bColonne.Text = "Colonne";
      bColonne.Width = 70;
      bColonne.PosIndex = 1;
      bColonne.TypeSaisie = 1;
      bColonne.ColonneEdit = true;
      bDebut.Text = "Début";
      bDebut.Width = 70;
      bDebut.PosIndex = 2;
      bDebut.TypeSaisie = 1;
      bDebut.ColonneEdit = true;
      bFin.Text = "Fin";
      bFin.Width = 70;
      bFin.PosIndex = 3;
      bFin.TypeSaisie = 1;
      bFin.ColonneEdit = true;
      bChamps.Columns.AddRange(new Listes.BColumnHeader[] { bChamp, bColonne, bDebut, bFin });
      bChamps.Location = new Point(6, 256);
      bChamps.Name = "bChamps";
      bChamps.SaisieBox = true;
      bChamps.Size = new Size(420, 150);
      bChamps.TabIndex = 5;
      // "Filtres" ouvre FiltreChamp sur le champ choisi (LoadData reçoit l'InfoChamp de la ligne).
      bChamps.BModifier = vFiltres;
      bChamps.TypeFormSaisie = "Referencier.Parametrages.FiltreChamp, Referencier";
      vFiltres.Location = new Point(6, 412);
      vFiltres.Name = "vFiltres";
      vFiltres.Size = new Size(100, 23);
      vFiltres.TabIndex = 6;
      vFiltres.Text = "&Filtres";

      vGroupMain.Controls.Add(vLLibelle);
      vGroupMain.Controls.Add(vLibelle);
      vGroupMain.Controls.Add(vLFournisseur);
      vGroupMain.Controls.Add(avFournisseur);
      vGroupMain.Controls.Add(vLType);
      vGroupMain.Controls.Add(avTypeImp);
      vGroupMain.Controls.Add(bParams);
      vGroupMain.Controls.Add(bChamps);
      vGroupMain.Controls.Add(vFiltres);
      vGroupMain.Dock = DockStyle.Fill;
      vGroupMain.Name = "vGroupMain";
      vGroupMain.Text = "Référencier";
      Controls.Add(vGroupMain);
      MinimumSize = new Size(434, 445);
      Name = "ParamReferencier";
      Size = new Size(434, 445);
      vGroupMain.ResumeLayout(false);
      ResumeLayout(false);
    }

    protected override string GetSQLTableName()
    {
      return "param_referencier";
    }

    protected override string GetTitleOnCreate()
    {
      return LoadPack.Translate("Création d'un référencier");
    }

    protected override string GetTitleOnUpdate()
    {
      return LoadPack.Translate("Modification d'un référencier");
    }

    protected override TClassWrite CreationTClassWrite()
    {
      _Param_Referencier = new TParam_Referencier();
      // A new référencier gets fresh empty options, so nothing from a record shown earlier in this
      // form carries over.
      _OptionImp = new OptionImp();
      AfficheType();
      return _Param_Referencier;
    }

    protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
    {
      // The as cast gives null when _Reference is not a string.
      _Param_Referencier = TParam_Referencier.CreateOnReferencier(_Reference as string, LoadingTraitment);
      return _Param_Referencier;
    }

    protected override void DataLoaded(object LoadedData)
    {
      vLibelle.Text = _Param_Referencier.Libelle;
      avFournisseur.Choix = _Param_Referencier.No_Fournisseur;
      // Un référencier sans réglages (donneexml vide) part d'options vides.
      _OptionImp = string.IsNullOrEmpty(_Param_Referencier.DonneeXml) ? new OptionImp() : OptionImp.LoadFromXML(_Param_Referencier.DonneeXml);
      // Without this the grids would keep the lists of the previous OptionImp rather than the
      // newly parsed one.
      AfficheType();
    }

    protected override bool CheckData()
    {
      bool Check = true;
      // Both checks run even when the first fails, so every invalid field is flagged at once.
      if (!avFournisseur.CheckMustExist(true))
        Check = false;
      if (vLibelle.Text == "")
      {
        new VCtrlHotSpot(vLibelle, 150994945);
        Check = false;
      }
      return Check;
    }

    protected override void Implementation(TClassWrite TModule)
    {
      TParam_Referencier Param = (TParam_Referencier)TModule;
      Param.Libelle = vLibelle.Text;
      Param.No_Fournisseur = avFournisseur.Choix;
      // Serializes the whole OptionImp held by the form.
      Param.DonneeXml = _OptionImp.ToXml();
    }

    protected override Instruction InstructionDelete(string reference, string Quarantaine)
    {
      // Any Quarantaine value other than "0" gives Enable; "0" gives Disable.
      return new InstructionQuarantaine("param_referencier", reference, Quarantaine != "0" ? RepCommon.TypeQuarantaine.Enable : RepCommon.TypeQuarantaine.Disable);
    }

    /// <summary>
    /// Montre les options et les champs du type d'importation choisi ; les listes sont celles de
    /// l'OptionImp, ce que les grilles y saisissent y reste.
    /// </summary>
    private void AfficheType()
    {
      // With no type chosen, the grids keep whatever lists they already show.
      if (avTypeImp.SelectedItem == null)
        return;
      InfoImportation Info = _OptionImp[(TImp)avTypeImp.SelectedItem];
      bParams.Liste = Info.InfoParams;
      bChamps.Liste = Info.InfoChamps;
      bParams.GeneListeNonThread();
      bChamps.GeneListeNonThread();
    }

    private void avTypeImp_SelectedIndexChanged(object sender, EventArgs e)
    {
      AfficheType();
    }

    /// <summary>
    /// La valeur d'une option se saisit avec le contrôle de son type (BInfoParam.ReturnSaisisseur) ;
    /// les boutons de mappage filtrent sur ce référencier.
    /// </summary>
    private void bParams_EvColonneEdit(object sender, Listes.EventArgsEdit e)
    {
      // Only the Valeur column is editable; edits on the Option column are refused through
      // e.Valide.
      if (e.Colonne != bValeur.PosIndex)
      {
        e.Valide = false;
        return;
      }
      InfoParam Param = bParams.Liste[e.Ligne];
      // TypeSaisie belongs to the column and is shared by all rows, so it is reset on each edit to
      // match this row's option.
      bValeur.TypeSaisie = bParams.ReturnSaisisseur(TagTParam.Return(Param.OptionImportion));
      // Convert.ToString gives an empty string when _Reference is null.
      foreach (object Saisie in bParams.ControlSaisies)
        if (Saisie is SBouton)
          ((SBouton)Saisie).No_Param_Referencier = Convert.ToString(_Reference);
    }
  }
}
