/*
 * Handles a SOAP request that creates or updates a client member. Process validates the site, name
 * and mail, then chooses between creating and updating. With no NoMembre it looks the member up by
 * OldMail; with a NoMembre it checks existence only for pushed requests. Creation reads the site's
 * shop and loyalty card type and builds a new family, while an update loads the member's family.
 * Both then take the request's values and are written as replication instructions, and pushed
 * creations keep the caller's member and address numbers.
 */
using System;
using System.Text;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using GestionBase.ClassWrite;
using LoadResources;


namespace sydaZo.Importation.Requests
{
    public class SOAPRequestMembre : SOAPRequest
    {
        public string Prenom;
        public string Tel;
        public string Cellulaire;
        public RepCommon.Sexe Sexe;
        public string NoMagasin;
        /// <summary>
        /// Null leaves the birth date untouched, empty clears it to zeros, and any other value is
        /// parsed as an SQL date.
        /// </summary>
        public string SQLDateNaissance;
        public string IdSite = "";
        /// <summary>
        /// Empty means unknown: Process then searches by OldMail and stores any match here.
        /// </summary>
        public string NoMembre = "";
        public string Ident = "";
        public string Nom = "";
        /// <summary>
        /// The lookup by mail uses this value lowercased; the new address goes in Mail.
        /// </summary>
        public string OldMail = "";
        public string Mail = "";
        public string MotDePasse = "";
        public string NoAdresse = "";
        public bool Newsletter = true;

        public override void SetIdSite(string IdSite)
        {
            this.IdSite = IdSite;
        }

        public override string HumanName()
        {
            return LoadPack.Translate("Client");
        }

        public override void Process(ContexteMetier Context, StringBuilder ReturnMsg)
        {
            _AssureIsANo("IdSite", IdSite);
            if (Nom == null || Nom.Trim() == "")
            {
                throw new SOAPException(LoadPack.Translate("Le nom du membre doit être renseigné !"));
            }
            if (Mail == null || Mail.Trim() == "")
            {
                throw new SOAPException(LoadPack.Translate("Le mail du membre doit être renseigné !"));
            }

            bool createMembre = true;
            if (NoMembre == "")
            {
                // Only non-quarantined members with a password match, and if several rows come
                // back, the last one read sets NoMembre.
                SQLDirectReader readerMembre = new SQLDirectReader(Context.Pool, string.Format("SELECT m.no_membre FROM membre AS m WHERE m.quarantaine = 0 AND m.mail = '{0}' AND m.motdepasse <> ''", StringSQL.AddSlash(OldMail.ToLower())));
                readerMembre.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        NoMembre = SqlDataResult.DataReader.GetString(0);
                        createMembre = false;
                    }
                };
                readerMembre.Execute(Context.ProgressTraitment);
            }
            else
            {
                _AssureIsANo("NoMembre", NoMembre);
                // A pushed number may not exist yet, so it is looked up and the member is created
                // when no row is found. Outside a push the number is taken as existing.
                if (IsFromPush)
                {
                    SQLDirectReader readerExistant = new SQLDirectReader(Context.Pool, string.Format("SELECT m.no_membre FROM membre AS m WHERE m.no_membre = '{0}'", NoMembre));
                    readerExistant.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            createMembre = false;
                        }
                    };
                    readerExistant.Execute(Context.ProgressTraitment);
                }
                else
                {
                    createMembre = false;
                }
            }

            RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();
            TFamilleClient famille = null;
            TMembre membre;
            if (createMembre)
            {
                // A new family needs a shop. Without NoMagasin the site's no_magasin is read, and
                // a site with no row fails the request.
                if (string.IsNullOrEmpty(NoMagasin))
                {
                    SQLDirectReader readerMagasin = new SQLDirectReader(Context.Pool, string.Format("SELECT no_magasin FROM si_site WHERE no_si_site = '{0}'", IdSite));
                    readerMagasin.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            NoMagasin = SqlDataResult.DataReader.GetString(0);
                        }
                    };
                    readerMagasin.Execute(Context.ProgressTraitment);
                    if (string.IsNullOrEmpty(NoMagasin))
                    {
                        throw new SOAPException(LoadPack.StringFormat("Le site {0} n'existe pas !", IdSite));
                    }
                }
                else
                {
                    _AssureIsANo("NoMagasin", NoMagasin);
                }

                // The password is mandatory only on creation.
                if (MotDePasse.Trim() == "")
                {
                    throw new SOAPException(LoadPack.Translate("Le mot de passe du membre doit être renseigné !"));
                }

                string no_TypeCarte = "";
                // The site's loyalty card type goes on the new member's first card, and an empty
                // result stops the creation.
                SQLDirectReader readerTypeCarte = new SQLDirectReader(Context.Pool, string.Format("SELECT s.no_typecarte, tc.paramobject FROM typecarte AS tc LEFT JOIN si_site AS s ON (s.no_typecarte = tc.no_typecarte) WHERE s.no_si_site = '{0}'", IdSite));
                readerTypeCarte.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        no_TypeCarte = SqlDataResult.DataReader.GetString(0);
                    }
                };
                readerTypeCarte.Execute(Context.ProgressTraitment);
                if (no_TypeCarte == "")
                {
                    throw new SOAPException(LoadPack.Translate("Pas de carte de fidélité valide définie pour ce site !"));
                }

                // The new family's first member and first card receive defaults, and its Adresses
                // entry becomes a blank billing address in the default country.
                famille = TFamilleClient.CreateFamilleClient();
                membre = famille.Membres[0];
                membre.No_Tarification = Context.UserParam.Comportement.TarificationDefaut;
                membre.Ident = Ident;
                membre.Tel1 = "";
                membre.Tel2 = "";
                membre.Cartes[0].No_TypeCarte = no_TypeCarte;
                membre.Cartes[0].Date_Emit = DateTime.Now;
                famille.Adresses.Libelle = LoadPack.Translate("Adresse principale");
                famille.Adresses.Adresse1 = "";
                famille.Adresses.Adresse2 = "";
                famille.Adresses.Adresse3 = "";
                famille.Adresses.Code_Postal = "";
                famille.Adresses.Ville = "";
                famille.Adresses.Memo = "";
                famille.Adresses.No_Pays = "%nil%";
                famille.Adresses.RaisonSociale = "";
                famille.Adresses.Tel1 = "";
                famille.Adresses.Fax = "";
                famille.Adresses.TypeAdresse = TypeAdresses.Facturation;
                famille.Adresses.No_Pays = Context.UserParam.Comportement.PaysDefaut;
                famille.No_Magasin = NoMagasin;
                famille.Date_Create = DateTime.Now;
            }
            else
            {
                SQLDirectReader readerFamille = new SQLDirectReader(Context.Pool);
                readerFamille.RawTraitement += (SQLDirectReader Reader) =>
                {
                    // Loads the family holding NoMembre; the member is then picked from it by
                    // number, and a missing member fails the request.
                    famille = TFamilleClient.CreateFamilleClientToMembre(NoMembre, Reader);
                };
                readerFamille.Execute(Context.ProgressTraitment);
                membre = famille.Membres.RetClassWrite(NoMembre);
                if (membre == null)
                {
                    throw new SOAPException(LoadPack.StringFormat("Le client {0} est introuvable !", NoMembre));
                }
            }

            membre.Ident = Ident.ToLower();
            // With unknown sex it is inferred from the lowercased ident: m or mr gives Homme, and
            // mme, mlle or mrs gives Femme, so "Mme" gives Femme. Any other ident keeps the
            // current value.
            if (Sexe == RepCommon.Sexe.Inconnu)
            {
                switch (membre.Ident.ToLower())
                {
                    case "m":
                    case "mr":
                        membre.Sexe = RepCommon.Sexe.Homme;
                        break;
                    case "mme":
                    case "mlle":
                    case "mrs":
                        membre.Sexe = RepCommon.Sexe.Femme;
                        break;
                }
            }
            else
            {
                membre.Sexe = Sexe;
            }
            membre.Nom = Nom.ToLower();
            membre.Prenom = Prenom.ToLower();
            // A null phone, mobile or mail keeps the current value, while an empty string
            // overwrites it.
            if (Tel != null)
            {
                membre.Tel1 = Tel;
            }
            if (Cellulaire != null)
            {
                membre.Tel2 = Cellulaire;
            }
            if (Mail != null)
            {
                membre.Mail = Mail;
            }
            if (SQLDateNaissance != null)
            {
                if (SQLDateNaissance == "")
                {
                    membre.JJ1 = 0;
                    membre.MM1 = 0;
                    membre.AA1 = 0;
                }
                else
                {
                    DateTime dateNaissance = StringSQL.FromSQLDateTime(SQLDateNaissance);
                    membre.JJ1 = dateNaissance.Day;
                    membre.MM1 = dateNaissance.Month;
                    membre.AA1 = dateNaissance.Year;
                }
            }
            if (Newsletter)
            {
                membre.TypeMailingMembre = TypeMailingMembre.Mailling;
            }
            else
            {
                membre.TypeMailingMembre = TypeMailingMembre.PasMailling;
            }
            // A blank password keeps the stored one, and a new one also sets ModifMotDePasse.
            if (MotDePasse != null && MotDePasse.Trim() != "")
            {
                membre.MotDePasse = MotDePasse;
                membre.ModifMotDePasse = true;
            }

            instructions.Add(famille.InstructionWrite());
            // For a member created from a push, no_membre in the membre and carte instructions is
            // replaced by NoMembre. When NoAdresse is given, no_adresses in adresses and
            // familleclient is replaced by it, so both sides share the same numbers.
            if (createMembre && IsFromPush)
            {
                ScanAndReplace(instructions, "membre,carte", "no_membre", NoMembre);
                if (NoAdresse != null && NoAdresse != "")
                {
                    ScanAndReplace(instructions, "adresses,familleclient", "no_adresses", NoAdresse);
                }
            }

            TraitmentInstruction(Context, instructions);
        }
    }
}
