namespace Mailing
{
  #region Directives

  using System;
  using Mailing.Tag;
  using TemplateObjet;

  #endregion

	/// <summary>
	/// Enumération qui contient la liste des champs disponnibles à l'export vers Mailing
	/// les <see cref="ChampSQL"/> les <see cref="TypeChamp"/> et les <see cref="ActionChamp"/> se mettent 
	/// comme des attributs
	/// </summary>
	public enum ChampExport
	{
		/// <summary>
		/// Aucun Champ, ne pas utiliser c'est juste pour les vérifications
		/// </summary>
		[ChampSQL(""), TypeChamp(Listes.ColumnCasing.SelonType), System.ComponentModel.Category("<none>")]
		None = -1,
		#region Diago info Client
		/// <summary>
		/// Code de la société
		/// </summary>
    [ChampSQL("m.ident"),TypeChamp(Listes.ColumnCasing.Upper), System.ComponentModel.Category("Client"),
    System.ComponentModel.Description(@"Identifiant")]
		Ident,
		/// <summary>
		/// Nom du client
		/// </summary>
    [ChampSQL("m.nom"), System.ComponentModel.Category("Client"), System.ComponentModel.Description(@"Nom"), TypeChamp(Listes.ColumnCasing.Upper)]
  
    Nom,

		/// <summary>
		/// Prenom du client
		/// </summary>
    [ChampSQL("m.prenom"), System.ComponentModel.Description(@"Prénom"), TypeChamp(Listes.ColumnCasing.Style), System.ComponentModel.Category("Client")]
  
    Prenom,

		/// <summary>
		/// Téléphone portable du client
		/// </summary>
    
    [TypeChamp(Listes.ColumnCasing.StringOrdre), ChampSQL("m.tel1"), System.ComponentModel.Description(@"Téléphone portable"), System.ComponentModel.Category("Client")]
  
    TelPortable,

		/// <summary>
		/// Téléphone du bureau
		/// </summary>
    [ChampSQL("m.tel2"), TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Category("Client"), System.ComponentModel.Description(@"Téléphone du bureau")]
  
    TelBureau,

		/// <summary>
		/// Sexe du client
		/// </summary>
    [TypeChamp(Listes.ColumnCasing.StringOrdre), ChampSQL("m.sexe"), System.ComponentModel.Description(@"Sexe"), System.ComponentModel.Category("Client")]
  
    Sexe,

		/// <summary>
		/// Email du client
		/// </summary>
    [ChampSQL("m.mail"), System.ComponentModel.Description(@"E-mail"), System.ComponentModel.Category("Client"), TypeChamp(Listes.ColumnCasing.SelonType)]
  
    Mail,

		/// <summary>
		/// Jour de l'anniversaire
		/// </summary>
    [ChampSQL("m.jj1"), System.ComponentModel.Category("Client"), TypeChamp(Listes.ColumnCasing.Entier), System.ComponentModel.Description(@"Jour de naissance")]
  
    jj1,

		/// <summary>
		/// Jour de l'évenement 1
		/// </summary>
    [System.ComponentModel.Description(@"Jour de ""<Event1>"""), TypeChamp(Listes.ColumnCasing.Entier), System.ComponentModel.Category("Client"), ChampSQL("m.jj2")]
  
    jj2,

		/// <summary>
		/// Jour de l'évenement 2
		/// </summary>
    [System.ComponentModel.Description(@"Jour de ""<Event2>"""), TypeChamp(Listes.ColumnCasing.Entier), System.ComponentModel.Category("Client"), ChampSQL("m.jj3")]
  
    jj3,

		/// <summary>
		/// Mois de l'anniversaire
		/// </summary>
    [TypeChamp(Listes.ColumnCasing.Entier), ChampSQL("m.mm1"), System.ComponentModel.Description(@"Mois de naissance"), System.ComponentModel.Category("Client")]
  
    mm1,

		/// <summary>
		/// Mois de l'évenement 1
		/// </summary>
    [System.ComponentModel.Category("Client"), TypeChamp(Listes.ColumnCasing.Entier), ChampSQL("m.mm2"), System.ComponentModel.Description(@"Mois de ""<Event1>""")]
  
    mm2,

		/// <summary>
		/// Mois de l'évenement 2
		/// </summary>
    [TypeChamp(Listes.ColumnCasing.Entier), System.ComponentModel.Category("Client"), ChampSQL("m.mm3"), System.ComponentModel.Description(@"Mois de ""<Event2>""")]
  
    mm3,

		/// <summary>
		/// Année de l'anniversaire
		/// </summary>
    [System.ComponentModel.Category("Client"), ChampSQL("m.aa1"), TypeChamp(Listes.ColumnCasing.Entier), System.ComponentModel.Description(@"Année de naissance")]
  
    aa1,

		/// <summary>
		/// Année de l'évenement 1
		/// </summary>
    [ChampSQL("m.aa2"), System.ComponentModel.Category("Client"), System.ComponentModel.Description(@"Année de ""<Event1>"""), TypeChamp(Listes.ColumnCasing.Entier)]
  
    aa2,

		/// <summary>
		/// Année de l'évenement 2
		/// </summary>
    [ChampSQL("m.aa3"), TypeChamp(Listes.ColumnCasing.Entier), System.ComponentModel.Category("Client"), System.ComponentModel.Description(@"Année de ""<Event2>""")]
  
    aa3,

		/// <summary>
		/// Critère 1
		/// </summary>
    [TypeChamp(Listes.ColumnCasing.Entier), System.ComponentModel.Description(@"Critére 1"), System.ComponentModel.Category("Client"), ChampSQL("m.crit1")]
  
    Crit1,

		/// <summary>
		/// Critère 2
		/// </summary>
    [System.ComponentModel.Category("Client"), System.ComponentModel.Description(@"Critére 2"), ChampSQL("m.crit2"), TypeChamp(Listes.ColumnCasing.Entier)]
  
    Crit2,

		/// <summary>
		/// Critère 3
		/// </summary>
    [ChampSQL("m.crit3"), TypeChamp(Listes.ColumnCasing.Entier), System.ComponentModel.Description(@"Critére 3"), System.ComponentModel.Category("Client")]
  
    Crit3,

		/// <summary>
		/// Memo complémentaire sur le client
		/// </summary>
    [System.ComponentModel.Description(@"Mémo"), ChampSQL("m.memo"), TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Category("Client")]
  
    Memo,

		/// <summary>
		/// indique si le client est chef de famille
		/// </summary>
    [TypeChamp(Listes.ColumnCasing.Boolean), System.ComponentModel.Category("Client"), System.ComponentModel.Description(@"Chef de famille"), ChampSQL("m.chef")]
  
    Chef,

		/// <summary>
		/// Tarification du client
		/// </summary>
    [ChampSQL("t.Libelle"), System.ComponentModel.Category("Client"), System.ComponentModel.Description(@"Tarification"), TypeChamp(Listes.ColumnCasing.SelonType)]
  
    Tarification,

		/// <summary>
		/// Date de création ou le client a été créé
		/// </summary>
    [System.ComponentModel.Description(@"Date de création"), System.ComponentModel.Category("Famille du client"),
    ChampSQL("fc.date_create"), TypeChamp(Listes.ColumnCasing.Date)]
  
    date_create,

		/// <summary>
		/// Type du client
		/// </summary>
    [System.ComponentModel.Description(@"Type de client"), ChampSQL("(fc.flag << 1) & 15"),
    TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Category("Famille du client")]
  
    TypeClient,

		/// <summary>
		/// Type de gestion de compte du client
		/// </summary>
    [TypeChamp(Listes.ColumnCasing.StringOrdre), ChampSQL("fc.flag & 1"), System.ComponentModel.Description(@"Type de gestion de compte"), System.ComponentModel.Category("Famille du client")]
  
    TypeGestion,
		#endregion
		#region Diago info Adresse
		/// <summary>
		/// Cle de l'adresse
		/// </summary>
    [ChampSQL("a.libelle"), TypeChamp(Listes.ColumnCasing.SelonType), System.ComponentModel.Description(@"Nom de l'adresse"), System.ComponentModel.Category("Adresse")]
  
    Adresse,
    /// <summary>
    /// Première ligne de l'adresse
    /// </summary>
    [System.ComponentModel.Category("Adresse"),
    System.ComponentModel.Description(@"Adresse 1"),
    TypeChamp(Listes.ColumnCasing.StringOrdre), ChampSQL("a.adresse1")]
    Adresse1,
    /// <summary>
    /// Seconde ligne de l'adresse
    /// </summary>
    [ChampSQL("a.adresse2"), TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Description(@"Adresse 2"), System.ComponentModel.Category("Adresse")]
  
    Adresse2,
    /// <summary>
    /// Troisième ligne de l'adresse
    /// </summary>
    [System.ComponentModel.Category("Adresse"), System.ComponentModel.Description(@"Adresse 3"), TypeChamp(Listes.ColumnCasing.StringOrdre), ChampSQL("a.adresse3")]
  
    Adresse3,
    /// <summary>
    /// Code postal du magasin
    /// </summary>
    [TypeChamp(Listes.ColumnCasing.SelonType),
    System.ComponentModel.Category("Adresse"),
    ChampSQL("a.code_postal"), System.ComponentModel.Description(@"Code postal")]
    Code_Postal,
    /// <summary>
    /// Ville du magasin
    /// </summary>
    [System.ComponentModel.Description(@"Ville"),
    TypeChamp(Listes.ColumnCasing.Style), System.ComponentModel.Category("Adresse"),
    ChampSQL("a.ville")]
    Ville,
    /// <summary>
    /// Raison sociale de l'adresse
    /// </summary>
    [TypeChamp(Listes.ColumnCasing.SelonType), System.ComponentModel.Description(@"Raison sociale"), System.ComponentModel.Category("Adresse"), ChampSQL("a.raisonsociale")]
  
    RaisonSociale,
    /// <summary>
    /// Type d'adresse
    /// </summary>
    [System.ComponentModel.Description(@"Type d'adresse"),
    TypeChamp(Listes.ColumnCasing.SelonType), System.ComponentModel.Category("Adresse"),
    ChampSQL("a.typeadresse")]
    TypeAdresse,
    /// <summary>
    /// Information supplémentaire sur les adresses
    /// </summary>
    [System.ComponentModel.Category("Adresse"),
    TypeChamp(Listes.ColumnCasing.StringOrdre), ChampSQL("a.memo"), System.ComponentModel.Description(@"Information sur les adresses")]
    InfoAdresse,
  
    /// <summary>
    /// Téléphone du magasin
    /// </summary>
    [System.ComponentModel.Description(@"Téléphone 2"),
    TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Category("Adresse"), ChampSQL("a.tel1")]
    Tel2,
    /// <summary>
    /// Fax du magasin
    /// </summary>
    [ChampSQL("a.fax"), TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Description(@"Fax"), System.ComponentModel.Category("Adresse")]
  
    Fax,
    /// <summary>
    /// Pays de l'adresse
    /// </summary>
    [ChampSQL("p.pays, p.province"), System.ComponentModel.Category("Adresse"),
    System.ComponentModel.Description(@"Pays"),
    TypeChamp(Listes.ColumnCasing.StringOrdre)]
    Pays 
		#endregion
		#region Diago info Carte
		,
		/// <summary>
		/// Date de validité de la carte
		/// </summary>
		[ChampSQL("c.date_validite"), TypeChamp(Listes.ColumnCasing.Date),
		ActionChamp("Carte"), System.ComponentModel.Description(@"Date de validité"), System.ComponentModel.Category("Carte")]
		Date_Validite,
		/// <summary>
		/// Nombre d'articles actuellement sur la carte
		/// </summary>
    [System.ComponentModel.Description(@"Nombre d'articles actuellement sur la carte"),
    TypeChamp(Listes.ColumnCasing.Entier), ActionChamp("Carte"), System.ComponentModel.Category("Carte"), ChampSQL("c.n_article")]
    N_Article,
		/// <summary>
		/// Ventes actuellement sur la carte
		/// </summary>
    [TypeChamp(Listes.ColumnCasing.Monetaire),
    ActionChamp("Carte"), System.ComponentModel.Category("Carte"), System.ComponentModel.Description(@"Ventes actuellement sur la carte"),
    ChampSQL("c.vente")]
    Vente,
		/// <summary>
		/// Nombre de passages actuellement sur la carte
		/// </summary>
    [ActionChamp("Carte"), System.ComponentModel.Category("Carte"),
    System.ComponentModel.Description(@"Nombre de passages actuellement sur la carte"),
    TypeChamp(Listes.ColumnCasing.Entier), ChampSQL("c.n_passage")]
    N_Passage,
		/// <summary>
		/// Montant des cadeaux actuellement sur la carte
		/// </summary>
    [ActionChamp("Carte"), System.ComponentModel.Category("Carte"),
    System.ComponentModel.Description(@"Montant cadeaux actuellement sur la carte"),
    TypeChamp(Listes.ColumnCasing.Monetaire), ChampSQL("c.montant_cadeaux")]
    Montant_Cadeaux,
		/// <summary>
		/// Total des ventes sur la carte
		/// </summary>
    [ActionChamp("Carte"), TypeChamp(Listes.ColumnCasing.Monetaire), System.ComponentModel.Category("Carte"),
    ChampSQL("c.total_vente"),
    System.ComponentModel.Description(@"Total des ventes sur la carte")]
    Total_Vente,
		/// <summary>
		/// Total des articles vendus sur la carte
		/// </summary>
    [System.ComponentModel.Description(@"Total des articles vendus sur la carte"),
    ActionChamp("Carte"), System.ComponentModel.Category("Carte"), ChampSQL("c.total_article"),
    TypeChamp(Listes.ColumnCasing.Monetaire)]
    Total_Article,
		/// <summary>
		/// Total du nombre de passages du client sur la carte
		/// </summary>
    [ActionChamp("Carte"), System.ComponentModel.Category("Carte"),
    TypeChamp(Listes.ColumnCasing.Entier),
    System.ComponentModel.Description(@"Total du nombre de passages du client sur la carte"),
    ChampSQL("c.total_passage")]
    Total_passage,
		/// <summary>
		/// Nombre de points actuellement sur la carte
		/// </summary>
    [ActionChamp("Carte"), System.ComponentModel.Category("Carte"), System.ComponentModel.Description(@"Nombre de points actuellement sur la carte"),
    TypeChamp(Listes.ColumnCasing.Entier), ChampSQL("c.n_point")]
    N_Point,
		/// <summary>
		/// Date du dernier passage sur la carte
		/// </summary>
    [ChampSQL("c.date_passage"),
    TypeChamp(Listes.ColumnCasing.Date), System.ComponentModel.Category("Carte"),
    ActionChamp("Carte"), System.ComponentModel.Description(@"Date du dernier passage")]
    Date_Passage,
		/// <summary>
		/// Date de création de la carte
		/// </summary>
    [ChampSQL("c.date_emit"), TypeChamp(Listes.ColumnCasing.Date),
    ActionChamp("Carte"), System.ComponentModel.Category("Carte"),
    System.ComponentModel.Description(@"Date de création de la carte")]
    Date_Emit,
		/// <summary>
		/// pourcentage de remise habituel
		/// </summary>
    [System.ComponentModel.Description(@"Pourcentage de remise habituel"), System.ComponentModel.Category("Carte"),
    TypeChamp(Listes.ColumnCasing.Pourcentage), ActionChamp("Carte"), ChampSQL("c.p_rem")]
    P_Rem,
		/// <summary>
		/// Code barres de la cagrte (pour les impressions)
		/// </summary>
    [ChampSQL("MAX(cod.code)"), TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Description(@"Code barres"), System.ComponentModel.Category("Carte")]
  
    CodeBarres,
		#endregion
		#region Diago info Magasin
		/// <summary>
		/// Magasins rattaché au client
		/// </summary>
    [TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Description(@"Magasins"), System.ComponentModel.Category("Famille du client"), ChampSQL("mag.code_magasin, mag.nom, mag.ville, soc.nom")]
  
    Magasin,
		#endregion
		#region Bon cadeaux
		/// <summary>
		/// Montant du bon cadeaux
		/// </summary>
    [ChampSQL("COALESCE(b.montant, 0)"), System.ComponentModel.Description(@"Montant du bon cadeaux"), System.ComponentModel.Category("Bon cadeaux"),
    TypeChamp(Listes.ColumnCasing.Monetaire)]
    MontantBon,
		/// <summary>
		/// Date de validité du bon cadeaux
		/// </summary>
    [System.ComponentModel.Description(@"Date de validité du bon"), ChampSQL("b.date_validite"), TypeChamp(Listes.ColumnCasing.Date), System.ComponentModel.Category("Bon cadeaux")]
  
    Date_ValiditerBon,
		/// <summary>
		/// Code Barre Bon cadeaux
		/// </summary>
    [ChampSQL("cb.code"), System.ComponentModel.Description(@"Code du bon cadeaux"), TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Category("Bon cadeaux")]
  
    CodeBarreBon,
    /// <summary>
		/// Code du bon cadeaux
		/// </summary>
    [ChampSQL("cb.code"), TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Description(@"Code du bon cadeaux pour police code barres"), System.ComponentModel.Category("Bon cadeaux")]
  
    CodeBarreBonEnBarre
		#endregion
		#region Bis en barre
		, /// <summary>
		/// Code barres de la cagrte (pour les impressions)
		/// </summary>
    [System.ComponentModel.Category("Carte"), ChampSQL("MAX(cod.code)"),
    TypeChamp(Listes.ColumnCasing.StringOrdre), System.ComponentModel.Description(@"Code barres pour police code barres")]
    CodeBarresEnBarre
		#endregion
	}

	namespace Tag
	{
		/// <summary>
		/// Permet de faire l'assiocation des champs <see cref="ChampExport"/> vers SQL
		/// </summary>
    public class ChampSQL: System.Attribute, IAttributeEnum
    {
	
			/// <summary>
			/// Champ SQL que représente le champ Logiciel
			/// </summary>
			public string ChampSql
			{
				// Read-only: the column text is fixed by the attribute on each ChampExport member
				// and cannot change at run time.
				get
				{
					return this._ChampSql;
				}
			}
      /// <summary>
      /// Starts as an empty string rather than null, so an attribute built with the parameterless
      /// constructor still yields a non-null ChampSql and Tag.
      /// </summary>
      private string _ChampSql="";
			/// <summary>
			/// Constructeur
			/// </summary>
      public ChampSQL() { }
			/// <summary>
			/// Constructeur
			/// </summary>
			/// <param name="ChampSql">Champ SQL que donne ce champ logiciel</param>
			public ChampSQL(string ChampSql) 
			{
				// The value is stored verbatim and may be a plain column ("m.nom"), several
				// columns ("p.pays, p.province"), an expression ("(fc.flag << 1) & 15") or an
				// aggregate ("MAX(cod.code)"); callers must splice it into a select list as-is,
				// not quote it as one identifier.
				this._ChampSql = ChampSql;
			}

			/// <summary>
			/// Tag associé au champ SQL
			/// </summary>
			public object Tag
			{
				// Tag returns the same string as ChampSql, which is what AttributeEnum reads back
				// through IAttributeEnum when Return looks up a member.
				get
				{
					return this._ChampSql;
				}
			}
			/// <summary>
			/// Retourne le champ SQL associé au champ logiciel
			/// </summary>
			/// <param name="ChampExport">Champ logiciel</param>
			/// <returns>Champ SQL associé pour l'export Mailing</returns>
			static public string Return(ChampExport ChampExport)
			{
				// Looks up the ChampSQL attribute on the given enum member; a null result means no
				// value was found for that member.
				object m = AttributeEnum<ChampSQL>.Return(ChampExport);
				// Only a null result is rejected here; ChampExport.None carries ChampSQL(""), so
				// it passes this check and returns an empty column string that callers have to
				// handle themselves.
				if (m == null)
				{
          // A member with no ChampSQL value is treated as an error rather than being silently left
          // out of the query, and the message names the offending member, for example "ChampSQL
          // Nom".
          throw new logger.UEG_Exception(16777308, new object[] { "ChampSQL " + ChampExport.ToString() });
				}
				// The cast to string relies on Tag always returning the stored string.
				return (string)m;
			}

    }
	}

}
