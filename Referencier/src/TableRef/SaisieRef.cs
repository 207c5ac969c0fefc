/*
 * Edits one mapping row that links a referencier parameter, a supplier code and an entry of a
 * chosen reference table. SetBrowseContext must run first: it stores the DataRef that fixes the
 * table, the columns, the search target and the SELECT, and UpdateIU reads that DataRef to relabel
 * the field and the form title. Loaded rows arrive through ReceiptSQLData, CheckData validates the
 * three inputs, and the Instruction methods turn the controls into insert, update or quarantine
 * instructions. A static field carries the last chosen referencier over to the next new record.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LienSGBDM.UIs;
using RepGestionSQL;
using AvRecherche   = RenraLix.AvRechFile;
using TFormatString = TemplateObjet.API.FormatString;
using TLangue       = LoadResources.LoadPack;
using TRepGestionBD = RepGestionBase.Replication;

namespace Referencier.TableRef
{
  public class SaisieRef : TemplateRecord.RecordSQLObject
  {
    private IContainer components;
    private MelnoBex.VGroupBox vGroupBox1;
    private MelnoBex.VLabel vLabel1;
    private SchemaTextBox vCode;
    private AvRecherche avRecherche;
    private MelnoBex.VLabel vLabelRef;
    private AvRecherche avReferencier;
    private MelnoBex.VLabel vLabel3;

    /// <summary>
    /// Set by SetBrowseContext; UpdateIU and every database method dereference it, so none of them
    /// may run before a context is given.
    /// </summary>
    private DataRef _DataRef;

    public SaisieRef()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      vGroupBox1 = new MelnoBex.VGroupBox();
      avReferencier = new AvRecherche();
      vLabel3 = new MelnoBex.VLabel();
      avRecherche = new AvRecherche();
      vLabelRef = new MelnoBex.VLabel();
      vLabel1 = new MelnoBex.VLabel();
      vCode = new SchemaTextBox();
      vGroupBox1.SuspendLayout();
      SuspendLayout();
      // 
      // vGroupBox1
      // 
      vGroupBox1.BackColor = Color.Transparent;
      vGroupBox1.Controls.Add(avReferencier);
      vGroupBox1.Controls.Add(vLabel3);
      vGroupBox1.Controls.Add(avRecherche);
      vGroupBox1.Controls.Add(vLabelRef);
      vGroupBox1.Controls.Add(vLabel1);
      vGroupBox1.Controls.Add(vCode);
      vGroupBox1.Dock = DockStyle.Fill;
      vGroupBox1.Location = new Point(0, 0);
      vGroupBox1.Name = "vGroupBox1";
      vGroupBox1.Size = new Size(386, 103);
      vGroupBox1.TabIndex = 0;
      vGroupBox1.TabStop = false;
      vGroupBox1.Text = "Mappage";
      // 
      // avReferencier
      // 
      avReferencier.BackColor = SystemColors.Control;
      avReferencier.FormSize = new Size(0, 0);
      avReferencier.IgnoreRef = "";
      avReferencier.Location = new Point(195, 19);
      avReferencier.Name = "avReferencier";
      avReferencier.PreActiveRechereche = false;
      avReferencier.Size = new Size(176, 21);
      avReferencier.TabIndex = 1;
      avReferencier.TableToUse = AvRecherche.table.ParamReferencier;
      avReferencier.Titre = "";
      // 
      // vLabel3
      // 
      vLabel3.BackColor = Color.Transparent;
      vLabel3.ForeColor = SystemColors.WindowText;
      vLabel3.Location = new Point(6, 19);
      vLabel3.Name = "vLabel3";
      vLabel3.Size = new Size(170, 21);
      vLabel3.TabIndex = 0;
      vLabel3.Text = "Référencier";
      vLabel3.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // avRecherche
      // 
      avRecherche.BackColor = SystemColors.Control;
      avRecherche.FormSize = new Size(0, 0);
      avRecherche.IgnoreRef = "";
      avRecherche.Location = new Point(195, 72);
      avRecherche.Name = "avRecherche";
      avRecherche.PreActiveRechereche = false;
      avRecherche.Size = new Size(176, 21);
      avRecherche.TabIndex = 5;
      avRecherche.Titre = "";
      // 
      // vLabelRef
      // 
      vLabelRef.BackColor = Color.Transparent;
      vLabelRef.ForeColor = SystemColors.WindowText;
      vLabelRef.Location = new Point(6, 72);
      vLabelRef.Name = "vLabelRef";
      vLabelRef.Size = new Size(170, 21);
      vLabelRef.TabIndex = 4;
      vLabelRef.Text = "Référence rensaren";
      vLabelRef.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // vLabel1
      // 
      vLabel1.AutoSize = true;
      vLabel1.BackColor = Color.Transparent;
      vLabel1.ForeColor = SystemColors.WindowText;
      vLabel1.Location = new Point(6, 49);
      vLabel1.Name = "vLabel1";
      vLabel1.Size = new Size(111, 13);
      vLabel1.TabIndex = 2;
      vLabel1.Text = "Référence fournisseur";
      // 
      // vCode
      // 
      vCode.FileSchema = TableSchema;
      vCode.ForceColor = false;
      vCode.Location = new Point(195, 46);
      vCode.Name = "vCode";
      vCode.Size = new Size(176, 20);
      vCode.TabIndex = 3;
      // 
      // SaisieRef
      // 
      AutoScaleDimensions = new SizeF(6f, 13f);
      BackColor = Color.Transparent;
      Controls.Add(vGroupBox1);
      Name = "SaisieRef";
      Size = new Size(386, 103);
      vGroupBox1.ResumeLayout(false);
      vGroupBox1.PerformLayout();
      ResumeLayout(false);
    }

    #region  -- Form --------------------------------------------------------

    public override void UpdateIU()
    {
      // Returns early in the designer, where the current user parameters read below are not
      // available.
      if (Parametre.Params.DesignMode) return;

      base.UpdateIU();

      // Mettre les bons libellés en fonction de la table sélectionnée
      switch (_DataRef.TableRecherche)
      {
        case AvRecherche.table.Categorie1:
          vLabelRef.Text = TFormatString.Style((string)Parametre.CurrentUser.Params.Comportement.Categorie1); break;
        case AvRecherche.table.Categorie2:
          vLabelRef.Text = TFormatString.Style((string)Parametre.CurrentUser.Params.Comportement.Categorie2); break;
        case AvRecherche.table.Categorie3:
          vLabelRef.Text = TFormatString.Style((string)Parametre.CurrentUser.Params.Comportement.Categorie3); break;
        case AvRecherche.table.Categorie4:
          vLabelRef.Text = TFormatString.Style((string)Parametre.CurrentUser.Params.Comportement.Categorie4); break;
        case AvRecherche.table.Marque:
          vLabelRef.Text = TLangue.Translate("Marque"); break;
        case AvRecherche.table.Collection:
          vLabelRef.Text = TLangue.Translate("Collection"); break;
        case AvRecherche.table.Magasin:
          vLabelRef.Text = TLangue.Translate("Magasin"); break;
        case AvRecherche.table.Saison:
          vLabelRef.Text = TLangue.Translate("Saison"); break;
        case AvRecherche.table.SousFamille:
          vLabelRef.Text = TLangue.Translate("Sous-Famille"); break;
      }

      // Saisie ou modif
      if (_Reference == "") FindForm().Text = TLangue.StringFormat("Création d'un lien de référencier de \"{0}\"", vLabelRef.Text);
      else FindForm().Text = TLangue.StringFormat("Modification d'un lien de référencier de \"{0}\"", vLabelRef.Text);
    }

    public override void SetBrowseContext(object Data)
    {
      _DataRef = (DataRef)Data;
      TableSchema.Table = _DataRef.Table;
      vCode.Champs = _DataRef.Code;
      avRecherche.TableToUse = _DataRef.TableRecherche;

      // A referencier already fixed by the context is locked; otherwise the last referencier saved
      // by InstructionAdd is offered as a default and can be changed.
      if (_DataRef.No_Referencier != "")
      {
        avReferencier.Choix = _DataRef.No_Referencier;
        avReferencier.Enabled = false; // On a pas droit de changer le fournisseur dans cet enregistrement maintenant
      }
      else
      {
        if (_No_Param != "") avReferencier.Choix = _No_Param;
        avReferencier.Enabled = true;
      }

      IdTable = _DataRef.IdTable;
      // The third column is IdTable with every "ref_" removed. For example, IdTable "ref_marque",
      // Code "code_f" and Table "t" give "ref_marque, code_f, marque, no_param_referencier FROM
      // t". ReceiptSQLData relies on this column order.
      SqlSelect =
        String.Format("{0}, {1}, {2}, no_param_referencier FROM {3}",
        _DataRef.IdTable, _DataRef.Code, _DataRef.IdTable.Replace("ref_", ""), _DataRef.Table);
    }

    #endregion

    #region -- Database --------------------------------------------------------

    protected override string GetSQLTableName()
    {
      return "";
    }

    protected override string GetTitleOnCreate()
    {
      // Reuses the creation title that UpdateIU already put on the form.
      return FindForm().Text;
    }

    protected override string GetTitleOnUpdate()
    {
      return TLangue.StringFormat("Modification d'un lien de référencier de \"{0}\"", vLabelRef.Text);
    }

    protected override void ReceiptSQLData(string[] SqlData)
    {
      // Index 0 holds IdTable; indexes 1 to 3 follow the order built in SetBrowseContext.
      vCode.Text = SqlData[1];
      avRecherche.Choix = SqlData[2];
      avReferencier.Choix = SqlData[3];
      avReferencier.Enabled = false; // On a pas droit de changer le fournisseur dans cet enregistrement maintenant
    }

    /// <summary>
    /// Each check runs even after an earlier one fails, so every invalid input is flagged at once.
    /// </summary>
    protected override bool CheckData()
    {
      bool Retour = true;

      if (!avReferencier.CheckMustExist(true)) Retour = false;
      if (!avRecherche.CheckMustExist(true)) Retour = false;

      if (vCode.Text == "") { new ObnoTor.VCtrlHotSpot(vCode, 150994945); Retour = false; }

      return Retour;
    }

    protected override TRepGestionBD.Instruction InstructionAdd()
    {
      // Remembered in the static field so the next new record in any instance starts with this
      // referencier.
      _No_Param = avReferencier.Choix;

      TRepGestionBD.InstructionInsert instruction =
        new TRepGestionBD.InstructionInsert(_DataRef.Table, new TRepGestionBD.Field[] {
          new TRepGestionBD.Field("no_param_referencier", avReferencier.Choix),
          new TRepGestionBD.Field(_DataRef.IdTable.Replace("ref_", ""), avRecherche.Choix),
          new TRepGestionBD.Field(_DataRef.Code, vCode.Text.Trim().ToLower()) });
      return instruction;
    }
    protected override TRepGestionBD.Instruction InstructionUpdate(string reference)
    {
      TRepGestionBD.InstructionUpdate instruction =
        new TRepGestionBD.InstructionUpdate(_DataRef.Table, new TRepGestionBD.Field[] {
          new TRepGestionBD.Field("no_param_referencier", avReferencier.Choix),
          new TRepGestionBD.Field(_DataRef.IdTable.Replace("ref_", ""), avRecherche.Choix),
          new TRepGestionBD.Field(_DataRef.Code, vCode.Text.Trim().ToLower()) },
          reference);

      return instruction;
    }
    /// <summary>
    /// Produces a quarantine instruction rather than a row deletion.
    /// </summary>
    protected override TRepGestionBD.Instruction InstructionDelete(string reference, string Quarantaine)
    {
      RepCommon.TypeQuarantaine IQua;
      // Only the exact string "0" disables quarantine; any other value enables it.
      if (Quarantaine != "0") IQua = RepCommon.TypeQuarantaine.Enable;
      else IQua = RepCommon.TypeQuarantaine.Disable;

      TRepGestionBD.InstructionQuarantaine instruction = new TRepGestionBD.InstructionQuarantaine(_DataRef.Table, reference, IQua);

      return instruction;
    }

    /// <summary>
    /// Static, so it is shared by every SaisieRef for the life of the process.
    /// </summary>
    private static String _No_Param = "";
    #endregion
  }
}
