namespace RepGestionBase.Replication
{
	using System.ComponentModel;
	using System.Xml.Serialization;

	using LoadResources;
	using logger;
	using RepCommon;
	using RepEnvironment = RepGestionBase.RepEnvironment;
	
	/// <summary>
	/// InstQuanrantaineWithCondition : Permet de mettre en quarantaine des informations dans une table en fonction de conditions...
	/// </summary>
	public class InstQuanrantaineWithCondition : InstructionDeleteWithCondition
	{
		/// <summary>
		/// Proprieté d'instance...
		/// </summary>
		[XmlAttribute("TQuarantaine")]
		[DefaultValue(TypeQuarantaine.Enable)]
		public TypeQuarantaine Quarantaine
		{
			get { return _Quarantaine; }
			set { _Quarantaine = value; }
		}


		/// <summary>
		/// Informations membres...
		/// </summary>
		protected TypeQuarantaine _Quarantaine = TypeQuarantaine.Enable;


		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		public InstQuanrantaineWithCondition() : base()
		{
		}


		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		public InstQuanrantaineWithCondition(string table, string condition, TypeQuarantaine Quarantaine) : base(table, condition)
		{
			_Quarantaine = Quarantaine;
		}


		/// <summary>
		/// Constructeur surchargé...
		/// </summary>
		public InstQuanrantaineWithCondition(string table, string condition, TypeQuarantaine Quarantaine, params Field[] no_internes)
			: base(table, condition, no_internes)
		{
			_Quarantaine = Quarantaine;
		}


		/// <summary>
		/// Constructeur surchargé
		/// C'est sur un update simple, indiquer que si aucun tuple n'est trouvé, on génère une erreur...
		/// </summary>
		/// <param name="ErrSiPasDeTupleTrouve"></param>
		public InstQuanrantaineWithCondition(bool ErrSiPasDeTupleTrouve) : base()
		{
			Erreur = ErrSiPasDeTupleTrouve;			
		}


		/// <summary>
		/// Constructeur surchargé
		/// C'est sur un update simple, indiquer que si aucun tuple n'est trouvé, on génère une erreur...
		/// </summary>
		/// <param name="ErrSiPasDeTupleTrouve"></param>
		public InstQuanrantaineWithCondition(string table, string condition, TypeQuarantaine Quarantaine, bool ErrSiPasDeTupleTrouve) : this(table, condition, Quarantaine)
		{
			Erreur = ErrSiPasDeTupleTrouve;		
		}


		/// <summary>
		/// Constructeur surchargé
		/// C'est sur un update simple, indiquer que si aucun tuple n'est trouvé, on génère une erreur...
		/// </summary>
		/// <param name="ErrSiPasDeTupleTrouve"></param>
		public InstQuanrantaineWithCondition(string table, string condition, TypeQuarantaine Quarantaine, Field[] no_internes, bool ErrSiPasDeTupleTrouve)
			: this(table, condition, Quarantaine, no_internes)
		{
			Erreur = ErrSiPasDeTupleTrouve;		
		}


		/// <summary>
		/// Méthode qui génère une instruction de mise en quarantaine en fonction des données stockées...
		/// Retourne la requete sql...
		/// </summary>
		/// <returns></returns>
		protected internal override string _SqlQuery()
		{
			string Sql = string.Format("UPDATE {1} SET Quarantaine = {0} WHERE {2}", (int)Quarantaine, _Table, string.Format(_Condition, _IMappedNo));

			return Sql;
		}
	}
}
