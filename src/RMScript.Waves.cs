using System;
using System.Collections.Generic;

//###Begin Script###

public partial class RMScript : RandomMap
{
    // After delay, while the conditions hold, spawns the units at one of spawnLocs and patrols
    // them through patrolLocs; numOfLoop waves, loopInterval apart.
    private void UtilsWA_ConditionalSpawnPatrol(float delay, int playerId, List<UnitDataSet> unitData, int numOfLoop, float loopInterval, Action<int> conditions, List<string> spawnLocs, List<string> patrolLocs)
    {
        CreatePatrolTriggers("Patrol", numOfLoop, delay, loopInterval, 0, playerId, unitData, conditions, spawnLocs, patrolLocs);
    }

    // The same wave, repeating every loopInterval while the conditions hold; it grows by one
    // group every upToDelay, up to upTo groups.
    private void UtilsWA_ConditionalSpawnPatrolLoop(float delay, int playerId, List<UnitDataSet> unitData, int upTo, float upToDelay, Action<int> conditions, List<string> spawnLocs, List<string> patrolLocs, float loopInterval)
    {
        CreatePatrolTriggers("PatrolLoop", upTo, delay, upToDelay, loopInterval, playerId, unitData, conditions, spawnLocs, patrolLocs);
    }

    // count patrol triggers, the first after delay and each next one step later.
    private void CreatePatrolTriggers(string kind, int count, float delay, float step, float loopInterval, int playerId, List<UnitDataSet> unitData, Action<int> conditions, List<string> spawnLocs, List<string> patrolLocs)
    {
        for (int i = 0; i < count; i++)
        {
            int armyNum = CreateWaveTrigger(kind, delay + i * step, loopInterval, playerId, unitData, conditions, spawnLocs[RandomMap.RandInt(0, spawnLocs.Count - 1)]);
            TriggerEffect_ArmyPatrol(playerId, armyNum, patrolLocs);
        }
    }

    // Once, after delay, when the conditions hold: spawns the units and sends them to attack
    // target; a null target leaves the attack to the player's AI.
    private void UtilsAA_ConditionalSpawnAIAttack(float delay, int playerId, List<UnitDataSet> unitData, Action<int> conditions, string spawnLoc, string target)
    {
        TriggerEffect_ArmyAttack(playerId, CreateWaveTrigger("Attack", delay, 0, playerId, unitData, conditions, spawnLoc), target);
    }

    private void UtilsAA_ConditionalSpawnAIAttackLoop(float delay, int playerId, List<UnitDataSet> unitData, Action<int> conditions, float loopInterval, string spawnLoc, string target)
    {
        TriggerEffect_ArmyAttack(playerId, CreateWaveTrigger("AttackLoop", delay, loopInterval, playerId, unitData, conditions, spawnLoc), target);
    }

    // Makes one wave's trigger: it fires after delay and, where loopInterval is set, again every
    // loopInterval, while the caller's conditions hold and no unit is at its population cap. It
    // deploys the units at spawnLoc and returns their army for the patrol or attack.
    private int CreateWaveTrigger(string kind, float delay, float loopInterval, int playerId, List<UnitDataSet> unitData, Action<int> conditions, string spawnLoc)
    {
        string name = kind + m_CurrentGroupIndex++;
        int triggerId = CreateTrigger(name, true, true, loopInterval > 0, 4, false, false);
        TriggerCondition_Timer(delay, loopInterval);
        conditions(triggerId);
        foreach (UnitDataSet unit in unitData)
        {
            if (unit.MaxPop != null)
            {
                TriggerCondition_PlayerUnitCount(playerId, unit.Unit, "<", unit.MaxPop.Value);
            }
        }

        int armyNum = CreateArmy(playerId, name);
        for (int i = 0; i < unitData.Count; i++)
        {
            TriggerEffect_ArmyDeploy(playerId, armyNum, unitData[i].Unit, spawnLoc, unitData[i].Count, i == 0 ? "true" : "false");
        }
        return armyNum;
    }
}
//###End Script###
