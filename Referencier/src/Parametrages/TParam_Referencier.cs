using System;
using GestionBase.ClassWrite;
using RepGestionSQL;

namespace Referencier.Parametrages
{
  /// <summary>
  /// <para>Le but de cette class est de gérer les données de la classe Param_Referencier</para>
  /// </summary>
  public class TParam_Referencier : TClassWrite
  {
    /// <summary>
    /// Empty rather than null, so an unread record can be tested with == "" without a null check.
    /// </summary>
    internal string _I_No_Param_Referencier = "";
    internal string _C_No_Fournisseur;
    internal string _C_Libelle;
    internal string _C_DonneeXml;

    public string No_Fournisseur
    {
      get { return _C_No_Fournisseur; }
      set
      {
        // The dirty flag is raised only on a real change, so assigning the same value leaves the
        // record unmodified.
        if (_C_No_Fournisseur != value)
        {
          _C_No_Fournisseur = value;
          _Modifier = true;
        }
      }
    }
    public string Libelle
    {
      get { return _C_Libelle; }
      set
      {
        if (_C_Libelle != value)
        {
          _C_Libelle = value;
          _Modifier = true;
        }
      }
    }
    public string DonneeXml
    {
      get { return _C_DonneeXml; }
      set
      {
        if (_C_DonneeXml != value)
        {
          _C_DonneeXml = value;
          _Modifier = true;
        }
      }
    }
    /// <summary>
    /// Create a object on the specified table data
    /// </summary>
    /// <param name="No_Param_Referencier">The reference to browse</param>
    /// <param name="Traitment">The link with the database</param>
    /// <returns>The object associate</returns>
    public static TParam_Referencier CreateOnReferencier(String No_Param_Referencier, SQLDirectReader Traitment)
    {
      TParam_Referencier Retour = new TParam_Referencier();
      Retour.Traitment = Traitment;
      // Quotes are doubled before building the filter, so O'Brien becomes O''Brien; a null
      // reference is read as an empty one.
      Retour.Read(String.Format("param_referencier.no_param_referencier = '{0}'", (No_Param_Referencier ?? "").Replace("'", "''")));
      return Retour;
    }
  }
}
