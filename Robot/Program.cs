// The task robot, started by the system's scheduler: runs the grand total task on the database
// given on the command line and writes the notice it gives.
using System;
using evroBex;
using RepGestionBase.Replication;

using (var ctx = new ContexteReplicateur(args[0]))
{
    Console.WriteLine(new TacheCronArgsGrandTotalPeriode().Executer(ctx).Message);
}
