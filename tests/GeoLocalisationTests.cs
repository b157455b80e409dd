using System.Net;
using System.Net.Sockets;
using Maps;
using RepGestionBase;
using torbeZo;
using Xunit;

namespace tests
{
    /// <summary>Town location against the maps stand-in; these tests change the global proxy, so they share one class and run one after another.</summary>
    public class GeoLocalisationTests
    {
        private static readonly int PortMaps = ServeurMaps.Demarre(0);

        private static ContexteMetier Contexte(bool autoLocalisation)
        {
            var contexte = new ContexteMetier();
            contexte.UserParams.LocalComportement.AutoLocalisation = autoLocalisation;
            return contexte;
        }

        /// <summary>Points the proxy at the stand-in, or at a port where nothing listens.</summary>
        private static void Proxy(bool ferme)
        {
            var port = PortMaps;
            if (ferme)
            {
                var ecoute = new TcpListener(IPAddress.Loopback, 0);
                ecoute.Start();
                port = ((IPEndPoint)ecoute.LocalEndpoint).Port;
                ecoute.Stop();
            }
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        [Theory]
        [InlineData("75001", "Paris")]
        [InlineData("", "Paris")]
        public void LocaliseUneVilleConnue(string cp, string ville)
        {
            Proxy(false);
            Assert.True(GeoLocalisation.CheckConnexionMaps());
            var loc = new GeoLocalisation(cp, ville, "France", "FR").LocaliseVille(Contexte(true));
            Assert.Equal(48.8606m, loc.lat);
            Assert.Equal(2.3376m, loc.lng);
        }

        [Fact]
        public void VilleInconnueDonneZero()
        {
            Proxy(false);
            var loc = new GeoLocalisation("99999", "Nulleville", "France", "FR").LocaliseVille(Contexte(true));
            Assert.Equal(0m, loc.lat);
            Assert.Equal(0m, loc.lng);
        }

        /// <summary>The proxy points at a closed port, so any request would end in an error.</summary>
        [Fact]
        public void SansAdresseOuSansAutoLocalisationAucuneRequete()
        {
            Proxy(true);
            Assert.Equal(0m, new GeoLocalisation("", "", "France", "FR").LocaliseVille(Contexte(true)).lat);
            Assert.Equal(0m, new GeoLocalisation("75001", "Paris", "France", "FR").LocaliseVille(Contexte(false)).lat);
        }

        [Fact]
        public void ServiceInjoignableRelanceLErreur()
        {
            Proxy(true);
            Assert.Throws<WebException>(() => new GeoLocalisation("75001", "Paris", "France", "FR").LocaliseVille(Contexte(true)));
            Assert.False(GeoLocalisation.CheckConnexionMaps());
        }
    }
}
