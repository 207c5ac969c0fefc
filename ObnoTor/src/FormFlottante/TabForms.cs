using System.Collections;
using System.Collections.Generic;

namespace ObnoTor.FormFlottante
{
    /// <summary>
    /// TabForm pages of a ConteneurTabForm. Adding a TabForm hands it its container, which hooks
    /// it to the window: at the window's load it docks into a tab or floats.
    /// </summary>
    public class TabForms : IEnumerable<TabForm>
    {
        private readonly ConteneurTabForm _Conteneur;
        private readonly List<TabForm> _Liste = new List<TabForm>();

        public TabForms(ConteneurTabForm Conteneur)
        {
            _Conteneur = Conteneur;
        }

        public void Add(TabForm TabForm)
        {
            _Liste.Add(TabForm);
            TabForm.ConteneurTabForm = _Conteneur;
        }

        public void Remove(TabForm TabForm)
        {
            _Liste.Remove(TabForm);
        }

        public IEnumerator<TabForm> GetEnumerator()
        {
            return _Liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Liste.GetEnumerator();
        }
    }
}
