/*
 * Declares an interface marked Obsolete, so any use draws a compiler warning. It exposes a
 * settable decimal Rg, a quarantine setting and a read-only Instruction.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepCommon;
using System;

namespace torbeZo
{
    [Obsolete]
    public interface IModReg
    {
        Decimal Rg
        {
            get;
            set;
        }

        TypeQuarantaine Quarantaine
        {
            get;
            set;
        }

        Instruction Instruction
        {
            get;
        }
    }
}
