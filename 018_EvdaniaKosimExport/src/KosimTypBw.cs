namespace Evdania.Kosim.Export
{
    /// <summary>
    /// Kind of structure a structure is exported as: combined-sewer structure, retention tank or
    /// storm water treatment.
    /// </summary>
    enum KosimTypBw
    {
        MWB,
        RRB,
        RWB
    }
}
