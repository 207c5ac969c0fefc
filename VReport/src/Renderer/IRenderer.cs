namespace VReport.Renderer
{
  /// <summary>
  /// Une sortie d'un PrintableFormater : le fichier PDF (PDF) ou l'impression Windows (PrintDocument).
  /// </summary>
  public interface IRenderer
  {
  }
}
