using System;
using System.Text;
using System.Data;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;

namespace iCatalog.ExtensionInternet {
    /// <summary>
    /// Web data for one record on a remote site. Subclasses supply the table name, which builds
    /// both the local SELECT and the remote "si_" table names, and they add extra fields.
    /// </summary>
    public abstract class ExtensionInternetGeneral {
        /// <summary>
        /// Référence du site distant, ne doit pas être utilisée comme
        /// référence de l'enregistrement (il s'agit d'une clé étrangère)
        /// </summary>
        public string NoSISite = "";
        /// <summary>
        /// Référence de l'enregistrement sur le site distant, doit toujours
        /// être utilisée comme référence de l'enregistrement.
        /// </summary>
        public string NoSIReference = "";
        /// <summary>
        /// Libellé de l'enregistrement
        /// </summary>
        public string Libelle = "";
        /// <summary>
        /// Description de l'enregistrement
        /// </summary>
        public string Description = "";
        /// <summary>
        /// Numéro de séquence de la photo stockée dans la base
        /// </summary>
        public long NoSequencePhoto = 0;

        /// <summary>
        /// Obtenir le nom de la table SQL correspondant à l'Extension Internet
        /// </summary>
        public abstract string GetSqlTable();
        /// <summary>
        /// Obtenir les champs additionnels à récupérer en plus sur la requête standard
        /// </summary>
        /// <returns>Chaine vide obligatoirement si il n'y a pas de champs additionnels</returns>
        protected virtual string GetMoreSqlFieldsFromSqlQuery() { return ""; }
        /// <summary>
        /// Transforme une chaîne en article ne prenant en compte que [a-z], [0-9] et [-].
        /// Les accents sont remplacés par leur homologue non accentué. Tout autre caractère
        /// sera remplacé par un tiret [-].
        /// </summary>
        /// <param name="Propo">Chaine à transformer en SmartURL</param>
        public string SmartURLize(string Propo) {
            // Example: "  Été Chaud!" gives "ete-chaud". Accents drop as combining marks, and
            // other characters become dashes that are then collapsed and trimmed. Empty input
            // gives "", and null throws.
            StringBuilder _SmartURL = new StringBuilder();
            char MyChar;
            int CpChars;
            string Chaine;

            // Lower Case and Trim...
            string StrFormD = Propo.Normalize(NormalizationForm.FormD).ToLower().Trim();
            for(int i = 0; i < StrFormD.Length; i++) {
                MyChar = StrFormD[i];
                // After FormD decomposition, accents are separate non-spacing marks. Skipping them
                // keeps the base letter.
                if(Char.GetUnicodeCategory(MyChar) != System.Globalization.UnicodeCategory.NonSpacingMark) {
                    // Case A-Z, a-z and numbers
                    if((MyChar >= 97 && MyChar <= 122) || (MyChar >= 65 && MyChar <= 90) || (MyChar >= 48 && MyChar <= 57))
                        _SmartURL.Append(MyChar);
                    // Otherwise
                    else
                        _SmartURL.Append('-');
                }
            }

            // Delete double dash
            CpChars = 0;
            // A single Replace pass shortens "----" only to "--", so it repeats until the length
            // stops changing.
            while(_SmartURL.Length != CpChars) {
                CpChars = _SmartURL.Length;
                _SmartURL.Replace("--", "-");
            }

            // Convert to String
            Chaine = _SmartURL.ToString();
            // Contains a tiret at the beginning
            if(Chaine.StartsWith("-"))
                Chaine = Chaine.Substring(1);
            // Contains a tiret at the end
            if(Chaine.EndsWith("-"))
                Chaine = Chaine.Substring(0, Chaine.Length - 1);

            return (Chaine);
        }
        /// <summary>
        /// Obtenir la requête SQL pour récupérer les données de l'Extension Internet
        /// </summary>
        /// <param name="Reference">Référence de l'Extension Internet à récupérer</param>
        public virtual string GetSqlQuery(string Reference) {
            // The column order must match LoadFrom's ordinals 0 to 4. Extra fields must begin with
            // ", " or be empty. Quotes in Reference are doubled, and null is treated as "".
            return (String.Format("SELECT no_si_{1}, no_si_site, libelle, description, no_sequencephoto{2} FROM si_{1} WHERE no_{1} = '{0}'", (Reference ?? "").Replace("'", "''"), this.GetSqlTable(), GetMoreSqlFieldsFromSqlQuery()));
        }
        /// <summary>
        /// Lire les donnée de l'extension internet depuis un reader
        /// </summary>
        /// <param name="Reader">Reader préalablement ouvert et positionné</param>
        public virtual void LoadFrom(IDataReader Reader) {
            // Ordinal 1 is no_si_site and ordinal 0 is the record's own remote reference,
            // following the SELECT order. Every column is read as a string, and the photo sequence
            // must parse as a 64-bit integer.
            this.NoSISite = Reader.GetString(1);
            this.NoSIReference = Reader.GetString(0);
            this.Libelle = Reader.GetString(2);
            this.Description = Reader.GetString(3);
            this.NoSequencePhoto = Convert.ToInt64(Reader.GetString(4));
        }
        /// <summary>
        /// Ajoute le champ du numéro de séquence au gestionnaire des instructions
        /// </summary>
        public Field FieldAddSequencePhoto() {
            // A sequence of 0 means no photo and is sent as the "%nil%" marker, not as 0.
            if(this.NoSequencePhoto == 0)
                return (new Field("no_sequencephoto", "%nil%"));
            else
                return (new Field("no_sequencephoto", this.NoSequencePhoto));
        }
        /// <summary>
        /// Ajouter des champs à l'instruction update
        /// </summary>
        protected virtual void MoreFieldsOnUpdate(Fields Fields) { }
        /// <summary>
        /// Obtenir l'instruction de mise à jour à partir de l'extension courante
        /// </summary>
        /// <param name="RefExtended">Référence de l'extension distante</param>
        /// <param name="Other">Extension à comparer</param>
        public virtual Instruction GetInstructionUpdate(string RefExtended, ExtensionInternetGeneral Other) {
            // Les extensions locales ne comporte pas de référence d'extension distante, nous déclenchons
            // une instruction de création à la place
            if(this.NoSIReference == "")
                return (this.GetInstructionCreate(RefExtended));
            // Création des champs pour l'instruction
            Fields MyFields = new Fields();
            // Only changed base fields are added. Other must not be null.
            if(Other.Libelle != this.Libelle)
                MyFields.Add(new Field("libelle", this.Libelle));
            if(Other.Description != this.Description)
                MyFields.Add(new Field("description", this.Description));
            if(Other.NoSequencePhoto != this.NoSequencePhoto)
                MyFields.Add(this.FieldAddSequencePhoto());
            // Remplir la liste des champs à mettre à jour
            this.MoreFieldsOnUpdate(MyFields);
            // Retourner l'instruction uniquement si il y a des modifications
            // de données
            if(MyFields.Count > 0) {
                // Indiquer le numéro de référence distant
                MyFields.Add(new Field("no_" + this.GetSqlTable(), RefExtended));
                // Indiquer le site distant
                MyFields.Add(new Field("no_si_site", this.NoSISite));
                // The reference and site fields are appended after the Count check, so on their
                // own they never trigger an update. The record is addressed by NoSIReference.
                return (new InstructionUpdate("si_" + this.GetSqlTable(), MyFields, this.NoSIReference));
            }
            // Null means nothing changed and no instruction is sent.
            return (null);
        }
        /// <summary>
        /// Ajoute les champs à l'instruction de création
        /// </summary>
        protected virtual void MoreFieldsOnCreate(Fields Fields) { }
        /// <summary>
        /// Obtenir l'instruction de création à partir de l'extension courante
        /// </summary>
        /// <param name="RefExtended">Référence de l'extension distante</param>
        public virtual Instruction GetInstructionCreate(string RefExtended) {
            // Every field is sent, including the photo marker from FieldAddSequencePhoto.
            Fields MyFields = new Fields();
            MyFields.Add(new Field[] { new Field("libelle", this.Libelle), 
                                       new Field("description", this.Description),
                                       this.FieldAddSequencePhoto(),
                                       new Field("no_si_site", this.NoSISite),
                                       new Field("no_" + this.GetSqlTable(), RefExtended) 
                 
            });
            this.MoreFieldsOnCreate(MyFields);
            // The instruction type used here is InstInsToUpdate, not a plain insert.
            return (new InstInsToUpdate("si_" + this.GetSqlTable(), MyFields));
        }
        /// <summary>
        /// Obtenir l'instruction de supression d'un [Undelete] à partir de l'extension courante
        /// </summary>
        public virtual InstructionQuarantaine GetInstructionUndelete() {
            // A record never sent remotely has no reference, so there is nothing to restore and
            // the result is null.
            if(this.NoSIReference == "")
                return (null);
            return (new InstructionQuarantaine("si_" + this.GetSqlTable(), this.NoSIReference, TypeQuarantaine.Disable));
        }
        /// <summary>
        /// Obtenir l'instruction de supression d'un [delete] à partir de l'extension courante
        /// </summary>
        public virtual InstructionQuarantaine GetInstructionDelete() {
            // Without a remote reference there is nothing to delete remotely, and null is
            // returned.
            if(this.NoSIReference == "")
                return (null);
            return (new InstructionQuarantaine("si_" + this.GetSqlTable(), this.NoSIReference, TypeQuarantaine.Enable));
        }
    }

    /// <summary>
    /// Adds a summary column, which is read by name rather than by position.
    /// </summary>
    public abstract class ExtensionInternetWithSummary : ExtensionInternetGeneral {
        public string Summary = "";

        /// <summary>
        /// The leading ", " is required by the format in GetSqlQuery.
        /// </summary>
        protected override string GetMoreSqlFieldsFromSqlQuery() { return (", summary"); }
        public override void LoadFrom(IDataReader Reader) {
            base.LoadFrom(Reader);
            this.Summary = Reader.GetString(Reader.GetOrdinal("summary"));
        }
        protected override void MoreFieldsOnCreate(Fields Fields) {
            // The summary is always stored in lower case.
            Fields.Add(new Field("summary", this.Summary.ToLower()));
        }
        protected override void MoreFieldsOnUpdate(Fields Fields) {
            // Always adds the summary, changed or not. Any subclass update therefore carries at
            // least one field and always yields an instruction.
            Fields.Add(new Field("summary", this.Summary.ToLower()));
        }
    }

    /// <summary>
    /// A department, stored in the "rayon" table and its remote "si_rayon" table.
    /// </summary>
    public class ExtensionInternetRayon : ExtensionInternetWithSummary {
        /// <summary>
        /// Ordre utilisé par iCatalog pour positionner le rayon sur l'interface graphique
        /// </summary>
        public int Ordre = 0;
        /// <summary>
        /// La SmartURL est un résumé du libelle du rayon
        /// </summary>
        public string SmartURL = "";

        public override string GetSqlTable() { return ("rayon"); }
        /// <summary>
        /// Appended after ", summary", so a subclass must keep calling the base method.
        /// </summary>
        protected override string GetMoreSqlFieldsFromSqlQuery() { return ((base.GetMoreSqlFieldsFromSqlQuery()) + ", ordre, smart_url"); }
        public override void LoadFrom(IDataReader Reader) {
            base.LoadFrom(Reader);
            // Ordre is read as an Int32, so the column must hold an integer.
            this.Ordre = Reader.GetInt32(Reader.GetOrdinal("ordre"));
            this.SmartURL = Reader.GetString(Reader.GetOrdinal("smart_url"));
        }
        protected override void MoreFieldsOnCreate(Fields Fields) {
            base.MoreFieldsOnCreate(Fields);

            Fields.Add(new Field("ordre", this.Ordre));
            // The stored SmartURL is normalised with SmartURLize before it is sent.
            Fields.Add(new Field("smart_url", this.SmartURLize(this.SmartURL)));
        }
        protected override void MoreFieldsOnUpdate(Fields Fields) {
            // The summary, order and SmartURL are added on every update, so a department update is
            // never skipped.
            base.MoreFieldsOnUpdate(Fields);
            // Il existe une opération de mise à jour pour toutes les SmartURL qui
            // n'en contiennent pas (avant 5575, les SmartURL n'étaient pas renseignés
            // pour les rayons)
            Fields.Add(new Field("ordre", this.Ordre));
            // The SmartURL is sent on every update, not only when it changed.
            Fields.Add(new Field("smart_url", this.SmartURLize(this.SmartURL)));
        }
    }
}
