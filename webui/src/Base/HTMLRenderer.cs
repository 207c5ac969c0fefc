using System.Collections.Generic;
using System.IO;
using System.Text;
using web_ui.Controls;
using web_ui.Containers;
using web_ui.FormElements;
using web_ui.Base;
using RepCommon;
using RepGestionBase;

namespace web_ui.Base
{
    /// <summary>
    /// Un rendeur HTML. Il permet de produire du HTML à partir des éléments de l'interface.
    /// </summary>
    public class HTMLRenderer
    {
        /// <summary>
        /// Le flux dans lequel on écrit le HTML.
        /// </summary>
        private StreamWriter _Out;
        /// <summary>
        /// La session liée à l'interface.
        /// </summary>
        public readonly WSession Session;
        /// <summary>
        /// Renvoi le contexte du réplicateur.
        /// </summary>
        public readonly ContexteReplicateur Contexte;
        /// <summary>
        /// L'identation courante (pour que le code généré soit joli).
        /// </summary>
        private int _Ident = 0;
        /// <summary>
        /// La pile des formulaires en cours d'analyse.
        /// </summary>
        private Stack<WForm> _RefsCurrentForm;
        /// <summary>
        /// Le formulaire en cours d'impression.
        /// </summary>
        public WForm CurrentForm { get { if ((_RefsCurrentForm != null)&&(_RefsCurrentForm.Count>0)) { return _RefsCurrentForm.Peek();} return null; } }
        /// <summary>
        /// Le script d'init jQuery
        /// </summary>
        public readonly StringBuilder InitScript = new StringBuilder();
        /// <summary>
        /// Le script de la page
        /// </summary>
        public readonly StringBuilder Script = new StringBuilder();
        /// <summary>
        /// Initialise tous les paramètres de l'objet.
        /// </summary>
        /// <param name="Out">Le flux dans lequel écrire le HTML.</param>
        /// <param name="Session">La session liée à l'interface.</param>
        /// <param name="Request">La requête envoyée par le client.</param>
        /// <param name="Contexte">L'objet Contexte du réplicateur.</param>
        public HTMLRenderer(StreamWriter Out, WSession Session, HttpServer.HttpRequest Request, ContexteReplicateur Contexte)
        {
            this.Session = Session;
            this._Out = Out;
            // The client address is captured once here; WTextBox writes it into the page next to
            // password fields.
            RemoteAddr = Request.RemoteAddr.ToString();
            this.Contexte = Contexte;
        }
        /// <summary>
        /// Ecrit des données en tant que HTML.
        /// </summary>
        /// <param name="Chaine"></param>
        private void OutWrite(string Chaine)
        {
            // An empty string is skipped, but a null one throws, because Length is read before any
            // check.
            if (Chaine.Length == 0)
                return;
            // Both branches write the same thing, so the form on the stack does not currently
            // change the output.
            if (CurrentForm != null)
            {
                _Out.Write(Chaine);
            }
            else
                _Out.Write(Chaine);
        }
        /// <summary>
        /// Ecrit des données en tant que HTML suivies d'un retour à la ligne.
        /// </summary>
        /// <param name="Chaine"></param>
        private void OutWriteLine(string Chaine)
        {
            if (CurrentForm != null)
            {
                _Out.WriteLine(Chaine);
            }
            else
                _Out.WriteLine(Chaine);
        }
        /// <summary>
        /// Entre dans un formulaire.
        /// </summary>
        /// <param name="Form">Le formulaire concerné.</param>
        public void EnterForm(WForm Form)
        {
            // The form stack is created lazily, so CurrentForm has to handle a null stack and
            // return null.
            if (_RefsCurrentForm == null)
                _RefsCurrentForm = new Stack<WForm>();
            _RefsCurrentForm.Push(Form);
        }
        /// <summary>
        /// Sort du formulaire.
        /// </summary>
        public void ExitForm()
        {
            // Every ExitForm must match an earlier EnterForm; called first it throws, because the
            // stack is null, and called once too often it throws on an empty stack.
            _RefsCurrentForm.Pop();
        }

        /// <summary>
        ///  Ecriture des scripts 
        /// </summary>
        public void WriteScripts()
        {
            // Nothing is written when both buffers are empty, so pages without scripts get no
            // empty script tag.
            if(InitScript.Length > 0 || Script.Length > 0)
            {
                Open("script","","type='text/javascript'");
                try
                {
                    // The CDATA markers sit behind // so that HTML parsers skip them as comments
                    // while XHTML parsers treat the script as character data.
                    WriteLine("//<![CDATA[");
                    if (InitScript.Length > 0)
                    {
                        // The init code is wrapped in the jQuery ready handler so that it runs
                        // after the DOM exists; Script is written outside it and runs straight
                        // away.
                        Write("$(function(){");
                        Write(InitScript.ToString());
                        Write("});");
                    }
                    Write(Script.ToString());
                    WriteLine("//]]>");
                }
                finally
                {
                    // Both buffers are cleared even if writing fails, so a second call never
                    // repeats the scripts.
                    InitScript.Remove(0,InitScript.Length);
                    Script.Remove(0,Script.Length);
                    Close();
                }
            }
        }

        /// <summary>
        /// Génère un saut de ligne.
        /// </summary>
        public void DoSpacer()
        {
            OutWriteLine("".PadLeft(_Ident * 4, ' ') + "<div class='formSpacer'></div>");
        }
        public void DoVSpacer()
        {
            OutWriteLine("".PadLeft(_Ident * 4, ' ') + "<div class='spacer'></div>");
        }
        /// <summary>
        /// Ouvre une nouvelle balise HTML.
        /// </summary>
        /// <param name="Balise">Le nom de la balise HTML.</param>
        public void Open(string Balise)
        {
            Open(Balise,"");
        }

        /// <summary>
        /// Ouvre une nouvelle balise HTML.
        /// </summary>
        /// <param name="Balise">Le nom de la balise HTML.</param>
        public void Open(string Balise,string Classname, params string[] uriAddons)
        {
            OutWrite("".PadLeft(_Ident * 4, ' '));
            OutWrite("<");
            OutWrite(Balise);
            if(Classname != "")
            {
                OutWrite(" class='"+Classname+"'");
            }
            if (uriAddons != null)
            {
                foreach (string S in uriAddons)
                {
                    OutWrite(" ");
                    OutWrite(S);
                }
            }
            OutWriteLine(">");
            // Every Open pushes onto the tag stack and adds one indent level; the caller must pair
            // it with exactly one Close or CloseInLine.
            _Ident++;
            _Stack.Push(Balise);
        }
        /// <summary>
        /// Ouvre une nouvelle balise HTML sans faire de retour à la ligne
        /// </summary>
        /// <param name="Balise">Le nom de la balise HTML.</param>
        public void OpenInLine(string Balise, string Classname, params string[] uriAddons)
        {
            OutWrite("".PadLeft(_Ident * 4, ' '));
            OutWrite("<");
            OutWrite(Balise);
            if (Classname != "")
            {
                OutWrite(" class='" + Classname + "'");
            }
            if (uriAddons != null)
            {
                foreach (string S in uriAddons)
                {
                    OutWrite(" ");
                    OutWrite(S);
                }
            }
            OutWrite(">");
            _Ident++;
            _Stack.Push(Balise);
        }
        /// <summary>
        /// Ouvre et referme une nouvelle balise HTML.
        /// </summary>
        /// <param name="Balise">Le nom de la balise HTML.</param>
        public void OpenClose(string Balise, params string[] uriAddons)
        {
            // A self-closing tag does not touch the stack or the indent, so it needs no Close.
            // Unlike Open, it has no class parameter, so passing "" as the first addon only leaves
            // an extra space.
            OutWrite("".PadLeft(_Ident * 4, ' '));
            OutWrite("<");
            OutWrite(Balise);
            if (uriAddons != null)
            {
                foreach (string S in uriAddons)
                {
                    OutWrite(" ");
                    OutWrite(S);
                }
            }
            OutWriteLine(" />");
        }
        /// <summary>
        /// Ecrit l'intérieur d'une balise HTML.
        /// </summary>
        /// <param name="Text">Le texte à écrire.</param>
        public void Write(string Text)
        {
            OutWrite("".PadLeft(_Ident * 4, ' '));
            OutWriteLine(Text);
        }
        /// <summary>
        /// Ecrit l'intérieur d'une balise HTML sans faire de retour à la ligne à la fin du texte.
        /// </summary>
        /// <param name="Text">Le texte à écrire.</param>
        public void WriteInLine(string Text)
        {
            OutWrite(Text);
        }
        /// <summary>
        /// Ecrit l'intérieur d'une balise HTML.
        /// </summary>
        /// <param name="Text">Le texte à écrire.</param>
        public void WriteLine(string Text)
        {
            OutWrite("".PadLeft(_Ident * 4, ' '));
            OutWriteLine(Text);
        }
        /// <summary>
        /// La pile de balises HTML ouvertes.
        /// </summary>
        private Stack<string> _Stack = new Stack<string>();
        /// <summary>
        /// Ferme une balise HTML.
        /// </summary>
        public void Close()
        {
            string Balise = _Stack.Pop();
            _Ident--;
            OutWrite("".PadLeft(_Ident * 4, ' '));
            OutWrite("</");
            OutWrite(Balise);
            OutWriteLine(">");
        }
        /// <summary>
        /// Ferme une balise HTML.
        /// </summary>
        public void CloseInLine()
        {
            // No indent is written before the closing tag, so it goes on the same line as text
            // written with OpenInLine.
            string Balise = _Stack.Pop();
            _Ident--;
            OutWrite("</");
            OutWrite(Balise);
            OutWriteLine(">");
        }
        /// <summary>
        /// Renvoi l'adresse ip du client Web
        /// </summary>
      public readonly string RemoteAddr = "";
    }
}
