namespace RepMetier
{
    #region BlockInstructions

    /// <summary>
    /// Classe de gestion des blocks d'instructions, regroupés par magasins destinataires
    /// </summary>
    public class BlockInstructions : System.Collections.Generic.IEnumerable<BlockInstructions.InformationBlock>
    {

        #region InformationBlock
        /// <summary>
        /// Class permettant de gérer les informations d'un block 
        /// </summary>
        public class InformationBlock
        {
            #region Variables
            /// <summary>
            /// Pour quel Magasin les instructions sont destiées ?
            /// </summary>
            public readonly long[] No_Magasins;

            /// <summary>
            ///La liste des instructions
            /// </summary>
            public readonly System.Collections.Generic.List<RepGestionBase.Replication.Instruction> Instructions;
            #endregion

            #region GetInstuctions
            /// <summary>
            /// Retourne les instructions
            /// </summary>
            /// <returns>Les instructions</returns>
            public RepGestionBase.Replication.Instructions GetInstuctions()
            {
                // Wraps a copy of the list, so instructions added to the block afterwards are not
                // in the returned set.
                return new RepGestionBase.Replication.Instructions { this.Instructions.ToArray() };
            }
            #endregion

            #region Magasins
            /// <summary>
            /// Retourne les magasins sous instructions
            /// </summary>
            public string[] Magasins
            {
                get
                {
                    // Store numbers become strings in the order given; a block built with no
                    // numbers returns an empty array.
                    System.Collections.Generic.List<string> ListI = new System.Collections.Generic.List<string>();
                    // No_Magasins can be null when the block is built with an explicit null array.
                    if (this.No_Magasins != null)
                        foreach (long M in this.No_Magasins)
                            ListI.Add(M.ToString());
                    return ListI.ToArray();
                }
            }
            #endregion

            #region Constructrice
            /// <summary>
            /// Contrsuteur d'instructions
            /// </summary>
            /// <param name="Instructions">les instructions à enregistrer</param>
            /// <param name="No_Magasins">Les Numéro de magasins destinataires</param>
            public InformationBlock(System.Collections.Generic.List<RepGestionBase.Replication.Instruction> Instructions, params long[] No_Magasins)
            {
                // The list is kept by reference, not copied: callers of RetourEnCours add to this
                // same list.
                this.Instructions = Instructions;
                this.No_Magasins = No_Magasins;
            }

            /// <summary>
            /// Private so every block is built with an instruction list.
            /// </summary>
            private InformationBlock()
            { }
            #endregion
        }
        #endregion

        #region Variables

        /// <summary>
        /// La liste des information des blocks d'instructions
        /// </summary>
        private System.Collections.Generic.List<InformationBlock> _ListI = new System.Collections.Generic.List<InformationBlock>();

        /// <summary>
        /// Liste classé par magasins destinataires
        /// </summary>
        private System.Collections.Generic.Dictionary<string, InformationBlock> _DicI = new System.Collections.Generic.Dictionary<string, InformationBlock>();

        /// <summary>
        /// Les données externe à interpreter
        /// </summary>
        private System.Collections.Generic.Dictionary<long, RepMetier.Lecteur.ChampDonnee> _DicChamp = new System.Collections.Generic.Dictionary<long, RepMetier.Lecteur.ChampDonnee>();

        #endregion

        #region BlockInstructions

        /// <summary>
        /// Initialise l'objet avec un block d'instructions sans magasin destinataire
        /// </summary>
        public BlockInstructions()
        {
            // Default block with no target stores, registered under the empty key so
            // RetourEnCours() with no arguments finds it.
            InformationBlock Info = new InformationBlock(new System.Collections.Generic.List<RepGestionBase.Replication.Instruction>());
            _DicI.Add("", Info);
            _ListI.Add(Info);
        }

        #endregion

        #region Indexer

        /// <summary>
        /// Retourne les information d'un block d'instructions de l'index indiquée
        /// </summary>
        /// <param name="Index">Index du block d'information à récuperer</param>
        /// <returns>Information d'un block d'instructions</returns>
        public InformationBlock this[int Index]
        {
            get
            {
                return _ListI[Index];
            }
        }

        #endregion

        #region Count

        /// <summary>
        /// Nombre de block d'instructions
        /// </summary>
        public int Count { get { return this._ListI.Count; } }

        #endregion

        #region Implementation IEnumerable

        #region IEnumerable<InformationBlock>

        /// <summary>
        /// Fourni un énumeratuer
        /// </summary>
        /// <returns>Retour de l'énumérateur</returns>
        public System.Collections.Generic.IEnumerator<InformationBlock> GetEnumerator()
        {
            // Enumerates in creation order, the default block first, then each target set in the
            // order it first appeared.
            return this._ListI.GetEnumerator();
        }

        #endregion

        #region IEnumerable

        /// <summary>
        /// Fourni un énumeratuer
        /// </summary>
        /// <returns>Retour de l'énumérateur</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._ListI.GetEnumerator();
        }

        #endregion

        #endregion

        #region Méthodes

        #region SetIDMagic

        /// <summary>
        /// Definition du champ donnée à envoyer
        /// </summary>
        /// <param name="Magic">L'id magic</param>
        /// <param name="Champ">Les info du champ</param>
        internal void SetIDMagic(long Magic, RepMetier.Lecteur.ChampDonnee Champ)
        {
            // The first field registered for a magic id wins; later registrations for the same id
            // are ignored.
            if (!_DicChamp.ContainsKey(Magic))
                _DicChamp.Add(Magic, Champ);
        }

        #endregion 

        #region SetMagic

        /// <summary>
        /// Défintion des données magic à afficher
        /// </summary>
        /// <param name="Returns">Les retour d'execution</param>
        public void SetMagic(RepGestionBase.Replication.NoReturns Returns)
        {
            // Return values whose magic id was never registered are skipped without error.
            foreach (RepGestionBase.Replication.NoReturns.IDRetour IR in Returns.ListMagic)
            {
                if (_DicChamp.ContainsKey((long)IR.IDMagic))
                {
                    // Int64 values go through Convert.ToInt64 so the field gets a long rather than
                    // the boxed original.
                    if (IR.IsInt64)
                        _DicChamp[(long)IR.IDMagic].SetLecture(System.Convert.ToInt64(IR.Valeur));
                    else
                        _DicChamp[(long)IR.IDMagic].SetLecture(IR.Valeur);
                }
            }
        }

        #endregion

        #region RetourEnCours

        /// <summary>
        /// Instructions à envoyer pour les magasins en cours
        /// </summary>
        /// <param name="No_Magasins">Identifiants des magasins cibles</param>
        /// <returns>Les instructions à envoyer</returns>
        public System.Collections.Generic.List<RepGestionBase.Replication.Instruction> RetourEnCours(params long[] No_Magasins)
        {
            // The key is each store number followed by a dash, e.g. stores 12 and 7 give "12-7-".
            // Order matters, so (7, 12) makes a separate block.
            string Param = "";
            foreach (long I in No_Magasins)
                Param += string.Format("{0}-", I);

            InformationBlock Current;

            // The first call for a store set creates its block and appends it to the ordered list;
            // later calls reuse it.
            if (!_DicI.ContainsKey(Param))
            {
                Current = new InformationBlock(new System.Collections.Generic.List<RepGestionBase.Replication.Instruction>(), No_Magasins);
                _DicI.Add(Param, Current);
                _ListI.Add(Current);

            }
            // Returns the live list, so instructions added by the caller go straight into the
            // block.
            return _DicI[Param].Instructions;
        }

        #endregion

        #endregion
    }
    #endregion 
}
