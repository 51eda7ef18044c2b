//###Begin Script###

// One unit type of a wave and how many of it; maxPop, where set, is the most of that type that may
// be alive at once.
public class UnitDataSet
{
    public string Unit;
    public int Count;
    public int? MaxPop;

    public UnitDataSet(string unit, int count)
    {
        Unit = unit;
        Count = count;
    }

    public UnitDataSet(string unit, int count, int maxPop) : this(unit, count)
    {
        MaxPop = maxPop;
    }
}

// The factory that trains a unit: infantry or archers.
public enum FactorySubType
{
    INF01,
    ARC01
}
//###End Script###
