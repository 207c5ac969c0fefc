/*
 * Geocodes a postcode and city into a latitude and longitude by sending an HTTP GET to a geocoding
 * service and reading its XML answer. LocaliseVille builds the query URL from the four fields.
 * LocateQuery fetches the body, retrying failed attempts. ExtractLoc reads the status and the
 * first location element. An OVER_QUERY_LIMIT status stores the current time in a static field
 * shared by every instance, and for the next day LocaliseVille returns an empty Localisation
 * without calling the service.
 */
using System;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Threading;

namespace norteRo.GeoLocalisation
{
    /// <summary>
    /// The wrapper class for locating using Google Maps API
    /// </summary>
    public class GeoLocalisation
    {
        public string cp = "";
        public string ville = "";
        public string nomPays = "";
        public string nomPaysCourt = "";
        /// <summary>
        /// Counts consecutive failed attempts made by LocateQuery on this instance. It is reset to
        /// 0 on success or when it passes 3.
        /// </summary>
        private int retries = 0;
        /// <summary>
        /// Holds the time of the last OVER_QUERY_LIMIT answer, boxed as object so that null means
        /// no pause is running. It is static, so one instance hitting the limit pauses all of them.
        /// </summary>
        static object overQueryLimitTime = null;

        /// <summary>
        /// Address of the geocoding service that answers the geocode XML (setting: another server
        /// can be named here, such as the stand-in of stubs/GeocodeServer).
        /// </summary>
        public static string AdresseService = "http://maps.google.com/maps/api/geocode/xml";

        /// <summary>
        /// Constructor
        /// </summary>
        public GeoLocalisation(string cp, string ville, string nomPays, string nomPaysCourt)
        {
            this.cp = cp;
            this.ville = ville;
            this.nomPays = nomPays;
            this.nomPaysCourt = nomPaysCourt;
        }
        #region Google Maps API
        /// <summary>
        /// Locates the defined address using Google Maps API
        /// </summary>
        public Localisation LocaliseVille()
        {
            // With neither a postcode nor a city there is nothing to locate, so no request is sent
            // and lat and lng stay at 0.
            if( cp=="" && ville=="")
                return new Localisation();

            if (overQueryLimitTime != null)
            {
                DateTime current = DateTime.Now;
                DateTime tt = (DateTime)overQueryLimitTime;
                // This is the time elapsed since the limit was hit. diff.Days stays under 1 until
                // a full 24 hours have passed, so a gap of 23h59 still blocks the lookup.
                TimeSpan diff = new TimeSpan(current.Ticks - tt.Ticks);

                if (diff.Days < 1)
                    return new Localisation();
                else
                    overQueryLimitTime = null;
            }
            // Builds, for example, "...address=75001+,Paris+France&region=fr...": the postcode and
            // city are each followed by '+', with a comma between them.
            StringBuilder strBuilder = new System.Text.StringBuilder(AdresseService + "?address=");

            bool cpExist = false;
            if (cp != "")
            {
                cpExist = true;
                strBuilder.Append(cp + "+");
            }
            if (ville != "")
            {
                if(cpExist)
                    strBuilder.Append(",");
                strBuilder.Append(ville + "+");
            }
            strBuilder.Append(nomPays + "&region=" + nomPaysCourt + "&sensor=false&langage=" + nomPaysCourt);

            // LocateQuery returns an empty string once all its attempts have failed.
            string webResponse = LocateQuery(strBuilder.ToString());

            if (webResponse == "") return new Localisation();

            Localisation loc = ExtractLoc(webResponse);

            return loc;
        }

        private string LocateQuery(string query)
        {
            // A failed attempt with retries at 3 raises it to 4, and the next call returns here. A
            // query therefore gets four attempts (retries 0, 1, 2 and 3) before "" is returned.
            if (retries > 3)
            {
                retries = 0;
                return "";
            }

            
            HttpWebResponse webResp = null;
            StreamReader stream = null;
            try
            {
                // NoCacheNoStore makes each attempt reach the server instead of reusing a cached
                // answer.
                HttpRequestCachePolicy requestPolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                HttpWebRequest req = null;
                req = (HttpWebRequest)WebRequest.Create(query);

                req.Method = "GET";
                req.CachePolicy = requestPolicy;
                req.Timeout = 2500;

                // Waits 100 ms before every attempt, retries included, on top of the 2.5 s
                // timeout.
                Thread.Sleep(100);

                webResp = (HttpWebResponse)req.GetResponse();

                Stream respStream = Stream.Null;

                respStream = webResp.GetResponseStream();

                stream = StreamReader.Null;
                stream = new StreamReader(respStream, Encoding.UTF8);

                string output = stream.ReadToEnd();

                // A success resets the counter so the next query starts with its full number of
                // attempts.
                retries = 0;

                return output;
            }
            catch
            {
                // Any exception counts as a failure: a timeout, or an error status that
                // GetResponse throws as a WebException. The same URL is then retried recursively.
                // This attempt's reader and response are closed in finally once the recursive call
                // returns.
                retries++;
                return LocateQuery(query);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (webResp != null)
                    webResp.Close();
            }
        }
        #endregion

        /// <summary>
        /// Returns true when a GET to the bare service address gets any non-error response within 3
        /// seconds. Any exception, including an error status, gives false.
        /// </summary>
        public static bool CheckConnexionMaps()
        {
            bool isConnected = true;
            HttpWebResponse webResp = null;

            try
            {
                HttpRequestCachePolicy requestPolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                HttpWebRequest req = null;
                req = (HttpWebRequest)WebRequest.Create(AdresseService);

                req.Method = "GET";
                req.CachePolicy = requestPolicy;
                req.Timeout = 3000;

                webResp = (HttpWebResponse)req.GetResponse();
            }
            catch
            {
                isConnected = false;
            }
            finally
            {
                if (webResp != null)
                    webResp.Close();
            }
            return isConnected;
        }

        private Localisation ExtractLoc(string webResponse)
        {

            Localisation loc = new Localisation();
            XmlDocument xml = new XmlDocument();
            // With no resolver, loading does not fetch any external resource named in the XML.
            xml.XmlResolver = null;
            // Malformed XML throws here, and the exception propagates out of LocaliseVille.
            xml.LoadXml(webResponse);

            XmlNodeList xnList = xml.GetElementsByTagName("status");
            string status = "";
            // If several status elements exist, the last one read wins.
            foreach (XmlNode node in xnList)
            {
                status = node.InnerText;
            }

            if (status == "OK")
            {
                XmlNodeList resultNodes = xml.GetElementsByTagName("location");

                // Only the first location element is used, and its first two children are read as
                // lat and then lng.
                if (resultNodes.Count > 0)
                {
                    XmlNode node = resultNodes[0];

                    try
                    {
                        // Invariant culture makes "48.85" parse the same whatever the current
                        // culture's decimal separator is.
                        loc.lat = decimal.Parse(node.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                        loc.lng = decimal.Parse(node.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        // A missing child or an unparsable value falls back to 0,0, the same
                        // result as "not found".
                        loc.lat = new decimal(0);
                        loc.lng = new decimal(0);
                    }
                }
            }
            else if (status == "OVER_QUERY_LIMIT")
            {
                // Starts the one-day pause checked at the top of LocaliseVille.
                overQueryLimitTime = DateTime.Now;
            }

            return loc;
        }


    }

    /// <summary>
    /// Holds the result of a lookup. lat and lng keep the decimal default of 0 when nothing was
    /// found.
    /// </summary>
    public class Localisation
    {
        public decimal lat;
        public decimal lng;

        public Localisation()
        {
        }
    }

}
