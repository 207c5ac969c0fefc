/*
 * Handles a client family with its members and main address. Factories build a new family with one
 * chef member, or read one by its own key or by one member's key. ToClient, ToMembre and ToChef
 * move members or the chef role and return the instructions to write. InstructionWrite nests the
 * family write under the address write when there is one.
 */
using System;
using System.Collections.Generic;

using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public sealed class TFamilleClient : AFamilleClient
    {
        internal TMembres _Membres = new TMembres();
        public TMembres Membres { get { return _Membres; } }

        public TFamilleClient() : base() {  }

        public static TFamilleClient CreateFamilleClient()
        {
            TFamilleClient FamilleClient = new TFamilleClient();

            FamilleClient.Membres.Add(TMembre.CreateMembre());
            FamilleClient.Membres[0].Chef = true;

            return FamilleClient;
        }

        public static TFamilleClient CreateFamilleClient(string No_FamilleClient, SQLDirectReader Source)
        {
            TFamilleClient FamilleClient = new TFamilleClient();

            FamilleClient.Traitment = Source;
            FamilleClient.Read(String.Format("familleclient.no_familleclient = '{0}'", (No_FamilleClient ?? "").Replace("'", "''")));

            return FamilleClient;
        }

        public static TFamilleClient CreateFamilleClientToMembre(string No_Membre, SQLDirectReader Source)
        {
            TFamilleClient FamilleClient = new TFamilleClient();
            // Quotes are doubled once, and the value is reused for the member filter and for the
            // subquery that finds the member's family.
            string NoMembreSql = (No_Membre ?? "").Replace("'", "''");

            FamilleClient.Membres.Conditions = String.Format("membre.no_membre = '{0}'", NoMembreSql);
            FamilleClient.Traitment          = Source;
            FamilleClient.Read(String.Format("familleclient.no_familleclient IN (SELECT cm.no_familleclient FROM membre AS cm WHERE cm.no_membre = '{0}')", NoMembreSql));

            return FamilleClient;
        }

        /// <summary>
        /// Makes one member the chef of a family whose family and address keys are blank, and keeps
        /// only that member in Membres, with _ListeNoInitial emptied. RetClassWrite's result is
        /// used unchecked, so a member not in Membres throws.
        /// </summary>
        public Instructions ToClient(string No_Membre)
        {
            _I_No_FamilleClient = "";
            _C_No_Adresses = "";
            _Adresses._I_No_Adresses = "";

            TMembre T = Membres.RetClassWrite(No_Membre);

            T.Chef = true;
            T.No_FamilleClient = "";

            Membres._ListeNoInitial.Clear();
            Membres.Clear();
            Membres.Add(T);

            return InstructionWrite();
        }

        /// <summary>
        /// Moves the member into NewFamilleClient as a non-chef and removes it from this family's
        /// list and its _ListeNoInitial. Only the new family's write is returned, and nothing
        /// happens when both families share a key.
        /// </summary>
        public Instructions ToMembre(string No_Membre, TFamilleClient NewFamilleClient)
        {
            Instructions Instructions = new Instructions();

            if (NewFamilleClient.No_FamilleClient != this.No_FamilleClient)
            {
                TMembre M = Membres.RetClassWrite(No_Membre);

                M.Chef = false;
                M.No_FamilleClient = NewFamilleClient.No_FamilleClient;

                _Membres.Remove(M);
                _Membres._ListeNoInitial.Remove(M);

                NewFamilleClient.Membres.Add(M);

                Instructions.Add(NewFamilleClient.InstructionWrite());
            }

            return Instructions;
        }

        public static Instructions ToChef(string No_Membre, string No_FamilleClient)
        {
            // The reset of every member of the family comes first, with Erreur false, then the
            // chosen member is set chef; the other order would clear the new chef too.
            Instructions Instructions = new Instructions();
            Instructions.Add(new InstructionUpdateWithCondition(
                "membre",
                new Field[] { new Field("chef", "false") },
                "no_familleclient = '{0}'",
                new Field[] { new Field("no_familleclient", No_FamilleClient) }) { Erreur = false });
            Instructions.Add(new InstructionUpdate("membre", new Field[] { new Field("chef", "true") }, No_Membre));
            return Instructions;
        }

        public override Instructions InstructionWrite()
        {
            Instructions i = Adresses.InstructionWrite();
            // With no address instruction the family write stands alone; otherwise it becomes a
            // child of the first address instruction.
            if (i.Count ==0)
                i = base.InstructionWrite();
            else
                i[0].Instructions.Add(base.InstructionWrite());
            return i;
        }

        public TAdresses ChangeAdresses(TAdresses Adresses)
        {
            TAdresses AdressesEnCours = this.Adresses;

            // Swaps only when the keys differ and the given address has a real member, not null,
            // empty or "%nil%". The family takes the new address, the old one takes that member
            // and the new one gets "%nil%". Returns the old address on a swap, else the given one.
            if ((AdressesEnCours.No_Interne != Adresses.No_Interne) && ((Adresses.No_Membre != null) && (Adresses.No_Membre != "") && (Adresses.No_Membre != "%nil%")))
            {
                No_Adresses = Adresses.No_Interne;
                _Adresses = Adresses;
                AdressesEnCours.No_Membre = Adresses.No_Membre;
                Adresses.No_Membre = "%nil%";
            }
            else
            {
                return Adresses;
            }
            return AdressesEnCours;
        }
    }
}
