namespace RepCommon
{
    /// <summary>Quarantine state of a regulation mode.</summary>
    public class TypeQuarantaine
    {
    }
}

namespace RepGestionBase.Replication
{
    /// <summary>An instruction to replicate.</summary>
    public class Instruction
    {
    }

    /// <summary>A list of instructions to replicate.</summary>
    public class Instructions
    {
    }
}

namespace RepGestionBase.Metier
{
    /// <summary>A sale (debit) being made.</summary>
    public class MetierDebit
    {
    }
}

namespace Parametre.Util
{
    /// <summary>Options of a loyalty card.</summary>
    public class TOptionCarte
    {
    }
}
