/*
 * Declares two contracts. IEMExportable is for objects that write themselves to an XML string and
 * rebuild an instance from one. EMEditionElement links an edition entry to its configuration
 * parameter and to its template element.
 */
using System.Data.SqlClient;
using System.Xml.Schema;
using System.Xml.Serialization;
using VReport.Configuration;
using VReport.Constantes;
using ManagedReports.Params;

namespace ManagedReports.Elements
{
    public interface IEMExportable
    {
        string ExportToXml();
        IEMExportable ImportFromXml(string Xml);

    }
}

namespace ManagedReports.Params
{
    public interface EMEditionElement
    {
        VReport.Configuration.ElementParameter GetElement();
        ManagedReports.Elements.EMElement GetTemplateElement();
        bool Compute { get; }
    }
}
