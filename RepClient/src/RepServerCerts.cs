/*
 * Keeps server certificates as Base64 text of their raw bytes, the form stored when the object is
 * serialized as XML. Contains compares that text exactly, and Add appends to a one-longer array
 * without checking for an existing entry, so adding a certificate twice stores it twice.
 */
using System;
using System.Security.Cryptography.X509Certificates;

using TemplateObjet;

namespace RepClient
{
    public class RepServerCerts : SerializableXml<RepServerCerts>
    {
        public string[] Certificates = new string[0];

        string GetCertificatTxt(X509Certificate2 Certificate)
        {
            return Convert.ToBase64String(Certificate.RawData);
        }

        public bool Contains(X509Certificate2 Certificate)
        {
            string Cert = GetCertificatTxt(Certificate);
            foreach (string c in Certificates)
                if (c == Cert)
                    return true;
            return false;
        }

        public void Add(X509Certificate2 Certificate)
        {
            string[] NewList = new string[Certificates.Length + 1];
            int I = 0;
            foreach (string Cert in Certificates)
                NewList[I++] = Cert;
            NewList[I] = GetCertificatTxt(Certificate);
            Certificates = NewList;
        }
    }
}
