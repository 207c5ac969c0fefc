using System;
using System.Text;
using System.Globalization;
using System.Web;
using RepCommon;
using System.Runtime.InteropServices;
using web_ui.Controls;

namespace web_ui.Base
{
    /// <summary>
    /// Représente une entrée du menu principal de l'interface.
    /// </summary>
    public class WMenuItem : WMenuBaseItem
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public WMenuItem() 
        {
            // The sub-item collection is created with this item as its owner and is never
            // replaced, since the field is readonly.
            _Items = new WMenuItemsCollection(this);
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="Label">Le label de l'entrée de menu</param>
        /// <param name="Action">L'action associée à l'entrée de menu</param>
        public WMenuItem(string Label, string Action)
            : this(Label)
        {
            _Action = Action;
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="Label">Le label de l'entrée de menu</param>
        public WMenuItem(string Label)
            : this()
        {
            // Spaces become non-breaking entities so a label never wraps; RenderLink decodes them
            // back before writing.
            this.Label = Label.Replace(" ", "&nbsp;");
        }
        private string _Url = "#";
        /// <summary>
        /// L'action associée à l'entrée de menu
        /// </summary>
        public string _Action = "";
        /// <summary>
        /// La liste des sous-entrées de menu
        /// </summary>
        public readonly WMenuItemsCollection _Items;
        /// <summary>
        /// L'image à afficher
        /// </summary>
        public string Image = "";

        /// <summary>
        /// Renvoie si c'est un item vide ou pas.
        /// </summary>
        /// <returns></returns>
        public override bool IsEmpty()
        {
            // An item counts as empty when it has no sub-items, whatever its label or action; the
            // width pass uses this to reserve room for the arrow.
            if (_Items.Count == 0)
            {
                return true;
            }
            return false;
        }

       /// <summary>
       /// Genere le lien <a> de l'item de menu.
       /// </summary>
       /// <param name="HTMLDoc"></param>
        private void RenderLink(HTMLRenderer HTMLDoc)
        {
            // Initialisation de l'action JQuery
            string action = "";
            if(_Action != "")
            {
                // The action is put inside a double-quoted JavaScript string within a
                // single-quoted attribute, so a quote of either kind in _Action ends the string
                // early.
                action = "onclick='loadWorkspace(\"" + _Action + "\");'";
            }

            // The href is always "#" because _Url is never changed here; navigation goes through
            // the onclick handler.
            HTMLDoc.Open("a", "", "href='" + _Url + "'","style='overflow:hidden;'", action);
            try
            {
                // on souligne la premiere lettre du label
                System.Text.RegularExpressions.Regex rExtract = new System.Text.RegularExpressions.Regex("\\&(.)");

                // Each "&" followed by a character becomes that character underlined, so
                // "&Fichier" shows an underlined F. The label is decoded first so the &nbsp;
                // entities added by the constructor are not taken as markers.
                HTMLDoc.Write(
                    rExtract.Replace(HttpUtility.HtmlDecode(Label), "<u>$1</u>")
                );
            }
            finally
            {
                // Closing in finally keeps the renderer's tag stack balanced even if writing the
                // label throws.
                HTMLDoc.Close();
            }
        }

        /// <summary>
        /// Rend l'image pour la barre de menu
        /// </summary>
        /// <param name="HTMLDoc"></param>
        private void RenderImage(HTMLRenderer HTMLDoc)
        {
            // The primary container decides which side the image sits on: "right-outer" gets
            // rightImg and anything else gets leftImg.
            string cont = FindPrimaryContainer(true).Name;
            string Class;
            if(cont == "right-outer")
                Class = "rightImg";
            else
                Class = "leftImg";

            // Top-level entries, whose parent is named "menu", get no image column; only items
            // inside submenus do.
            if (Parent.Name != "menu")
            {
                HTMLDoc.Open("div", "", "style='width:20px;height:100%;background-color:#F5DE9A;position:absolute;float:left;margin:0:padding:0;'");

                try
                {
                    // The column div is written even when there is no image, so that sub-items
                    // keep the same indent.
                    if (Image != "")
                        HTMLDoc.OpenClose("img", "class='" + Class + "'", "src='" + Image + "'", "alt='" + Label + "'");
                }
                finally
                {
                    HTMLDoc.Close();
                }
            }
        }
        /// <summary>
        /// Rend la fleche nécessaire à un sous-menu
        /// </summary>
        /// <param name="HTMLDoc"></param>
        private void RenderSubMenuArrow(HTMLRenderer HTMLDoc)
        {
            string cont = FindPrimaryContainer(true).Name;
            string Class = "ui-icon-triangle-1-w";
            string menuClasss = "";
            string arrowPos = "";
            // In a right-side menu the arrow points west and floats left, because submenus open
            // toward the page; elsewhere it points east and floats right.
            if (cont == "right-outer") {
                menuClasss = " menuRightArrow";
                arrowPos = "style='float:left;'";
                Class = "ui-icon-triangle-1-w";
            }
            else {
                menuClasss = " menuLeftArrow";
                arrowPos = "style='float:right;'";
                Class = "ui-icon-triangle-1-e";
            }
            // The title attribute carries the icon class name.
            HTMLDoc.Open("div","ui-corner-all "+menuClasss, "title='"+Class+"'");
            try
            {
                HTMLDoc.Open("span", "ui-icon "+Class, arrowPos);
                HTMLDoc.Close();
            }
            finally
            {
                HTMLDoc.Close();
            }
        }
        /// <summary>
        /// Génération du HTML
        /// </summary>
        /// <param name="HTMLDoc"></param>
        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            // conteneur de l'item
            base.ToHTML(HTMLDoc);

            // on recupere le conteneur principal
            string CP = this.FindPrimaryContainer(true).Name;

            // on crée l'image s'il y en a une
            if (CP == "right-outer")
            {
                RenderImage(HTMLDoc);

                // The arrow is drawn only for nested items with children; top-level entries open
                // their lists without it.
                if(_Items.Count > 0 && Parent.Name != "menu")
                {
                    RenderSubMenuArrow(HTMLDoc);
                }
                // on crée le lien
                RenderLink(HTMLDoc);
            }
            else
            {
                // on crée l'image s'il y en a une
                RenderImage(HTMLDoc);

                if(_Items.Count > 0 && Parent.Name != "menu")
                {
                    RenderSubMenuArrow(HTMLDoc);
                }
                // on crée le lien
                RenderLink(HTMLDoc);
            }

            // si il y a des sous items
            if (_Items.Count > 0)
            {
                /* Calcul la largeur max des sous-items */
                double width = 0;
                // Addon is set to 1.5 em once any sub-item has children and is never reset, so
                // every sub-item gets the same extra width.
                double Addon = 0;
                StringBuilder style = new StringBuilder("style='");
                // The width is measured only for top menus, where the list hangs below the bar;
                // side menus keep their default width.
                if (CP == "top-outer")
                {
                    foreach (WMenuBaseItem item in _Items)
                    {
                        System.Drawing.Graphics g;
                        // Text is measured with GDI against the desktop window, so this needs a
                        // Windows host with a desktop handle. The Graphics and Font are created
                        // once per item and disposed after measuring.
                        g = System.Drawing.Graphics.FromHwnd(GetDesktopWindow());
                        // With a 0.95 font size the measured width comes out at a scale close to
                        // em. For example, a widest label of 6.40 with children gives
                        // width:7.90em.
                        System.Drawing.Font f = new System.Drawing.Font("Arial", 0.95f, System.Drawing.FontStyle.Bold);
                        // Leading and trailing "&" accelerator marks are trimmed so they are not
                        // counted in the width.
                        string siText = HttpUtility.HtmlDecode(item.Label.Trim(new char[]{'&'}));
                        System.Drawing.SizeF s = g.MeasureString(siText, f);
                        f.Dispose();
                        g.Dispose();

                        // On compte l'espace pour le triangle déroulant quand l'item contient un sous élément
                        if (!item.IsEmpty())
                        {
                            Addon = 1.5;
                        }

                        if (s.Width > width)
                        {
                            width = s.Width;
                        }
                    }
                    if (width > 0)
                    {
                        style.Append("width:");
                        // Invariant culture keeps a dot as the decimal separator; a French locale
                        // would write "7,90em", which CSS rejects.
                        style.AppendFormat(CultureInfo.InvariantCulture, "{0:F2}", width + Addon);
                        style.Append("em;");
                    }
                }
                style.Append("left:");
                // _SubListLeft is the offset the parent pushed down; each level shifts its list
                // right by its parent's width.
                style.AppendFormat(CultureInfo.InvariantCulture, "{0:F2}", _SubListLeft);

                style.Append("em;border:0;'");
                string Class = "";
                // When the user has a custom menu background, the jQuery UI header class is left
                // off so that it does not override the custom colour.
                if(HTMLDoc.Session.WUsersParams.WMenuBackgroundColor != "")
                {
                    Class = "box-shadow ui-corner-all";
                }
                else
                {
                    Class = "box-shadow ui-corner-all ui-widget-header";
                }

                HTMLDoc.Open("ul",Class, style.ToString());
                try
                {
                    // pour chaque sous items
                    foreach (WMenuBaseItem item in _Items)
                    {
                        string cssClass = "";
                        // Items flagged NoHeight skip the menuItem class, and with it whatever
                        // fixed height that class sets.
                        if(!item.NoHeight)
                        {
                            cssClass = "menuItem ";
                        }
                        if (HTMLDoc.Session.WUsersParams.WMenuBackgroundColor == "")
                        {
                            cssClass += "ui-widget-header";
                        }

                        HTMLDoc.Open("li", cssClass);

                        try
                        {
                            /* Applique la bonne largeur pour les sous items */
                            if (width != 0)
                            {
                                // Children are told to open their own submenus just past this
                                // list's width (width + Addon). When nothing was measured they
                                // keep their previous offset.
                                item._SubListLeft = width + Addon;
                            }
                            item.ToHTML(HTMLDoc);
                        }
                        finally
                        {
                            HTMLDoc.Close();
                        }
                    }
                }
                finally
                {
                    // on ferme la liste
                    HTMLDoc.Close();
                }
            }
        }

        /// <summary>
        /// Rajoute un sous item de menu.
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(WMenuBaseItem item)
        {
            // The item is added to the list before SetParent, and AddItem is the only place the
            // parent link is set here. Adding to _Items directly leaves Parent unset.
            _Items.Add(item);
            item.SetParent(this);
        }

        /// <summary>
        /// Obtient le handle de la fenêtre du bureau Windows.
        /// </summary>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "GetDesktopWindow", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetDesktopWindow();
    }
}
