/*
 * Declares a contract for objects acting on a MetierDebit: adding to it, closing it with returned
 * Instructions, totalling card amounts and quantities, and setting gifts from a business context.
 */
using System;


using RepGestionBase;
using RepGestionBase.Metier;
using RepGestionBase.Replication;


using RepCommon;

using Parametre.Util;
using LoadResources;
using torbeZo;


namespace evroBex.Exposition
{
    public interface IFid
    {
        void AddFidelite(MetierDebit MetierDebit);
        Instructions FinFidelite(MetierDebit MetierDebit);
        /// <summary>
        /// MontantDeb and QteDeb are passed by ref, so an implementation can update the caller's
        /// running amount and quantity in place.
        /// </summary>
        void CalculTotalCarte(MetierDebit MetierDebit, ref decimal MontantDeb, ref int QteDeb, TOptionCarte OptionCarte);
        void SetCadeaux(ContexteMetier ContexteMetier, MetierDebit MetierDebit);
        Int32 MinPoint { get; }

    }

}
