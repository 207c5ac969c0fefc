/*
 * Turns one enum choice into a preset dialog button. Assigning ButtonTemplate stores the type and
 * calls SetProperties, which writes anchor, image alignment, icon name, caption, size and dialog
 * result straight onto the base VButton. The base layout and appearance properties are hidden by
 * new versions whose setters ignore the value, so SetProperties, writing through base, is the only
 * way this type changes them. GetToolTip maps the same type to a translated tooltip for
 * IMelnoBexTooltipBindable. The constructor never calls SetProperties, so no preset applies until
 * ButtonTemplate is assigned.
 */
namespace MelnoBex.Templates
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using LoadResources;


    /// <summary>
    /// Template de bouton
    /// </summary>
    public class VButtonTemplate : VButton,IMelnoBexTooltipBindable
    {
        /// <summary>
        /// Type du bouton
        /// </summary>
        protected VButtonTemplateType type_button = VButtonTemplateType.Close;
        /// <summary>
        /// Every assignment reapplies the whole preset, even when the value is unchanged. The
        /// field's default of Close takes effect on the button only once this setter has run.
        /// </summary>
        public VButtonTemplateType ButtonTemplate
        { get { return this.type_button; } set { this.type_button = value; SetProperties(); } }

        /// <summary>
        /// This property and the ones below forward reads to the base control, discard writes, and
        /// are hidden from the property grid. Values placed by SetProperties therefore survive any
        /// assignment made through a VButtonTemplate reference. Because new hides rather than
        /// overrides, code holding a VButton reference still reaches the base setter.
        /// </summary>
        [Browsable(false)]
        public new System.Windows.Forms.AnchorStyles Anchor
        { get { return base.Anchor; } set { } }
        [Browsable(false)]
        public new ContentAlignment ImageAlign
        { get { return base.ImageAlign; } set { } }
        [Browsable(false)]
        public new string ImageFromIconPack
        { get { return base.ImageFromIconPack; } set { } }
        [Browsable(false)]
        public new bool MultiLineLabel
        { get { return base.MultiLineLabel; } set { } }
        [Browsable(false)]
        public new Size Size
        { get { return base.Size; } set { } }
        [Browsable(false)]
        public new string Text
        { get { return base.Text; } set { } }
        [Browsable(false)]
        public new string AccessibleDescription
        { get { return base.AccessibleDescription; } set { } }
        [Browsable(false)]
        public new string AccessibleName
        { get { return base.AccessibleName; } set { } }
        [Browsable(false)]
        public new System.Windows.Forms.AccessibleRole AccessibleRole
        { get { return base.AccessibleRole; } set { } }
        [Browsable(false)]
        public new System.Drawing.Image Image
        { get { return base.Image; } set { } }
        [Browsable(false)]
        public new System.Drawing.Image BackgroundImage
        { get { return base.BackgroundImage; } set { } }
        [Browsable(false)]
        public new System.Windows.Forms.ImageList ImageList
        { get { return base.ImageList; } set { } }
        [Browsable(false)]
        public new int ImageIndex
        { get { return base.ImageIndex; } set { } }
        [Browsable(false)]
        public new System.Drawing.ContentAlignment TextAlign
        { get { return base.TextAlign; } set { } }
        [Browsable(false)]
        public new System.Drawing.Color BackColor
        { get { return base.BackColor; } set { } }
        [Browsable(false)]
        public new System.Drawing.Color ForeColor
        { get { return base.ForeColor; } set { } }
        /// <summary>
        /// Font has no setter at all, so assigning Font through a VButtonTemplate reference fails
        /// at compile time instead of being silently ignored.
        /// </summary>
        [Browsable(false)]
        public new System.Drawing.Font Font
        { get { return base.Font; } }
        [Browsable(false)]
        public new System.Windows.Forms.DialogResult DialogResult
        { get { return base.DialogResult; } set { } }

        /// <summary>
        /// Créateur initial
        /// </summary>
        public VButtonTemplate()
            : base()
        { }
        /// <summary>
        /// Un contrôle a été ajouté
        /// </summary>
        /// <param name="e">données</param>
        protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
        {
            // Only forwards to the base; the template adds no handling when child controls are
            // added.
            base.OnControlAdded(e);
        }

        #region Méthodes de IMelnoBexTooltipBindable
        /// <summary>
        /// Retourne l'info bulle qui doit être affectée à ce contrôle en fonction des données du contrôle
        /// </summary>
        /// <returns>Texte de l'info bulle</returns>
        public string GetToolTip()
        {
            // Restauration has no case here, so it falls to default and gets an empty tooltip,
            // like any enum value not listed.
            switch (type_button)
            {
                case VButtonTemplateType.OK:
                    return LoadPack.Translate("Valide les modifications et ferme la fenêtre");
                case VButtonTemplateType.Edition:
                    return LoadPack.Translate("Valide les modifications et prépare l'impression des informations");
                case VButtonTemplateType.Add:
                    return LoadPack.Translate("Ajoute un enregistrement à la liste");
                case VButtonTemplateType.Cancel:
                    return LoadPack.Translate("Annule la modification des données et revient aux valeurs précédentes");
                case VButtonTemplateType.Apply:
                    return LoadPack.Translate("Applique toutes les modifications sans fermer la fenêtre");
                case VButtonTemplateType.Close:
                    return LoadPack.Translate("Ferme la fenêtre");
                case VButtonTemplateType.Create:
                    return LoadPack.Translate("Crée un nouvel enregistrement");
                case VButtonTemplateType.Modify:
                    return LoadPack.Translate("Modifie l'enregistrement actuellement sélectionné");
                case VButtonTemplateType.Delete:
                    return LoadPack.Translate("Supprime l'enregistrement actuellement sélectionné");
                case VButtonTemplateType.DeleteAll:
                    return LoadPack.Translate("Efface toutes les données présentées");
                case VButtonTemplateType.Select:
                    return LoadPack.Translate("Sélectionne l'élément");
                case VButtonTemplateType.CronTab:
                    return LoadPack.Translate("Transforme cette demande en tâche automatique");
                case VButtonTemplateType.See:
                    return LoadPack.Translate("Voir le détail de l'enregistrement");
                default:
                    return "";
            }
        }
        #endregion

        /// <summary>
        /// Met les bonnes propriétés dans le bouton
        /// </summary>
        protected void SetProperties()
        {
            // Propriétés de base
            base.Anchor = System.Windows.Forms.AnchorStyles.None;
            // Anchor is cleared and then set to Bottom, so every type is bottom-anchored. Each
            // case then ORs in Right or Left: OK gives Bottom|Right and Delete gives Bottom|Left.
            // The reset matters because the cases only add flags. Without it, switching from
            // Create to OK would leave Bottom|Left|Right.
            base.Anchor |= System.Windows.Forms.AnchorStyles.Bottom;
            base.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            base.MultiLineLabel = true;
            // The default size is 75x23. It must be set before the switch, because CronTab (92),
            // Select (91), Delete (83), DeleteAll (91) and Restauration (83) widen it afterwards.
            // Every other type falls back to 75 when the type changes.
            base.Size = new System.Drawing.Size(75, 23);
            // En fonction du type de bouton
            switch (this.type_button)
            {
                // OK, Edition and Add all give DialogResult.OK, Cancel and Close give Cancel, and
                // CronTab sets None explicitly.
                case VButtonTemplateType.OK:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Right;
                    base.ImageFromIconPack = "Ok";
                    // In Windows Forms captions, the ampersand marks the following letter as the
                    // keyboard mnemonic, so this caption is reached with Alt+V.
                    base.Text = "&Valider";
                    base.DialogResult = System.Windows.Forms.DialogResult.OK;
                    break;
                case VButtonTemplateType.CronTab:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Right;
                    base.ImageFromIconPack = "";
                    base.Text = "&Programmer";
                    base.DialogResult = System.Windows.Forms.DialogResult.None;
                    base.Size = new System.Drawing.Size(92,23);
                    break;
                case VButtonTemplateType.Edition:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Right;
                    base.ImageFromIconPack = "imprimer";
                    base.Text = "&Editer";
                    base.DialogResult = System.Windows.Forms.DialogResult.OK;
                    break;
                case VButtonTemplateType.Add:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Right;
                    base.ImageFromIconPack = "Modifier";
                    base.Text = "A&jouter";
                    base.DialogResult = System.Windows.Forms.DialogResult.OK;
                    break;
                case VButtonTemplateType.Cancel:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Right;
                    base.ImageFromIconPack = "Annuler";
                    base.Text = "&Annuler";
                    base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
                // Apply, Select, Create, Modify, Delete, DeleteAll, Restauration and See never
                // assign DialogResult. They keep whatever value the previous type left: switching
                // from OK to Apply keeps DialogResult.OK.
                case VButtonTemplateType.Apply:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Right;
                    base.ImageFromIconPack = "Appliquer";
                    base.Text = "Appli&quer";
                    break;
                case VButtonTemplateType.Close:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Right;
                    base.ImageFromIconPack = "Fermer";
                    base.Text = "&Fermer";
                    base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    break;
                case VButtonTemplateType.Select:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Right;
                    base.ImageFromIconPack = "Ok";
                    base.Text = "Sé&lectionner";
                    base.Size = new System.Drawing.Size(91, 23);
                    break;
                case VButtonTemplateType.Create:
                    // The record-handling types from here down anchor to the bottom-left, while
                    // the dialog-closing types above anchor to the bottom-right.
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Left;
                    base.ImageFromIconPack = "Creer";
                    base.Text = "&Créer";
                    break;
                case VButtonTemplateType.Modify:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Left;
                    base.ImageFromIconPack = "Modifier";
                    base.Text = "&Modifier";
                    break;
                case VButtonTemplateType.Delete:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Left;
                    base.ImageFromIconPack = "Supprimer";
                    base.Text = "&Supprimer";
                    base.Size = new System.Drawing.Size(83, 23);
                    break;
                case VButtonTemplateType.DeleteAll:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Left;
                    base.ImageFromIconPack = "Supprimer";
                    base.Text = "&Tout supprimer";
                    base.Size = new System.Drawing.Size(91, 23);
                    break;
                // Restauration gets a full preset here, yet GetToolTip has no matching case for
                // it.
                case VButtonTemplateType.Restauration:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Left;
                    base.ImageFromIconPack = "Restauration";
                    base.Text = "&Restaurer";
                    base.Size = new System.Drawing.Size(83, 23);
                    break;
                case VButtonTemplateType.See:
                    base.Anchor |= System.Windows.Forms.AnchorStyles.Left;
                    base.ImageFromIconPack = "";
                    base.Text = "&Voir";
                    break;
                // An enum value with no case gets the caption "???". The anchor, alignment,
                // multi-line flag and size set above still apply, while the icon name and dialog
                // result stay as they were.
                default:
                    base.Text = "???";
                    break;
            }
        }

    }

}
