// Stand-in for the maps geocoding service (maps.google.com, maps.google.fr), a host these machines
// can't reach. It is reached as an HTTP proxy on 127.0.0.1: a geocoding request is answered from
// villes.txt (postal code;town;country;lat;lng), any other URL with an empty 200.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Maps
{
    /// <summary>The stand-in maps service.</summary>
    public static class ServeurMaps
    {
        /// <summary>Serves on 127.0.0.1 at the port given on the command line.</summary>
        public static void Main(string[] args)
        {
            Console.WriteLine("Maps stand-in on 127.0.0.1:" + Demarre(int.Parse(args[0])));
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts serving in the background.</summary>
        /// <param name="port">The port, 0 for any free one.</param>
        /// <returns>The port it listens on.</returns>
        public static int Demarre(int port)
        {
            var ecoute = new TcpListener(IPAddress.Loopback, port);
            ecoute.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = ecoute.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Repond(client));
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)ecoute.LocalEndpoint).Port;
        }

        /// <summary>Reads one proxied request, whose request line carries the absolute URL, and answers it.</summary>
        private static void Repond(TcpClient client)
        {
            using (client)
            {
                var flux = client.GetStream();
                var lecteur = new StreamReader(flux, Encoding.ASCII);
                var url = new Uri(lecteur.ReadLine().Split(' ')[1]);
                while (!string.IsNullOrEmpty(lecteur.ReadLine()))
                {
                }
                var corps = url.AbsolutePath == "/maps/api/geocode/xml" ? Geocode(url) : "";
                var octets = Encoding.UTF8.GetBytes(corps);
                var entete = "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + octets.Length + "\r\nConnection: close\r\n\r\n";
                flux.Write(Encoding.ASCII.GetBytes(entete));
                flux.Write(octets);
            }
        }

        /// <summary>Looks up the address by postal code, else by town name, and gives the geocoding XML.</summary>
        private static string Geocode(Uri url)
        {
            var address = url.Query.TrimStart('?').Split('&').Select(p => p.Split('=')).First(p => p[0] == "address")[1];
            var mots = Uri.UnescapeDataString(address.Replace('+', ' ')).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            var villes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "villes.txt")).Select(l => l.Split(';')).ToList();
            var ville = villes.FirstOrDefault(v => mots.Contains(v[0])) ?? villes.FirstOrDefault(v => mots.Contains(v[1], StringComparer.OrdinalIgnoreCase));
            if (ville == null)
                return "<GeocodeResponse><status>ZERO_RESULTS</status></GeocodeResponse>";
            return "<GeocodeResponse><status>OK</status><result><geometry><location><lat>" + ville[3] + "</lat><lng>" + ville[4] + "</lng></location></geometry></result></GeocodeResponse>";
        }
    }
}
