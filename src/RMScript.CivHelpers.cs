using System.Collections.Generic;
using System.Globalization;
using System.Linq;

//###Begin Script###

public partial class RMScript : RandomMap
{
    // Every civ's names are its first two letters, a kind and a name: "Gr_Inf_Clubman".
    private static string CivPrefix(int playerId)
    {
        return RandomMap.GetPlayerCiv(playerId).Substring(0, 2) + "_";
    }

    private string UtilsCH_GetVillager(int playerId)
    {
        return CivPrefix(playerId) + "Civ_Villager";
    }

    private string UtilsCH_GetCivFactory_INF01(int playerId)
    {
        return CivPrefix(playerId) + "Bld_Barracks";
    }

    private string UtilsCH_GetCivFactory_ARC01(int playerId)
    {
        return CivPrefix(playerId) + "Bld_ArcheryRange";
    }

    private List<string> UtilsCH_GetListOfWalls(int playerId)
    {
        return new List<string> { CivPrefix(playerId) + "Bld_Wall", CivPrefix(playerId) + "Bld_WallGate" };
    }

    private string UtilsCH_GetGuardtower(int playerId)
    {
        return CivPrefix(playerId) + "Bld_GuardTower";
    }

    private string UtilsCH_GetCivPalintonon(int playerId)
    {
        return CivPrefix(playerId) + "Sie_Palintonon";
    }

    // The units each factory trains, with the age from which it trains them.
    private static readonly Dictionary<FactorySubType, (int Age, string Unit)[]> s_factoryUnits = new Dictionary<FactorySubType, (int Age, string Unit)[]>
    {
        { FactorySubType.INF01, new[] { (1, "Inf_Clubman"), (1, "Inf_Axeman"), (2, "Inf_Spearman"), (2, "Inf_Swordsman"), (3, "Inf_Hoplite"), (4, "Inf_Champion") } },
        { FactorySubType.ARC01, new[] { (1, "Arc_Slinger"), (1, "Arc_Javelineer"), (2, "Arc_Archer"), (3, "Arc_Toxotes"), (4, "Arc_Bowman"), (4, "Arc_CompositeArcher") } }
    };

    // One unit, picked at random, that the civ's factory of that subtype trains in an age from
    // minAge to maxAge.
    private string Core_GetCivUnitBySubType(int playerId, FactorySubType subType, int minAge, int maxAge)
    {
        List<string> units = s_factoryUnits[subType].Where(u => u.Age >= minAge && u.Age <= maxAge).Select(u => u.Unit).ToList();
        return CivPrefix(playerId) + units[RandomMap.RandInt(0, units.Count - 1)];
    }

    // The named area's position in the "x, 0, z" form of the trigger lists.
    private string UtilsAH_ConvertAreaToTriggerString(string area)
    {
        (float x, float z) = GetAreaPosition(area);
        return string.Format(CultureInfo.InvariantCulture, "{0}, 0, {1}", x, z);
    }
}
//###End Script###
