// The example of the libraries: checks the maps service, then locates the town given on the
// command line (postal code, town, country, short country) and prints its coordinates.
using System;
using LoadResources;
using RepGestionBase;
using torbeZo;

var contexte = new ContexteMetier();
contexte.UserParams.LocalComportement.AutoLocalisation = true;
Console.WriteLine("Service de cartes joignable : {0}".ToLString(GeoLocalisation.CheckConnexionMaps()));
var loc = new GeoLocalisation(args[0], args[1], args[2], args[3]).LocaliseVille(contexte);
Console.WriteLine("Ville localisée : latitude {0}, longitude {1}".ToLString(loc.lat, loc.lng));
