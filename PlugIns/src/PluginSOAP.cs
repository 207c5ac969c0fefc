/*
 * Defines a directly launchable entry for SOAP modules. Launch creates the entry's plugin object
 * and runs it with a PluginSOAPEnvironment that bundles the progress object, the database
 * connection, the message, the rights, the licence and the context. PluginManager indexes these
 * entries by Name for SearchSOAPByEntryName.
 */
using System;
using JaldaNex;
using TemplateObjet;
using System.Data;

namespace PlugIns
{
    public class PluginSOAP : PluginEntry
    {
        public class PluginSOAPEnvironment
        {
            public readonly ProgressTraitment Traitment;
            public readonly IDbConnection SqlConnection;
            public readonly string SOAPMessage;
            public readonly Rights Rights;
            public readonly JaldaNex.JaldaNex Licence;
            public readonly object Context;
            /// <summary>
            /// The only writable field; all the others are fixed by the constructor.
            /// </summary>
            public string NoReturns;

            public PluginSOAPEnvironment(ProgressTraitment Traitment, IDbConnection SqlConnection, string SOAPMessage, Rights Rights, JaldaNex.JaldaNex Licence, object Context)
            {
                this.Traitment = Traitment;
                this.SqlConnection = SqlConnection;
                this.SOAPMessage = SOAPMessage;
                this.Rights = Rights;
                this.Licence = Licence;
                this.Context = Context;
            }
        }


        public override bool IsDirectLaunchable()
        {
            return true;
        }

        /// <summary>
        /// Passes a one-element rights array whose element keeps its default value.
        /// </summary>
        public PluginSOAP(string SOAPModuleName, Type SOAPObjectType) :
            base(SOAPModuleName, SOAPObjectType, new CSTRights[1])
        {
        }

        public void Launch(PluginSOAPEnvironment Args)
        {
            object o = this.CreatePluginObject();
            // A created object that is null or not IPluggable causes an ArgumentException before
            // RunPlug is called.
            if (!(o is IPluggable))
            {
                throw new ArgumentException(LoadResources.LoadPack.Translate("Le plugin n'est pas au format IPluggable : point d'entrée non trouvé !!"));
            }

            ((IPluggable)o).RunPlug(this, Args);

        }


    }
}
