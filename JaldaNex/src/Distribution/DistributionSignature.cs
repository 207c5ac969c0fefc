using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using LoadResources;

namespace JaldaNex.Distribution
{
    public class DistributionSignature
    {
        public static void Sign(string Filename)
        {
            Sign(Filename, null);
        }

        public static void Sign(string Filename, RSACryptoServiceProvider PrivateKey)
        {
            if (PrivateKey == null)
            {
                if (JaldaNex.ZALVARENPrivateKey == null)
                    throw new ArgumentException(LoadPack.Translate("La clé privée principale est introuvable !"));
                PrivateKey = JaldaNex.ZALVARENPrivateKey;
            }

            // Create the document and load it 
            var doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(Filename);

            // Create a SignedXml object.
            var signedXml = new SignedXml(doc);

            // Add the key to the SignedXml document.
            signedXml.SigningKey = PrivateKey;

            // Create a reference to be signed and add it to the SignedXml object.
            var reference = new Reference();
            reference.Uri = "";

            var env = new XmlDsigEnvelopedSignatureTransform();
            reference.AddTransform(env);

            signedXml.AddReference(reference);

            // Compute the signature.
            signedXml.ComputeSignature();

            // Get the XML representation of the signature and save
            // it to an XmlElement object.
            var xmlDigitalSignature = signedXml.GetXml();

            foreach (XmlNode node in doc.DocumentElement)
            {
                // suppression des enregistrements existants
                XmlNode nodeToDel = node;
                while (nodeToDel != null && nodeToDel.LocalName == "Signature")
                {
                    XmlNode NextNodeToDel = nodeToDel;
                    nodeToDel = nodeToDel.NextSibling;
                    doc.DocumentElement.RemoveChild(NextNodeToDel);
                }
            }

            // Append the element to the XML document.
            doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
            doc.Save(Filename);
        }
    }
}
