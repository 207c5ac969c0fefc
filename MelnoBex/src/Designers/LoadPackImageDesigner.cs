/*
 * Supplies a design-time drop-down for picking an image name from LoadPack. EditValue fills an
 * owner-drawn list with an empty first entry and every image name, shows it through the editor
 * service, and returns the chosen name, or the original value when nothing is selected or no
 * editor service exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using LoadResources;

namespace MelnoBex.Designers
{
    /// <summary>
    /// Editeur des propriétés ImageFromIconPack : liste déroulante des images de l'IconPack, la
    /// valeur choisie est le nom de l'image
    /// </summary>
    public class LoadPackImageDesigner : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc == null)
                return value;

            KeyValuePair<string, Image>[] images = LoadPack.GetAllImages();
            ListBox liste = new ListBox();
            liste.DrawMode = DrawMode.OwnerDrawFixed;
            liste.ItemHeight = 18;
            liste.Height = 18 * 15;
            // Index 0 is the empty entry, which lets the user choose no image; list index i
            // therefore maps to images[i - 1].
            liste.Items.Add("");
            foreach (KeyValuePair<string, Image> kv in images)
                liste.Items.Add(kv.Key);
            liste.SelectedItem = value as string;
            // Dessine chaque nom précédé de son image en 16x16
            liste.DrawItem += delegate(object sender, DrawItemEventArgs e)
            {
                e.DrawBackground();
                // The empty entry draws only its background and focus rectangle.
                if (e.Index > 0)
                {
                    e.Graphics.DrawImage(images[e.Index - 1].Value, e.Bounds.Left + 1, e.Bounds.Top + 1, 16, 16);
                    TextRenderer.DrawText(e.Graphics, images[e.Index - 1].Key, e.Font, new Point(e.Bounds.Left + 20, e.Bounds.Top + 2), e.ForeColor);
                }
                e.DrawFocusRectangle();
            };
            // A click closes the drop-down, which ends the DropDownControl call below and lets
            // EditValue read the selection.
            liste.Click += delegate(object sender, EventArgs e) { edSvc.CloseDropDown(); };
            edSvc.DropDownControl(liste);

            // Choosing the empty entry returns an empty string, not the old value.
            if (liste.SelectedItem == null)
                return value;
            return (string)liste.SelectedItem;
        }
    }
}
