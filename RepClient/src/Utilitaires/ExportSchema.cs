/*
 * Data classes for an export schema. ExportSchema, which is XML-serializable through its base,
 * gathers one array for each of the ExpSchema record types, and those arrays start null. It also
 * has five boolean switches, all of which default to true.
 */
using TemplateObjet;

namespace RepClient.Utilitaires
{
    namespace ExpSchema { 
    public class ExpSchemaParamProfil {
        public string No_params_profil="";
		public string No_profil = "";
		public string Params_key = "";
		public string Params_value = "";
		/// <summary>
		/// Flag is the only non-string field and defaults to 0.
		/// </summary>
		public int Flag ;
        }
    }


    public class ExportSchema : SerializableXml<ExportSchema> {
        public ExpSchemaRep[] Services;
        public ExpSchemaSociete[] Societes;
        public ExpSchemaMagasin[] Magasins;
        public ExpSchemaProfil[] Profils;
        public ExpSchemaParamBase[] ParamsBase;
        public ExpSchema.ExpSchemaParamMagasin[] ParamsMagasin;
        public ExpSchema.ExpSchemaParamMagasinProfil[] ParamsMagasinProfil;
        public ExpSchema.ExpSchemaParamProfil[] ParamsProfil;
        public ExpSchema.ExpSchemaSequencePhoto[] SequencesPhoto;
        public ExpSchema.ExpSchemaMonnaie[] Monnaies;
        public ExpSchema.ExpSchemaGroupeMagasins[] GroupesMagasins;

        public bool traiterMagasins = true;
        public bool traiterServices = true;
        public bool traiterProfils = true;

        public bool DelProfils = true;
        public bool DelServices = true;
    }
}
