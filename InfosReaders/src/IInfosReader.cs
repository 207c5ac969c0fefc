/*
 * Contract for types that turn themselves into display text using user parameters.
 */
using TemplateObjet.ParamsControl;

namespace InfosReaders
{
    public interface IInfosReader
    {
        string ToString(ParamsValues UserParam);
    }
}
