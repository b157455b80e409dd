/*
 * Geocodes a postal code and/or town name into latitude and longitude by querying the Google Maps
 * geocoding XML service and reading the first location in the reply. LocaliseVille builds the
 * request URL, LocateQuery fetches it with up to four attempts, and ExtractLoc parses the XML
 * status and coordinates. An OVER_QUERY_LIMIT reply records a timestamp in a static field, which
 * blocks further lookups from every instance for at least a day. A Localisation with both
 * coordinates at zero stands for every "no result" case.
 */
using System;
using RepGestionBase;
using System.Xml;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using ralrifen_Systeme;

namespace torbeZo
{
    public class GeoLocalisation
    {
        private int retries = 0;
        /// <summary>
        /// Holds a boxed DateTime, or null when no quota block is active; being static, the block
        /// applies to all instances at once.
        /// </summary>
        private static Object overQueryLimitTime;
        private Exception _LastException;
        public string cp = "";
        public string ville = "";
        public string nomPays = "";
        public string nomPaysCourt = "";

        public GeoLocalisation(string cp, string ville, string nomPays, string nomPaysCourt)
        {
            this.cp = cp;
            this.ville = ville;
            this.nomPays = nomPays;
            this.nomPaysCourt = nomPaysCourt;
        }

        public Localisation LocaliseVille(ContexteMetier ContexteMetier)
        {
            // With no postal code and no town there is nothing to search for, so an empty
            // Localisation is returned without a request.
            if ((cp == "" && ville == "") || !ContexteMetier.UserParams.LocalComportement.AutoLocalisation)
                return new Localisation();

            if (overQueryLimitTime != null)
            {
                // Elapsed ticks are turned into a DateTime whose Day is 1 for under one day
                // elapsed; 30 hours gives Day 2, which lifts the block.
                DateTime ts = new DateTime(DateTime.Now.Ticks - ((DateTime)overQueryLimitTime).Ticks);
                if (ts.Day > 1)
                    overQueryLimitTime = null;
                else
                    return new Localisation();
            }

            // With cp "75001", ville "Paris", nomPays "France" and code "FR", the query becomes
            // address=75001+,Paris+France&region=FR&sensor=false&language=FR.
            StringBuilder addresseComplete = new StringBuilder("http://maps.google.com/maps/api/geocode/xml?address=");

            bool cpOrVille = false;
            if (cp != "")
            {
                cpOrVille = true;
                addresseComplete.Append(Uri.EscapeDataString(cp) + "+");
            }
            if (ville != "")
            {
                if (cpOrVille)
                    addresseComplete.Append(",");
                addresseComplete.Append(Uri.EscapeDataString(ville) + "+");
            }
            addresseComplete.Append(Uri.EscapeDataString(nomPays) + "&region=" + Uri.EscapeDataString(nomPaysCourt) + "&sensor=false&language=" + Uri.EscapeDataString(nomPaysCourt));

            String response = LocateQuery(addresseComplete.ToString());

            // An empty body is treated like no result rather than passed to the XML parser.
            if (response == "")
                return new Localisation();

            return ExtractLoc(response);
        }

        private String LocateQuery(String query)
        {
            // Each failure raises retries and recurses, so attempts run with retries 0 to 3; the
            // fifth call resets the counter and rethrows the last error out to the caller.
            if (retries > 3)
            {
                retries = 0;
                throw _LastException;
            }
            var httpWebResponse = default(HttpWebResponse);
            var responseStreamReader = default(StreamReader);
            try
            {
                var requestCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(query);
                httpWebRequest.Method = "GET";
                httpWebRequest.CachePolicy = requestCachePolicy;
                httpWebRequest.Timeout = 2500;
                // Pauses 100 ms before every attempt, retries included, spacing the requests sent
                // to the service.
                Thread.Sleep(100);
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                var responseStream = httpWebResponse.GetResponseStream();

                responseStreamReader = new StreamReader(responseStream, Encoding.UTF8);

                var text = responseStreamReader.ReadToEnd();
                // A success resets the counter so later lookups on this instance get their full
                // set of attempts.
                retries = 0;
                return text;
            }
            catch (Exception ex)
            {
                _LastException = ex;
                retries++;
                return LocateQuery(query);
            }
            finally
            {
                // Because the retry call sits inside the catch, this cleanup for a failed attempt
                // runs only after the nested attempts have returned or thrown.
                if (responseStreamReader != null)
                    responseStreamReader.Close();

                if (httpWebResponse != null)
                    httpWebResponse.Close();
            }
        }

        /// <summary>
        /// Any failure, including a timeout after 3 seconds or an error status that GetResponse
        /// raises, yields false.
        /// </summary>
        public static bool CheckConnexionMaps()
        {
            bool maps = true;
            var httpWebResponse = default(HttpWebResponse);

            try
            {
                var requestCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);

                var httpWebRequest = (HttpWebRequest)WebRequest.Create("http://maps.google.fr/");
                httpWebRequest.Method = "GET";
                httpWebRequest.CachePolicy = requestCachePolicy;
                httpWebRequest.Timeout = 3000;

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            }
            catch
            {
                maps = false;
            }
            finally
            {
                if (httpWebResponse != null)
                    httpWebResponse.Close();
            }
            return maps;
        }

        private Localisation ExtractLoc(string webResponse)
        {
            Localisation loc = new Localisation();
            XmlDocument xmlreponses = new XmlDocument();
            // A body that is not well-formed XML makes LoadXml throw, and that exception leaves
            // LocaliseVille.
            xmlreponses.LoadXml(webResponse);
            XmlNodeList statuts = xmlreponses.GetElementsByTagName("status");
            String statut = "";

            // If several status elements exist, the last one's text wins.
            foreach (XmlNode node in statuts)
            {
                statut = node.InnerText;
            }

            if (statut == "OK")
            {
                XmlNodeList locations = xmlreponses.GetElementsByTagName("location");
                if (locations.Count > 0)
                {
                    XmlNode location = locations[0];

                    try
                    {
                        // The first two children of the first location element are read as
                        // latitude and then longitude, parsed with the invariant culture so the
                        // dot is the decimal separator.
                        loc.lat = decimal.Parse(location.ChildNodes[0].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                        loc.lng = decimal.Parse(location.ChildNodes[1].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        loc.lat = 0;
                        loc.lng = 0;
                    }
                }
            }
            else if (statut == "OVER_QUERY_LIMIT")
            {
                // Setting retries to 3 leaves this instance a single attempt on its next failing
                // query, while the timestamp stops new lookups for a day.
                retries = 3;
                overQueryLimitTime = DateTime.Now;
            }
            return loc;
        }
    }

    /// <summary>
    /// Both fields default to zero, which callers receive when no position was found.
    /// </summary>
    public class Localisation
    {
        public decimal lat;
        public decimal lng;
    }
}
