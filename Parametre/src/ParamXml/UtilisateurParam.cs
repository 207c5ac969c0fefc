using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace ParamXml
{
  /// <summary>
  /// Paramètres de confort d'un utilisateur (positions des fenêtres, cases cochées, listes récentes...),
  /// rangés par section puis par clef, et sauvés dans le fichier XML ./Local/&lt;utilisateur&gt;.xml
  /// </summary>
  public class UtilisateurParam
  {
    /// <summary>
    /// Séparateur des éléments d'une chaine construite par AddChaine
    /// </summary>
    private const string SeparateurChaine = "¤";

    /// <summary>
    /// Nom de l'utilisateur ("localuser-none", "netuser-&lt;utilisateur&gt;")
    /// </summary>
    private readonly string _Utilisateur;

    /// <summary>
    /// Valeurs par section puis par clef. Une valeur lue du fichier reste une chaine jusqu'à sa
    /// première lecture par GetParam, qui la convertit dans le type de la valeur par défaut.
    /// </summary>
    private readonly Dictionary<string, Dictionary<string, object>> _Sections = new Dictionary<string, Dictionary<string, object>>();

    /// <summary>
    /// Charge les paramètres de l'utilisateur. Un fichier absent donne des paramètres vides ; un
    /// fichier illisible lève une exception (voir OverwriteIfError).
    /// </summary>
    /// <param name="Utilisateur">Nom de l'utilisateur</param>
    public UtilisateurParam(string Utilisateur)
      : this(Utilisateur, true)
    {
    }

    private UtilisateurParam(string Utilisateur, bool Lecture)
    {
      _Utilisateur = Utilisateur;
      if (Lecture && File.Exists(NomFichier))
        _LireXml();
    }

    /// <summary>
    /// Charge les paramètres de l'utilisateur ; si le fichier est illisible et que Overwrite est vrai,
    /// repart de paramètres vides qui remplaceront le fichier à la prochaine sauvegarde.
    /// </summary>
    public static UtilisateurParam OverwriteIfError(string Utilisateur, bool Overwrite)
    {
      try
      {
        return new UtilisateurParam(Utilisateur);
      }
      catch
      {
        if (!Overwrite) throw;
        return new UtilisateurParam(Utilisateur, false);
      }
    }

    /// <summary>
    /// Fichier de sauvegarde des paramètres
    /// </summary>
    public string NomFichier
    {
      get { return Path.Combine("Local", _Utilisateur + ".xml"); }
    }

    #region Valeurs simples
    /// <summary>
    /// Retourne la valeur d'un paramètre, ou Defaut s'il n'existe pas.
    /// </summary>
    public object GetParam(string Section, string Clef, object Defaut)
    {
      lock (_Sections)
      {
        Dictionary<string, object> section;
        if (!_Sections.TryGetValue(Section, out section) || !section.ContainsKey(Clef))
          return Defaut;

        object valeur = section[Clef];
        if (valeur is string && Defaut != null && !(Defaut is string))
        {
          valeur = TypeDescriptor.GetConverter(Defaut.GetType()).ConvertFromInvariantString((string)valeur);
          section[Clef] = valeur;
        }
        return valeur;
      }
    }

    /// <summary>
    /// Change la valeur d'un paramètre.
    /// </summary>
    public void SetParam(string Section, string Clef, object Valeur)
    {
      lock (_Sections)
      {
        Dictionary<string, object> section;
        if (!_Sections.TryGetValue(Section, out section))
        {
          section = new Dictionary<string, object>();
          _Sections.Add(Section, section);
        }
        section[Clef] = Valeur;
      }
    }
    #endregion

    #region Structures
    /// <summary>
    /// Comme GetParam, mais une structure ou un objet est relu champ public par champ public
    /// (clef "Clef.Champ") sur une copie de Defaut.
    /// </summary>
    public object GetParamStruct(string Section, string Clef, object Defaut)
    {
      if (Defaut == null || _EstSimple(Defaut.GetType()))
        return GetParam(Section, Clef, Defaut);

      object valeur = _Copie(Defaut);
      foreach (FieldInfo champ in valeur.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        champ.SetValue(valeur, GetParamStruct(Section, Clef + "." + champ.Name, champ.GetValue(valeur)));
      return valeur;
    }

    /// <summary>
    /// Comme SetParam, mais une structure ou un objet est sauvé champ public par champ public
    /// (clef "Clef.Champ").
    /// </summary>
    public void SetParamStruct(string Section, string Clef, object Valeur)
    {
      if (Valeur == null || _EstSimple(Valeur.GetType()))
      {
        SetParam(Section, Clef, Valeur);
        return;
      }
      foreach (FieldInfo champ in Valeur.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        SetParamStruct(Section, Clef + "." + champ.Name, champ.GetValue(Valeur));
    }

    private static bool _EstSimple(Type type)
    {
      return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
    }

    private static object _Copie(object Objet)
    {
      MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);
      return clone.Invoke(Objet, null);
    }
    #endregion

    #region Chaines
    /// <summary>
    /// Découpe une chaine construite par AddChaine.
    /// </summary>
    public string[] SplitChaine(string Chaine)
    {
      return Chaine.Split(new string[] { SeparateurChaine }, StringSplitOptions.None);
    }

    /// <summary>
    /// Ajoute un élément à la fin d'une chaine.
    /// </summary>
    public void AddChaine(ref string Chaine, string Element)
    {
      if (string.IsNullOrEmpty(Chaine))
        Chaine = Element;
      else
        Chaine = Chaine + SeparateurChaine + Element;
    }
    #endregion

    #region Fichier XML
    /// <summary>
    /// Sauve les paramètres dans le fichier de l'utilisateur. Les valeurs nulles ne sont pas sauvées.
    /// </summary>
    public void SauveXml()
    {
      lock (_Sections)
      {
        string repertoire = Path.GetDirectoryName(NomFichier);
        if (repertoire != "" && !Directory.Exists(repertoire))
          Directory.CreateDirectory(repertoire);

        XmlTextWriter writer = new XmlTextWriter(NomFichier, Encoding.UTF8);
        try
        {
          writer.Formatting = Formatting.Indented;
          writer.WriteStartDocument();
          writer.WriteStartElement("UtilisateurParam");
          writer.WriteAttributeString("Utilisateur", _Utilisateur);
          foreach (KeyValuePair<string, Dictionary<string, object>> section in _Sections)
          {
            writer.WriteStartElement("Section");
            writer.WriteAttributeString("Nom", section.Key);
            foreach (KeyValuePair<string, object> param in section.Value)
            {
              if (param.Value == null) continue;
              writer.WriteStartElement("Param");
              writer.WriteAttributeString("Clef", param.Key);
              writer.WriteString(TypeDescriptor.GetConverter(param.Value.GetType()).ConvertToInvariantString(param.Value));
              writer.WriteEndElement();
            }
            writer.WriteEndElement();
          }
          writer.WriteEndElement();
          writer.WriteEndDocument();
        }
        finally
        {
          writer.Close();
        }
      }
    }

    private void _LireXml()
    {
      XmlDocument doc = new XmlDocument();
      doc.Load(NomFichier);
      foreach (XmlElement section in doc.DocumentElement.SelectNodes("Section"))
        foreach (XmlElement param in section.SelectNodes("Param"))
          SetParam(section.GetAttribute("Nom"), param.GetAttribute("Clef"), param.InnerText);
    }
    #endregion
  }
}
