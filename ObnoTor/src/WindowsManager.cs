using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

namespace ObnoTor
{
    public class WindowsManager : IEnumerable<Form>
    {
        public static WindowsManager Manager = new WindowsManager();

        private static readonly char[] CharSpliter = new char[] { '.' };

        private Form _main_window;
        public Form MainWindow { get { return _main_window; } }
        /// <summary>
        /// Liste de toutes les fenêtres
        /// </summary>
        List<Form> _windows = new List<Form>();
        // Indique au thread frère d'activer les fenêtres pour cette clef si il le peut
        string ActivationKey = "";
        // Evenement levé lors de l'ouverture d'une fenêtre
        public event WindowsManagerStdEventHandler WindowOpened;
        // Evenement levé lors de la fermeture d'une fenêtre
        public event WindowsManagerStdEventHandler WindowClosed;


        /// <summary>
        /// Permet de rechercher une fenêtre lors de l'ouverture si elle ne doit pas être "dupliquée"
        /// </summary>
        /// <param name="SearchedType">Type recherché</param>
        /// <returns>Fenêtre déjà ouverte si cela existe, Null ou String.Empty si il n'en existe pas</returns>
        public Form[] this[Type SearchedType]
        {
            get
            {
                return Search(SearchedType);
            }
        }

        /// <summary>
        /// Takes the same lock as the list so that a concurrent Suspend, Resume or Close sees a
        /// consistent main window.
        /// </summary>
        public void SetMainWindow(Form Window)
        {
            lock (_windows)
            {
                _main_window = Window;
            }
        }

        /// <summary>
        /// Permet de rechercher une fenêtre lors de l'ouverture si elle ne doit pas être "dupliquée"
        /// </summary>
        /// <param name="QualifiedName">Nom de la fenêtre à rechercher, exemple : ObnoTor.TesForm.Fenetre1@ObnoTor</param>
        /// <returns>Fenêtre déjà ouverte si cela existe, Null ou String.Empty si il n'en existe pas</returns>
        public Form[] Search(string QualifiedName)
        {
            lock (_windows)
            {
                ArrayList withQualifiedName = new ArrayList();
                foreach (var Window in _windows)
                    if (Window.GetType().FullName == QualifiedName || Window.GetType().AssemblyQualifiedName == QualifiedName)
                        withQualifiedName.Add(Window);

                // Returns an empty array, never null, when no window matches, so callers can test
                // Length directly.
                if (withQualifiedName.Count > 0)
                    return withQualifiedName.ToArray(typeof(Form)) as Form[];

                return new Form[0];
            }
        }

        /// <summary>
        /// Permet de rechercher une fenêtre lors de l'ouverture si elle ne doit pas être "dupliquée"
        /// </summary>
        /// <param name="TypeWindow">Type de la fenêtre à rechercher</param>
        /// <returns>Fenêtre déjà ouverte si cela existe, Null ou String.Empty si il n'en existe pas</returns>
        public Form[] Search(Type TypeWindow)
        {
            lock (_windows)
            {
                ArrayList withQualifiedName = new ArrayList();
                foreach (var Window in _windows)
                    if (Window.GetType() == TypeWindow)
                        withQualifiedName.Add(Window);

                if (withQualifiedName.Count > 0)
                    return withQualifiedName.ToArray(typeof(Form)) as Form[];

                return new Form[0];
            }
        }

        /// <summary>
        /// Permet de rechercher une fenêtre ouverte par son nom
        /// </summary>
        /// <param name="WindowsName">Nom de la fenêtre</param>
        /// <returns>Tableau des fenetres ouvertes</returns>
        public Form[] SearchByName(string WindowsName)
        {
            lock (_windows)
            {
                ArrayList withQualifiedName = new ArrayList();
                foreach (var Window in _windows)
                    if (Window.Text == WindowsName)
                        withQualifiedName.Add(Window);

                if (withQualifiedName.Count > 0)
                    return withQualifiedName.ToArray(typeof(Form)) as Form[];

                return new Form[0];
            }
        }

        public void ReloadPosForm()
        {
            // No lock
            foreach (var Window in _windows)
                if (Window is VForm)
                    (Window as VForm).LoadPosForm();
        }

        private delegate Form CreateFormTypeDelegate(Type TypeOfForm);
        private delegate Form CreateFormAssemblyDelegate(string TypeOfForm);

        private delegate Form CreateFormTypeOpenDelegate(Type TypeOfForm, Form Parent);
        private delegate Form CreateFormAssemblyOpenDelegate(string TypeOfForm, Form Parent);

        private Form CreateFormType(Type TypeOfForm) 
        {
            return Activator.CreateInstance(TypeOfForm) as Form;
        }

        private Form CreateFormAssembly(string TypeOfForm)
        {
            string AssemblyName = "";
            // The assembly name is the text before the first dot, lowercased:
            // "ObnoTor.TesForm.Fenetre1" loads assembly "obnotor" and creates type
            // "ObnoTor.TesForm.Fenetre1". Split never returns an empty array, so the first branch
            // is never taken.
            string[] fields = TypeOfForm.Split(CharSpliter);
            if (fields.Length <= 0)
                AssemblyName = TypeOfForm;
            else
                AssemblyName = fields[0].ToLower();

            // CreateInstanceAndUnwrap needs a public parameterless constructor; the result is null
            // when the created object is not a Form.
            return AppDomain.CurrentDomain.CreateInstanceAndUnwrap(AssemblyName, TypeOfForm) as Form;
        }

        /// <summary>
        /// Méthode d'ouverture de fenêtre
        /// </summary>
        /// <param name="QualifiedName">Nom de la fenêtre, exemple : ObnoTor.TesForm.Fenetre1@ObnoTor</param>
        /// <returns>Retourne la fenêtre nouvellement ouverte</returns>
        public Form Open(string QualifiedName, bool bAuthorizeDoublon)
        {
            return Open(null, QualifiedName, bAuthorizeDoublon);
        }

        public Form Open(Form Parent, string QualifiedName, bool bAuthorizeDoublon)
        {
            if (!bAuthorizeDoublon)
            {   // Contrôle si l'on peut l'autoriser
                Form[] Windows = Search(QualifiedName);
                if (Windows.Length > 0)
                {   // Il y a déjà des fenêtres ouvertes
                    if (Windows[0].InvokeRequired)
                        return Windows[0].Invoke(new CreateFormAssemblyOpenDelegate((Name, Owner) => Open(Owner, Name, false)), new object[] { QualifiedName, Parent }) as Form;
                    Windows[0].BringToFront();
                    Windows[0].Visible = true;
                    return Windows[0];
                }
            }

            // Duplicate lookup runs on the calling thread under the lock; only creation and
            // showing are marshalled to the thread that owns the main window, because forms must
            // be created and shown there. Requires SetMainWindow to have been called first, or
            // this line throws.
            if (_main_window.InvokeRequired)
            {   // Demande à exécuter le code dans le thread principal
                CreateFormAssemblyOpenDelegate d = new CreateFormAssemblyOpenDelegate(CreateFormTypeOpen);
                // Invoke blocks until the interface thread has created, shown and registered the
                // form, so the caller gets the same instance back.
                return _main_window.Invoke(d, new object[] { QualifiedName, Parent }) as Form;
            }

            var Window = CreateFormAssembly(QualifiedName);

            return Open(Parent, Window);
        }


        public Form Open(Form Parent, Type WindowType, bool bAuthorizeDoublon)
        {
            if (!bAuthorizeDoublon)
            {   // Contrôle si l'on peut l'autoriser
                Form[] Windows = Search(WindowType);
                if (Windows.Length > 0)
                {   // Il y a déjà des fenêtres ouvertes
                    if (Windows[0].InvokeRequired)
                        return Windows[0].Invoke(new CreateFormTypeOpenDelegate((Kind, Owner) => Open(Owner, Kind, false)), new object[] { WindowType, Parent }) as Form;
                    Windows[0].BringToFront();
                    Windows[0].Visible = true;
                    return Windows[0];
                }
            }

            if (_main_window.InvokeRequired)
            {   // Demande à exécuter le code dans le thread principal
                CreateFormTypeOpenDelegate d = new CreateFormTypeOpenDelegate(CreateFormTypeOpen);
                return _main_window.Invoke(d, new object[] { WindowType, Parent }) as Form;
            }

            var Window = CreateFormType(WindowType);

            return Open(Parent, Window);
        }

        /// <summary>
        /// Ouvre une fenêtre et l'ajoute à la liste des fenêtres ouvertes
        /// </summary>
        /// <param name="Window">Référence de la fenêtre de type Form</param>
        /// <returns>Retourne la fenêtre nouvellement ouverte (=fenêtre passée en argument)</returns>
        public Form Open(Form Parent, Form Window)
        {
            // Handlers are attached before Show so the Load event, raised during Show, already
            // reaches WindowOpened.
            lock (_windows)
            {
                Window.Load += new EventHandler(Window_Load);
                Window.Closing += new System.ComponentModel.CancelEventHandler(Window_Closing);
                Window.Closed += new EventHandler(Window_Closed);

                // The window is added before Show; a window closed from its own Load
                // (WindowOpened cancelled) is then removed in Window_Closed.
                _windows.Add(Window);

                if (Parent == null)
                {
                    Window.Owner = _main_window;
                    if (Window is VForm)
                        ((Window as VForm)).Show();
                    else
                        Window.Show();
                }
                else
                {
                    Window.Owner = Parent;
                    if (Window is VForm)
                        ((Window as VForm)).ShowOwned();
                    else
                        Window.Show();
                }

                return Window;
            }
        }

        /// <summary>
        /// Ouvre une fenêtre et l'ajoute à la liste des fenêtres ouvertes (utilisé uniquement en inter process)
        /// </summary>
        /// <param name="TypeOfForm">Type de la fenêtre recherchée</param>
        /// <returns>Fenêtre nouvellement ouverte</returns>
        private Form CreateFormTypeOpen(Type TypeOfForm, Form Parent)
        {
            Form ToReturn = CreateFormType(TypeOfForm);
            return Open(Parent, ToReturn);
        }

        /// <summary>
        /// Ouvre une fenêtre et l'ajoute à la liste des fenêtres ouvertes (utilisé uniquement en inter process)
        /// </summary>
        /// <param name="TypeOfForm">Type de la fenêtre recherchée</param>
        /// <returns>Fenêtre nouvellement ouverte</returns>
        private Form CreateFormTypeOpen(string TypeOfForm, Form Parent)
        {
            Form ToReturn = CreateFormAssembly(TypeOfForm);
            return Open(Parent, ToReturn);
        }

        private void Window_Load(object sender, EventArgs e)
        {
            if (WindowOpened != null)
            {
                bool Cancel = false;
                // A subscriber can veto the opening by setting Cancel; the form is then closed
                // right after loading.
                WindowOpened(sender as Form, out Cancel);
                if (Cancel)
                    (sender as Form).Close();
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (WindowClosed != null)
            {
                // Starts from the current e.Cancel so a subscriber that does not change the value
                // keeps an earlier cancellation.
                bool Cancel = e.Cancel;
                WindowClosed(sender as Form, out Cancel);
                e.Cancel = Cancel;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            lock (_windows)
            {
                // Fiche VForum numéro 28324 : Avast ne veux pas que les objets fermés ai une Form parent
                (sender as Form).Owner = null;
                // Suppression de la fenêtre
                _windows.Remove(sender as Form);
                // pour remettre le focus sur le Main window ( car sinon il retourne sur la precedente fenetre)
                _main_window.Focus();
            }
        }

        /// <summary>
        /// Méthode d'ouverture de fenêtre
        /// </summary>
        /// <param name="WindowType">Type de la fenêtre à créer</param>
        /// <returns>Retourne la fenêtre nouvellement ouverte</returns>
        public Form Open(Form Parent, Type WindowType)
        {
            return Open(Parent, WindowType, true);
        }

        /// <summary>
        /// Méthode d'ouverture de fenêtre
        /// </summary>
        /// <param name="QualifiedName">Nom de la fenêtre, exemple : ObnoTor.TesForm.Fenetre1@ObnoTor</param>
        /// <returns>Retourne la fenêtre nouvellement ouverte</returns>
        public Form Open(Form Parent, string QualifiedName)
        {
            return Open(Parent, QualifiedName, true);
        }

        /// <summary>
        /// Méthode d'ouverture de fenêtre
        /// </summary>
        /// <param name="QualifiedName">Nom de la fenêtre, exemple : ObnoTor.TesForm.Fenetre1@ObnoTor</param>
        /// <returns>Retourne la fenêtre nouvellement ouverte</returns>
        public Form Open(string QualifiedName)
        {
            return Open(null, QualifiedName, true);
        }

        /// <summary>
        /// Owned forms are handled before their owner, depth first, so a VForm that is not hidden
        /// on disconnect still has its own children hidden.
        /// </summary>
        private void ChangeActivation(Form Window, bool bActive)
        {
            foreach (Form child_window in Window.OwnedForms)
                ChangeActivation(child_window, bActive);

            // On désactive pas les fenêtres parentes
            if (Window is VForm)
            {
                // A VForm that must stay visible on disconnect is left untouched, and ForceClose
                // is set only on those that will be hidden.
                if (!(Window as VForm)._MustBeHiddenWhenDisconnect)
                    return;

                (Window as VForm).ForceClose = !bActive;
            }

            // A VFormFlottante changes visibility only while its tab form is in the _DansBaladeuse
            // state; every other form follows bActive.
            if (Window is ObnoTor.FormFlottante.VFormFlottante)
            {
                if ((Window as ObnoTor.FormFlottante.VFormFlottante)._TabForm._DansBaladeuse)
                    Window.Visible = bActive;
            }
            else
                Window.Visible = bActive;
        }

        /// <summary>
        /// Suspend toutes les fenêtres ouvertes
        /// </summary>
        /// <param name="ActivationKey">Clef d'identification avec la demande de Resume de la méthode ResumeAllWindows</param>
        public void SuspendAllWindows(string ActivationKey)
        {
            lock (_windows)
            {
                // The key is stored so that ResumeAllWindows can tell whether it matches this
                // suspension.
                this.ActivationKey = ActivationKey;

                // Only forms owned by the main window are walked; windows opened with another
                // parent are reached only through their owner's OwnedForms.
                foreach (Form child_window in _main_window.OwnedForms)
                    ChangeActivation(child_window, false);
            }
        }

        /// <summary>
        /// Active les fenêtres si et seulement si l'activation::desactivation respecte la clef pour laquelle
        /// Les fenêtres ObnoTor affichées sont demandées à fermer (VForm.ForceClose).
        /// OBLIGATOIREMENT suspendre toutes les fenêtre par la méthode SuspendAllWindows
        /// </summary>
        /// <param name="ActivationKey">Clef d'identification lors de la méthode SuspendAllWindows</param>
        public void ResumeAllWindows(string ActivationKey)
        {
            lock (_windows)
            {
                // Cette méthode n'est appelée que si la méthode SuspendAllWindows a déjà été invoquée
                if (this.ActivationKey == "")
                    return;

                if (this.ActivationKey == ActivationKey)
                {   // Activation normale
                    foreach (Form child_window in _main_window.OwnedForms)
                        ChangeActivation(child_window, true);
                } else {    // Activation suite à une perte de continuité d'affichage
                    // A different key means the suspension cannot be resumed as is: windows that
                    // are still hidden are closed instead of being shown again.
                    CloseAllDesactivatedWindows();
                }
                // The key is always cleared, so a second resume with the same key is ignored.
                this.ActivationKey = "";
            }
        }

        public void CloseAllDesactivatedWindows()
        {
            lock (_windows)
            {   // Fermeture de toutes les fenêtres non actives
                foreach (Form child_window in _main_window.OwnedForms)
                {
                    if (child_window is VForm)
                    {
                        if (!(child_window as VForm)._MustBeHiddenWhenDisconnect)
                            continue;
                        // ForceClose is set before Close so the VForm accepts closing; visible
                        // windows and VForms that must stay on disconnect are left open.
                        if (!child_window.Visible)
                            (child_window as VForm).ForceClose = true;
                    }
                    if (!child_window.Visible)
                        child_window.Close();
                }
            }
        }

#region IEnumerable<Form> Members
        /// <summary>
        /// Enumerates the live list without a lock; opening or closing a window during the
        /// enumeration makes the enumerator throw.
        /// </summary>
        public IEnumerator<Form> GetEnumerator()
        {
            return _windows.GetEnumerator();
        }

#endregion

#region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _windows.GetEnumerator();
        }
#endregion
    }
}
