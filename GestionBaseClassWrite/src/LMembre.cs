/*
 * Extends AMembre with an attached LFamilleClient and TSequencePhoto, plus three factories. Each
 * factory creates a member, sets Source as its Traitment and calls Read with a SQL filter. Every
 * filter argument is null-coalesced to an empty string and has its single quotes doubled before
 * being placed inside quotes.
 */
using System;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    public class LMembre : AMembre
    {
        internal LFamilleClient _FamilleClient = new LFamilleClient();
        public LFamilleClient FamilleClient
        {
            get
            {
                return _FamilleClient;
            }
        }

        internal TSequencePhoto _SequencePhoto = new TSequencePhoto();
        [NonWrited]
        public TSequencePhoto SequencePhoto
        {
            get
            {
                return _SequencePhoto;
            }
        }

        public LMembre() { }

        public static LMembre CreateToMembre(string No_Membre, SQLDirectReader Source)
        {
            LMembre Produit = new LMembre();
            Produit.Traitment = Source;
            // Example: No_Membre O'Neil yields membre.no_membre = 'O''Neil', and null yields
            // membre.no_membre = ''.
            Produit.Read(string.Format("membre.no_membre = '{0}'", (No_Membre ?? "").Replace("'", "''")));
            return Produit;
        }
        public static LMembre CreateToFamilleClient(string No_FamilleClient, SQLDirectReader Source)
        {
            LMembre Produit = new LMembre();
            Produit.Traitment = Source;
            // Restricts the match to the family's member whose chef column is 'true'.
            Produit.Read(string.Format("membre.no_familleclient = '{0}' AND membre.chef = 'true'", (No_FamilleClient ?? "").Replace("'", "''")));
            return Produit;
        }
        public static LMembre CreateToVente(string No_EntVte, String N_Debit, SQLDirectReader Source)
        {
            LMembre Produit = new LMembre();
            Produit.Traitment = Source;
            // Finds the member through the carte referenced by the ligvte rows matching both the
            // sale number and N_Debit.
            Produit.Read(string.Format("membre.no_membre in (SELECT c.no_membre FROM ligvte AS lv JOIN carte AS c ON (c.no_carte = lv.no_carte) WHERE lv.no_entvte = '{0}' AND lv.n_debit = '{1}')", (No_EntVte ?? "").Replace("'", "''"), (N_Debit ?? "").Replace("'", "''")));
            return Produit;
        }
    }
}
