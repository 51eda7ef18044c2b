// STAND-IN FOR THE GAME ENGINE. The engine that loads, compiles and runs a map script is a host
// program these machines lack, and it is not rebuilt here. This file holds only the members that
// the script in src/ calls: the match's settings come from the command line (see Runner.cs), and
// every trigger the script makes is recorded, with its conditions and effects as readable lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public enum ModifyProtoUnitFields
{
    Hitpoints,
    HandAttackHack,
    RangedAttackHack,
    RangedAttackPierce,
    RangedAttackCrush,
    HandBonusVsAbstractVillager,
    HandBonusVsAbstractSiege,
    HandBonusVsAbstractCavalry,
    HandBonusVsAbstractInfantry,
    HandBonusVsAbstractArcher
}

public enum TerrainPickerRegionType { }

public class TerrainData { }

public class AnimalCollective { }

// One trigger as the script made it: its flags, then its conditions and effects in order.
public class Trigger
{
    public int Id;
    public string Name;
    public string Flags;
    public List<string> Lines = new List<string>();
}

public abstract class RandomMap
{
    // The map the engine runs now; the static members act on it.
    private static RandomMap s_running;

    private IDictionary<string, string> _match = new Dictionary<string, string>();
    private Random _random = new Random(0);
    private Trigger _currentTrigger;
    private int _armyCount;

    public readonly List<string> InfoLines = new List<string>();
    public readonly List<Trigger> Triggers = new List<Trigger>();

    protected string region;

    // The member the engine calls to run the map, once the match is loaded.
    public abstract void Run();

    // The engine's part before the run: the match's settings, by name, as text.
    public void Load(IDictionary<string, string> match)
    {
        _match = match;
        _random = new Random(VariableGet("Seed", 0));
        region = VariableGet("Region", "");
        s_running = this;
    }

    public T VariableGet<T>(string name, T defaultValue)
    {
        return _match.TryGetValue(name, out string value) ? (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture) : defaultValue;
    }

    public bool IsPlayerHuman(int playerId)
    {
        return VariableGet("Human" + playerId, false);
    }

    public static string GetPlayerCiv(int playerId)
    {
        return s_running.VariableGet("Civ" + playerId, "Greek");
    }

    // Both bounds are inclusive.
    public static int RandInt(int min, int max)
    {
        return s_running._random.Next(min, max + 1);
    }

    public void Info(string text)
    {
        InfoLines.Add(text);
    }

    // A named area of the map's layout, given in the match as "Name=x,z".
    public (float X, float Z) GetAreaPosition(string areaName)
    {
        float[] xz = _match[areaName].Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        return (xz[0], xz[1]);
    }

    public int CreateTrigger(string name, bool active, bool runImmediately, bool loop, int priority, bool highFrequency, bool temporary)
    {
        _currentTrigger = new Trigger { Id = Triggers.Count, Name = name, Flags = Format(active, runImmediately, loop, priority, highFrequency, temporary) };
        Triggers.Add(_currentTrigger);
        return _currentTrigger.Id;
    }

    public static void SwitchToTrigger(int triggerId)
    {
        s_running._currentTrigger = s_running.Triggers[triggerId];
    }

    public int CreateArmy(int playerId, string name)
    {
        return ++_armyCount;
    }

    // The trigger fires once the delay has passed, then, for a looping trigger, every interval.
    public void TriggerCondition_Timer(float delay, float loopInterval) => Record(nameof(TriggerCondition_Timer), delay, loopInterval);

    public void TriggerCondition_PlayerUnitCount(int playerId, string unit, string op, int count) => Record(nameof(TriggerCondition_PlayerUnitCount), playerId, unit, op, count);

    public void TriggerCondition_QuestVarCheck(string questVar, string op, int value) => Record(nameof(TriggerCondition_QuestVarCheck), questVar, op, value);

    public void TriggerCondition_UnitsInAreaOfPosition(string position, int playerId, string unitType, float radius, string op, int count) => Record(nameof(TriggerCondition_UnitsInAreaOfPosition), position, playerId, unitType, radius, op, count);

    public void TriggerEffect_UnitMakeInvulnerable(int unitId, string invulnerable) => Record(nameof(TriggerEffect_UnitMakeInvulnerable), unitId, invulnerable);

    public void TriggerEffect_ArmyDeploy(int playerId, int army, string unit, string position, int count, string clearArmy) => Record(nameof(TriggerEffect_ArmyDeploy), playerId, army, unit, position, count, clearArmy);

    // A null target leaves the attack to the player's AI.
    public void TriggerEffect_ArmyAttack(int playerId, int army, string target) => Record(nameof(TriggerEffect_ArmyAttack), playerId, army, target);

    public void TriggerEffect_ArmyPatrol(int playerId, int army, List<string> positions) => Record(nameof(TriggerEffect_ArmyPatrol), playerId, army, positions);

    public void TriggerEffect_ForbidAndDisableUnit(int playerId, string unit) => Record(nameof(TriggerEffect_ForbidAndDisableUnit), playerId, unit);

    public void TriggerEffect_UnforbidAndEnableUnit(int playerId, string unit) => Record(nameof(TriggerEffect_UnforbidAndEnableUnit), playerId, unit);

    public void TriggerEffect_QuestVarSet(string questVar, int value) => Record(nameof(TriggerEffect_QuestVarSet), questVar, value);

    public void TriggerEffect_ModifyProtounit(int playerId, string unit, ModifyProtoUnitFields field, float value) => Record(nameof(TriggerEffect_ModifyProtounit), playerId, unit, field, value);

    // Conditions and effects go to the current trigger.
    private void Record(string call, params object[] args)
    {
        _currentTrigger.Lines.Add(call + "(" + Format(args) + ")");
    }

    private static string Format(params object[] args)
    {
        return string.Join(", ", args.Select(arg => arg switch
        {
            null => "null",
            string text => "\"" + text + "\"",
            IEnumerable list => "[" + Format(list.Cast<object>().ToArray()) + "]",
            _ => Convert.ToString(arg, CultureInfo.InvariantCulture)
        }));
    }
}
