using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Collections;
using System.IO;
using logger;
using TemplateObjet;


namespace RepGestionBase.Replication
{
    /// <summary>
    /// Classe qui permet de stocker les instructions elementaire
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(InstInsertLienMagic))]
    [XmlInclude(typeof(Instruction))]
    [XmlInclude(typeof(InstructionIU))]
    [XmlInclude(typeof(InstructionInsert))]
    [XmlInclude(typeof(InstructionUpdate))]
    [XmlInclude(typeof(InstructionDelete))]
    [XmlInclude(typeof(InstructionQuarantaine))]
    [XmlInclude(typeof(InstInsertMagasin))]
    [XmlInclude(typeof(InstPublishCritmod))]
    [XmlInclude(typeof(InstInsNotExist))]
    [XmlInclude(typeof(InstUpdateNoInterne))]
    [XmlInclude(typeof(InstDeleteLien))]
    [XmlInclude(typeof(InstInsLien))]
    [XmlInclude(typeof(InstructionDeleteWithCondition))]
    [XmlInclude(typeof(InstructionUpdateWithCondition))]
    [XmlInclude(typeof(InstInsToUpdate))]
    [XmlInclude(typeof(InstQuanrantaineWithCondition))]
    [XmlInclude(typeof(InstMajDetvte))]
    [XmlInclude(typeof(InstInsToLog))]
    [XmlInclude(typeof(InstInsertArticleTra))]
    [XmlInclude(typeof(InstGeneralResync))]
    [XmlInclude(typeof(InstMajClient))]
    [XmlInclude(typeof(InstMajBon))]
    [XmlInclude(typeof(InstMajCarte))]
    [XmlInclude(typeof(InstMajPAMP))]
    [XmlInclude(typeof(InstMajPrix))]
    [XmlInclude(typeof(InstMajCde))]
    [XmlInclude(typeof(InstMajInvCode))]
    [XmlInclude(typeof(InstSuppMouvement))]
    [XmlInclude(typeof(InstArticle))]
    [XmlInclude(typeof(InstCommande))]
    [XmlInclude(typeof(InstGencod))]
    [XmlInclude(typeof(RefXMLField))]
    [XmlInclude(typeof(AutoIncrementStringField))]
    [XmlInclude(typeof(UField))]
    [XmlInclude(typeof(InstMajArticle))]
    [XmlInclude(typeof(IUDetPlan))]
    [XmlInclude(typeof(InstPlantAchat))]
    [XmlInclude(typeof(GenerationInst))]
    [XmlInclude(typeof(GenPlan))]
    [XmlInclude(typeof(InstPostMail))]
    [XmlInclude(typeof(InstPrix))]
    [XmlInclude(typeof(InstMappage))]
    [XmlInclude(typeof(InstMajPrix_M))]
    [XmlInclude(typeof(InstMajPAMP_M))]
    [XmlInclude(typeof(InsCodeLienClient))]
    [XmlInclude(typeof(InstQuarantaineMasse))]
    [XmlInclude(typeof(InstDoublon))]
    [XmlInclude(typeof(InstructionUpdateMasse))]
    [XmlInclude(typeof(InstMaj))]
    [XmlInclude(typeof(InstArticleSansPrix))]
    [XmlInclude(typeof(InstMajCdeCli))]
    [XmlInclude(typeof(InstAnnulationCdeCli))]
    [XmlInclude(typeof(InstructionTache))]
    [XmlInclude(typeof(DupliqueArticle))]
    [XmlInclude(typeof(InstUpdateMagasin))]
    [XmlInclude(typeof(InstPrepaInventaire))]
    [XmlInclude(typeof(InsInsertMagic))]
    [XmlInclude(typeof(InstInsertToUpdateMagic))]
    [XmlInclude(typeof(InsUpdateMagic))]
    [XmlInclude(typeof(InsUpdateConditionMagic))]
    [XmlInclude(typeof(InstrCleanRep))]
    [XmlRoot("ArrayOfInstruction")]
    public class Instructions : CollectionBase
    {

        /// <summary>
        /// Mettre à jour le cache en cas d'ânomalie de restauration
        /// </summary>
        public static void AppeleMoiApresRestauration()
        {
            RepGestionBase.Replication.InstInsToLog.ClearBuffer();
            RepGestionBase.Replication.InstructionIU.ClearBuffer();
            RepGestionBase.Replication.InstructionInsert.ClearBuffer();
            AutoCodeBarres.ClearBuffer();
            RepGestionBase.Replication.AutoMulti.ClearBuffer();
            RepGestionBase.Replication.Instruction.ClearBuffer();
        }


        [NonSerialized]
        [XmlIgnore]
        protected internal Instruction InstructionParent;

        /// <summary>
        ///  Permet d'accèder d'accèder aux instructions dériere celle_ci se point marche que pour les instructions sql
        /// </summary>
        /// <param name="index">position de l'instruction</param>
        /// <returns>instruction demandés</returns>
        public RepGestionBase.Replication.Instruction this[int index]
        {
            get
            {
                return ((RepGestionBase.Replication.Instruction)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }
        /// <summary>
        /// Ajoute une instruction
        /// </summary>
        /// <param name="value">instruction </param>
        /// <returns>index au quel est placé l'instructions</returns>
        public int Add(RepGestionBase.Replication.Instruction value)
        {
            return List.Add(value);
        }
        /// <summary>
        /// Ajoute un tableau d'instruction
        /// </summary>
        /// <param name="value">instruction </param>

        public void Add(RepGestionBase.Replication.Instruction[] value)
        {
            foreach (RepGestionBase.Replication.Instruction Inst in value)
                List.Add(Inst);
        }


        /// <summary>
        /// Ajoute un tableau d'instruction
        /// </summary>
        /// <param name="value">instruction </param>
        public void Add(RepGestionBase.Replication.Instructions value)
        {
            foreach (Instruction Inst in value)
                List.Add(Inst);
        }

        /// <summary>
        /// Recherche une instruction dans la liste et retourne sa position
        /// </summary>
        /// <param name="value">instruction</param>
        /// <returns>position de l'instruction ou -1 si elle n'éxiste pas</returns>
        public int IndexOf(RepGestionBase.Replication.Instruction value)
        {
            return List.IndexOf(value);
        }


        /// <summary>
        /// Insère d'une instruction dans la liste instruction à une position donnée
        /// </summary>
        /// <param name="index">position</param>
        /// <param name="value">instruction</param>
        public void Insert(int index, RepGestionBase.Replication.Instruction value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Supprime une instruction
        /// </summary>
        /// <param name="value">instruction </param>

        public void Remove(RepGestionBase.Replication.Instruction value)
        {
            List.Remove(value);
        }
        /// <summary>
        /// Permet de savoir si une instruction est contenue dans la collection
        /// </summary>
        /// <param name="value">instruction à tester</param>
        /// <returns>vrai si existe </returns>
        public bool Contains(RepGestionBase.Replication.Instruction value)
        {
            return List.Contains(value);
        }

        protected override void OnInsertComplete(int index, Object value)
        {
            (value as RepGestionBase.Replication.Instruction).Parent = this;
            base.OnInsertComplete(index, value);
        }
        protected override void OnInsert(int index, Object value)
        {
            if (!(value is RepGestionBase.Replication.Instruction))
                throw new ArgumentException("value must be of type Instruction.", "value");
        }

        protected override void OnRemove(int index, Object value)
        {
            if (!(value is RepGestionBase.Replication.Instruction))
                throw new ArgumentException("value must be of type Instruction.", "value");
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (!(newValue is RepGestionBase.Replication.Instruction))
                throw new ArgumentException("newValue must be of type Instruction.", "newValue");
        }

        protected override void OnValidate(Object value)
        {
            if (value.GetType() != typeof(RepGestionBase.Replication.Instruction) &&
                !(value is RepGestionBase.Replication.Instruction))
                throw new ArgumentException("value must be of type Instruction.");
        }

        /// <summary>
        /// Permet de convertire une collection d'instruction en Xml
        /// </summary>
        /// <param name="s">Flux sur le quel doit s'effectuer la serialisation</param>
        public void SaveAsXML(Stream s)
        {
            System.Xml.XmlTextWriter XmlWriter = new System.Xml.XmlTextWriter(s, Encoding.UTF8);
            XmlWriter.Indentation = 0;
            XmlSerializer SerializerClass = new XmlSerializer(this.GetType());
            SerializerClass.Serialize(XmlWriter, this);
        }

        /// <summary>
        /// Permet de convertire une collection d'instruction en Xml
        /// </summary>
        /// <param name="s">Flux sur le quel doit s'effectuer la serialisation</param>
        public void SaveAsXML(TextWriter s)
        {
            System.Xml.XmlTextWriter XmlWriter = new System.Xml.XmlTextWriter(s);
            XmlWriter.Indentation = 0;
            XmlSerializer SerializerClass = new XmlSerializer(this.GetType());
            SerializerClass.Serialize(XmlWriter, this);
        }


        /// <summary>
        /// Permet de charger une collection d'instruction à partir d'un flux xml 
        /// </summary>
        /// <param name="s">Flux sur le quel doit s'effectuer la deserialisation</param>
        /// <returns>Collection d'instruction</returns>
        public static Instructions LoadFromXML(Stream s)
        {
            return LoadFromXML(s, typeof(Instructions));
        }

        /// <summary>
        /// Permet de charger une collection d'instruction à partir d'un flux xml 
        /// </summary>
        /// <param name="s">Flux sur le quel doit s'effectuer la deserialisation</param>
        /// <returns>Collection d'instruction</returns>
        public static Instructions LoadFromXML(TextReader s)
        {
            return LoadFromXML(s, typeof(Instructions));
        }

        protected static Instructions LoadFromXML(Stream s, Type t)
        {
            XmlSerializer XmlReader = new XmlSerializer(t);
            try
            {
                return (Instructions)XmlReader.Deserialize(s);
            }
            catch
            {
                return null;
            }
        }

        protected static Instructions LoadFromXML(TextReader s, Type t)
        {
            XmlSerializer XmlReader = new XmlSerializer(t);
            try
            {
                return (Instructions)XmlReader.Deserialize(s);
            }
            catch
            {
                return null;
            }
        }

        protected static Instructions LoadFromXMLWithError(TextReader s, Type t)
        {
            XmlSerializer XmlReader = new XmlSerializer(t);

            return (Instructions)XmlReader.Deserialize(s);

        }

        /// <summary>
        /// Convertir une chaine XML en collection d'instructions
        /// </summary>
        /// <param name="DonneeXml">Chaine XML</param>
        /// <returns>collection d'instructions</returns>
        public static Instructions LoadFromXML(string DonneeXml)
        {
            Instructions Insts = LoadFromXML(new StringReader(DonneeXml));

            if (Insts == null)
            {
                Insts = LoadFromXML(new StringReader(DonneeXml), typeof(OldInstructions));
            }

            return Insts;
        }

        /// <summary>
        /// Convertir une chaine XML en collection d'instructions
        /// </summary>
        /// <param name="DonneeXml">Chaine XML</param>
        /// <returns>collection d'instructions</returns>
        public static Instructions LoadFromXMLWithError(string DonneeXml)
        {
            Instructions Insts = LoadFromXML(new StringReader(DonneeXml));

            if (Insts == null)
            {
                Insts = LoadFromXML(new StringReader(DonneeXml), typeof(OldInstructions));
            }

            if (Insts == null)
            {
                Insts = LoadFromXMLWithError(new StringReader(DonneeXml), typeof(Instructions));
            }

            return Insts;
        }


        /// <summary>
        /// Convertir une collection d'instruction en chaine XML
        /// </summary>
        /// <returns></returns>
        public string ToXml()
        {
            StringWriter Str = new StringWriter();
            this.SaveAsXML(Str);
            return Str.ToString();
        }
        public bool IsSame(Instructions Other)
        {
            return AutoObject.StaticCompareTo(this, Other) == 0;
        }

    }

    /// <summary>
    /// Classe qui permet de stocker les instructions elementaire
    /// </summary>
    /// 

    [Serializable]
    [XmlInclude(typeof(InstMajClient))]
    [XmlInclude(typeof(InstSuppMouvement))]
    [XmlInclude(typeof(InstArticle))]
    [XmlInclude(typeof(InstMajPrix))]
    [XmlInclude(typeof(Instruction))]
    [XmlInclude(typeof(InstructionIU))]
    [XmlInclude(typeof(InstructionInsert))]
    [XmlInclude(typeof(InstructionUpdate))]
    [XmlInclude(typeof(InstructionDelete))]
    [XmlInclude(typeof(InstructionQuarantaine))]
    [XmlInclude(typeof(InstInsertMagasin))]
    [XmlInclude(typeof(InstPublishCritmod))]
    [XmlInclude(typeof(InstInsNotExist))]
    [XmlInclude(typeof(InstUpdateNoInterne))]
    [XmlInclude(typeof(InstInsLien))]
    [XmlInclude(typeof(InstDeleteLien))]
    [XmlInclude(typeof(InstructionDeleteWithCondition))]
    [XmlInclude(typeof(InstructionUpdateWithCondition))]
    [XmlInclude(typeof(InstInsToUpdate))]
    [XmlInclude(typeof(InstQuanrantaineWithCondition))]
    [XmlInclude(typeof(InstMajDetvte))]
    [XmlInclude(typeof(InstInsToLog))]
    [XmlInclude(typeof(InstInsertArticleTra))]
    [XmlInclude(typeof(InstGeneralResync))]
    [XmlInclude(typeof(InstMajBon))]
    [XmlInclude(typeof(InstMajCarte))]
    [XmlInclude(typeof(InstMajPAMP))]
    [XmlInclude(typeof(InstPostMail))]
    [XmlInclude(typeof(InstMajCde))]
    [XmlInclude(typeof(InstMajInvCode))]
    [XmlInclude(typeof(InstCommande))]
    [XmlInclude(typeof(InstGencod))]
    [XmlInclude(typeof(RefXMLField))]
    [XmlInclude(typeof(UField))]
    [XmlInclude(typeof(InstMappage))]
    [XmlInclude(typeof(IUDetPlan))]
    [XmlInclude(typeof(InstPlantAchat))]
    [XmlInclude(typeof(GenerationInst))]
    [XmlInclude(typeof(InstMajArticle))]
    [XmlInclude(typeof(InstPrix))]
    [XmlInclude(typeof(GenPlan))]
    [XmlRoot("ArrayOfInstruction1")]
    public class OldInstructions : Instructions
    {
        [Obsolete("Ne pas utiliser cette version de Instructions !")]
        public OldInstructions() { }
    }
}
