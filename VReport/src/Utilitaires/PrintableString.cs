using System;

namespace VReport.Utilitaires
{
  /// <summary>
  /// Un objet contenant une chaîne de caractère qui peut être ou non supprimée pour une opération d'affichage ou d'exportation de données
  /// </summary>
  public class PrintableString
  {
    /// <summary>
    /// La chaîne de caractère
    /// </summary>
    public string Text;
    /// <summary>
    /// Si vrai, le texte sera omis pour l'opération souhaitée. Si non modifié, le texte est conservé
    /// </summary>
    public bool Deleted;

    /// <summary>
    /// Créée une instance pointant vers une chaîne non supprimée
    /// </summary>
    /// <param name="Text">La chaîne de caractère pointée par cet objet</param>
    public PrintableString(String Text)
    {
      // Deleted starts false, so the text is kept unless it is explicitly marked.
      this.Text = Text;
      Deleted = false;
    }

    /// <summary>
    /// Créée une instance pointant vers une chaîne
    /// </summary>
    /// <param name="Text">La chaîne de caractère pointée par cet objet</param>
    /// <param name="Deleted">Indique si le champ sera supprimé lors de l'opération</param>
    public PrintableString(String Text, bool Deleted)
    {
      this.Text = Text;
      this.Deleted = Deleted;
    }

    /// <summary>
    /// Retourne la chaîne associée à cet objet
    /// </summary>
    /// <returns>La chaîne pointée par cet objet</returns>
    public override string ToString()
    {
      // Text is returned even when Deleted is true. Callers must check Deleted themselves.
      return this.Text;
    }
  }
}
