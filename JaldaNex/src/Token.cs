/*
 * Wraps an OriginalToken with a State plus NoMagasin and CodeCaisse values, and round-trips them
 * through a token XML element.
 */
using System;
using System.Xml;

namespace JaldaNex
{
    public sealed class Token
    {
		// Jeton original
        public readonly OriginalToken OriginalToken;

        public TokenState State = TokenState.Available;

        public string NoMagasin = "";
        public string NoInterne = "";
        
        public int CodeCaisse;

        public Token(OriginalToken Original)
        {
            OriginalToken = Original;
        }

        public string SaveToXml()
        {
            string retval = "<token>" + OriginalToken.ToString() + "<state>" + State.ToString() + "</state><idmag>"
                            + NoMagasin + "</idmag><idcaisse>" + CodeCaisse + "</idcaisse></token>";

            return retval;
        }

        public static Token LoadFromXml(String StrNode)
        {
            var rxml = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities that the
            // input references.
            rxml.XmlResolver = null;
            rxml.LoadXml(StrNode);
            // The token element must be the document's first node. A leading XML declaration would
            // take that place and fail the name check.
            return LoadFromXml(rxml.FirstChild);
        }

        public static Token LoadFromXml(XmlNode node)
        {
            if (node.LocalName != "token") throw new ArgumentException();

            // The Token exists only after the orgtoken child is read, so state, idmag and idcaisse
            // must come after it. The result stays null when there is no orgtoken child.
            Token retval = null;

            foreach (XmlNode node2 in node.ChildNodes)
            {
                switch (node2.LocalName)
                {
                    case "state": retval.State = (TokenState)Enum.Parse(typeof(TokenState), node2.InnerText); break;
                    case "idmag": retval.NoMagasin = node2.InnerText; break;
                    case "idcaisse": retval.CodeCaisse = Convert.ToInt32(node2.InnerText); break;
                    case "orgtoken": retval = new Token(OriginalToken.LoadFromXml(node2)); break;
                }
            }

            return retval;
        }
    }
}
