/*
 * Declares four enums for loyalty-card settings. Each member carries a DescriptionAttribute whose
 * French text can serve as its display label. Explicit numeric values pin each member's integer
 * value.
 */
using System.ComponentModel;

namespace torbeZo
{
    /// <summary>
    /// Aucune is 0, so a Validite field that was never assigned means no time limit.
    /// </summary>
    public enum Validite
    {
        [Description("Aucune limite dans le temps")]
        Aucune = 0,
        [Description("Relative à la date de création de vente")] 
        RelativeCreation = 1, 
        [Description("Prolonger la date de validité à chaque vente")]
        RelativeVente = 2, 
        [Description("Date précise dans l'année")]
        Fix = 3 
    }

    public enum TypeChAuto
    {
        [Description("Aucun")]
        Aucun = 0,
        [Description("Montant fixe")]
        Montant = 1,
        [Description("Pourcentage du débit en cours")]
        PourcentageDebit = 2,
        /// <summary>
        /// SelonArticle keeps value 3 although its description marks it unsupported, so
        /// PourcentageProchainDebit stays at 4.
        /// </summary>
        [Description("(Cette option n'est plus supportée) Selon les articles achetés")]
        SelonArticle = 3,
        [Description("Pourcentage du prochain débit")]
        PourcentageProchainDebit = 4,
    }

    public enum PluginFID
    {
        [Description("Standard")]
        Standard = 0
        , [Description("Carte Progressive")]
        FidCarteProgressive = 1,
    }

    public enum TypeCarte
    {
        /// <summary>
        /// Aucune is 0, so a default TypeCarte means no card type.
        /// </summary>
        [Description("Aucune")]
        Aucune = 0,
        [Description("Carte de fidélité")]
        CarteFidelite = 1,
        [Description("Carte à points")]
        CartePoint = 2,
        [Description("Carte avec une remise automatique en caisse")]
        CarteRemise = 3,
    }
}
