/*
 * Holds one search result: display text, a trimmed reference and an optional data row.
 */
using System;

namespace RenraLix
{
    internal class AvRechercheItem
    {
        public string Text = "";
        /// <summary>
        /// Référence de l'élément
        /// </summary>
        public string Ref = "";

        public object[] Donnees = null;


        public AvRechercheItem(string myText, object[] Donnees, string myRef, bool BFormat)
        {
            myText = myText.Trim();
            // With BFormat set, the text is capitalised: "  dUPONT " becomes "Dupont". Empty text
            // is kept as is.
            if (myText.Length > 0 && BFormat != false)
            {
                Text = myText[0].ToString().ToUpper() + myText.Substring(1).ToLower();
            }
            else
            {
                Text = myText;
            }
            Ref = myRef.Trim();
            this.Donnees = Donnees;
        }
    }
}
