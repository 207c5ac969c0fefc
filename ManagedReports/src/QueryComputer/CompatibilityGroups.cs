using System;
using System.Collections.Generic;
using System.Text;
using RepCommon;
using System.Text.RegularExpressions;

namespace ManagedReports.QueryComputer
{
	/// <summary>
	/// Cette classe sert à recenser des relations que l'on estime compatibles sur différentes tables.
	/// 
	/// Après on tente de remplacer toute expression sql génante par une autre fonctionnelle sur le schéma.
	/// 
	/// Par exemple afin de déterminer si un champ est dispo sur une table, cela permet de rechercher un champ ayant un rôle
	/// similaire sur celle-ci.
	/// 
	/// Exemple :
	/// 
	/// data.no_client peut être remplacé en data.id_client sinon, il manque le champ client sur la table.
	/// </summary>
	public class CompatibilityGroups
  {
    /// <summary>
    /// La clé est un champ unique.
    /// 
    /// Il possède 0 ou plusieurs list_compatibilities.
    /// 
    /// Les compatibilités sont des listes de champs qui ont tous le même rôle fonctionnel.
    /// 
    /// Exemple :
    /// 
    /// Les 4 champ suivants peuvent tous jouer le rôle de renseigner sur les moyen de communication du contact.
    /// 
    ///     - prospect_contact.tel 
    ///     - prospect_contact.c_tel 
    ///     - prospect_autocontact.tel 
    ///     - prospect_autocontact.c_tel
    /// 
    /// Il fonctionnent tous les 4 dans le même groupe et doivent de plus tous être traités de la même facon.
    /// (Soit tous en text(), soit tous en cast(.. as text))
    /// </summary>
    private Dictionary<SqlField, List<List<SqlField>>> _DataFinder;  

    #region Méthodes

    public class ResolvedField
    {
      public readonly SqlField OriginalField;
      public readonly SqlField TranslatedField;

      internal ResolvedField(SqlField originalField, SqlField translatedField)
      {
        this.OriginalField = originalField;
        this.TranslatedField = translatedField;
      }
    }

    public struct SqlField
    {
      public string field;
      public string table;

      /// <summary>
      /// Retourne forcément table.champ
      /// </summary>
      public override string ToString()
      {
        return table + "." + this.field;
      }

      /// <summary>
      /// Requires "table.field"; anything after a second dot is dropped and a value without a dot
      /// throws ArgumentException.
      /// </summary>
      public SqlField(string rootField)
      {
        string[] SplittedField = rootField.Split('.');
        if (SplittedField.Length > 1)
        {
          this.table = SplittedField[0].ToLower().Trim();
          this.field = SplittedField[1].ToLower().Trim();
        }
        else
          throw new ArgumentException(rootField);
      }
    }

    /// <summary>
    /// Renvoi null si pas de correspondance.
    /// </summary>
    public string TranslateIntoCompatible(InfoTables BaseSchema, string field, string table, bool UsingSchema)
    {
      string Translation = null;

      SqlField SourceField = new SqlField(field);

      if (this._DataFinder.ContainsKey(SourceField))
      {
        foreach (List<SqlField> ListeCompatible in this._DataFinder[SourceField])
        {
          foreach (SqlField Compatible in ListeCompatible)
          {
            if (Compatible.table == table)
            {
              Translation = Compatible.ToString();

              return Translation;
            }
          }
        }
      }

      if (UsingSchema)
      {
        bool TypeIsTime = false;

        // Tables prefixed "___" are virtual and absent from the schema, so no schema lookup is
        // attempted.
        if (SourceField.table.StartsWith("___"))//Les tables ___ ne sont pas sur le schéma
          return null;

        //On vas resoudre à l'aide de la base
        InfoTable TableSource = BaseSchema.ReturnObject(SourceField.table);//La table d'ou vient le champ

        if (TableSource == null)
          return null;

        InfoTable TableCible = BaseSchema.ReturnObject(table);//La table dans laquelle on demande la proprieté

        if (TableCible == null)
          return null;

        DescriptionChamp ChampSource = TableSource.Champs.ReturnObject(SourceField.field);

        if (ChampSource == null)
          return null;

        // Date-like fields match by column type; otherwise only fields named no_* are tried,
        // matched by identical name.
        switch (ChampSource.TypeChamp.ToLower())
        {
          case "date":
          case "datetime":
          case "timestamp":
          case "timestamp without zone":
          case "timestamp with zone":
            TypeIsTime = true;
            break;
        }

        // Single-column indexes are preferred over a scan of all columns; non-date, non no_*
        // fields never resolve through the schema.
        if (TypeIsTime || SourceField.field.StartsWith("no_"))//Tente de trouver une date sur pk
        {
          foreach (DescriptionCle cle in TableCible.Index)
          {
            if (cle.Index.Length == 1)
            {
              // cle.Index[0] is used as a key into Champs, so it must name an existing column.
              DescriptionChamp f = TableCible.Champs[cle.Index[0]];

              if (TypeIsTime)
              {
                if (f.TypeChamp != ChampSource.TypeChamp) continue;
              }
              else
              {
                if (f.Nom != ChampSource.Nom) continue;
              }

              Translation = table + "." + f.Nom;
              return Translation;
            }
          }

          foreach (DescriptionChamp f in TableCible.Champs)
          {
            if (TypeIsTime)
            {
              if (f.TypeChamp != ChampSource.TypeChamp) continue;
            }
            else
            {
              if (f.Nom != ChampSource.Nom) continue;
            }

            Translation = table + "." + f.Nom;
            return Translation;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Résoud les liens. 
    /// Renvoi l'expression sql avec les liens traduits. 
    /// Renvoi par le paramètre all_resolved la validité de la traduction.
    /// 
    /// (Tous les liens ont pu être traduit)
    /// </summary>
    public string ResolveCompatibility(InfoTables BaseSchema, string sqlExpression, string table, out bool all_resolved, out ResolvedField[] resolved_fields, bool UsingSchema)
    {
      List<ResolvedField> resolved = new List<ResolvedField>();

      // Split with a capture group keeps the matched table.field tokens in the output, so each
      // piece is either a reference or plain text.
      Regex reg = new Regex(@"\b([a-z_][a-z0-9_]*\.[a-z0-9_]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
      all_resolved = true;

      StringBuilder to_return = new StringBuilder();

      foreach (string exp in reg.Split(sqlExpression))
      {
        // A space is put before every piece, so the result starts with a space and gains spaces
        // around references; e.g. "a.b+1" becomes " a.b +1".
        to_return.Append(" ");
        if (reg.IsMatch(exp))
        {
          string trnlated = TranslateIntoCompatible(BaseSchema, exp, table, UsingSchema);
          if (trnlated != null)
          {
            to_return.Append(trnlated);
            resolved.Add(new ResolvedField(new SqlField(exp), new SqlField(trnlated)));
          }
          else
          {
            to_return.Append(exp);
            // Unresolved references stay unchanged in the text but mark the whole expression as
            // not fully resolved.
            all_resolved = false;
          }
        }
        else
          to_return.Append(exp);
      }

      resolved_fields = resolved.ToArray();

      return to_return.ToString();
    }
    #endregion

    #region Constructeurs

    /// <summary>
    /// List compatibility contient une liste de groupe de champ sql compatibles (se trouvant sur des tables différentes
    /// mais on la meme fonction.
    /// Par exemple prospect_contact.tel  et  prospect_autocontact.tel sont tranquillement interchangeables).
    /// </summary>
    public CompatibilityGroups(params string[][] list_compatibilities)
    {
      this._DataFinder = new Dictionary<SqlField, List<List<SqlField>>>();

      if (list_compatibilities != null)
      {
        foreach (string[] Compatibility in list_compatibilities)
        {
          if (Compatibility != null)
          {
            // One shared list per group, so every member field maps to the same list object and
            // Contains stops duplicates by reference.
            List<SqlField> CompatibleSet = new List<SqlField>();

            foreach (string RootField in Compatibility)
            {
              SqlField CompatibleField = new SqlField(RootField);
              
              CompatibleSet.Add(CompatibleField);

              if (!this._DataFinder.ContainsKey(CompatibleField))
                this._DataFinder.Add(CompatibleField, new List<List<SqlField>>());

              if (!this._DataFinder[CompatibleField].Contains(CompatibleSet))
                this._DataFinder[CompatibleField].Add(CompatibleSet);
            }
          }
        }
      }
    }
    #endregion
  }
}
