using System;
using System.Collections.Generic;
using System.Linq;

//------Do Not Delete---------
//This file is auto-compiled
//Located in: {bfc1916f-3ef7-4443-9ba8-d25367c30994}\Data\XS\Additional

//###Begin Script###

// ~~~~ NEW MAP PLAYER COUNT CONVENTIONS ~~~~
// 
// PlayerID 4 - Player 1, also defeatable by Player 5 in 2v1 scenario
// PlayerID 6 - Player 2, matches what appears in player lobby and score etc.
//
// Not currently used:
// PlayerID 5 - Unused, defeatable by PlayerID 6 
// PlayerID 8 - Unused, defeatable by PlayerID 7 in 1v1v1 scenario


public partial class RMScript : RandomMap
{
    //========================================
    //  PostInitSetup()
    //========================================
    private void PostInitSetup()
    {

        bool bIsRepeat = VariableGet("IsREPEAT", false);
        bool bIsElite = VariableGet("IsELITE", false);
        bool bIsLegendary = VariableGet("IsLEGENDARY", false);

        Info("MAP SETTINGS: bIsREPEAT:[" + bIsRepeat + "], bIsELITE:[" + bIsElite + "], bIsLEGENDARY:[" + bIsLegendary + "], region:[" + region + "]");

        // -1 is the sentinel for "not set". Any missing CoopPlayerID falls back to player 6, the
        // co-op slot in the conventions above.
        _coopPlayerId = VariableGet("CoopPlayerID", -1);
        if (_coopPlayerId == -1)
        {
            Info("No CoopPlayerID specified, defaulting to 6");
            _coopPlayerId = 6;
        }

        // Co-op setup, the extra co-op waves and the larger army sizes all hinge on whether this
        // slot is human.
        bool bIsCoopPlayerHuman = IsPlayerHuman(_coopPlayerId);
        if (!bIsCoopPlayerHuman)
        {
            Info("PLAYER INFO: MainPlayerID:[" + _mainPlayerId + "]");
        } else {
            Info("PLAYER INFO: MainPlayerID:[" + _mainPlayerId + "], CoopPlayerID:[" + _coopPlayerId + "]");
        }        
        

        // COMMON SETUP
        CommonMapSetup(bIsRepeat, bIsElite, bIsLegendary);


        // SPECIFIC SETUP

        _player2ArcBuilding = UtilsCH_GetCivFactory_ARC01(2);
        _player2InfBuilding = UtilsCH_GetCivFactory_INF01(2);

        _locQuestAreaA = UtilsAH_ConvertAreaToTriggerString("Quest_Area_A");
        _locQuestAreaD = UtilsAH_ConvertAreaToTriggerString("Quest_Area_D");


        CreateTrigger("Test", true, true, false, 4, false, false);
        // Make APA invulnerable. Not needed in final map, just for testing
        TriggerEffect_UnitMakeInvulnerable(1063, "true");


        // this trigger spawns a couple of VILLAGER units for player 2 to make
        // this area "look" more like an active village
        CreateTrigger("AIVillagers", true, true, false, 4, false, false);

        // Army numbers come back from CreateArmy and must be passed to the deploy calls that
        // follow. armyNum is reused, so each deploy uses the army created just before it.
        int armyNum = CreateArmy(2, "AIStart");
        TriggerEffect_ArmyDeploy(2, armyNum, UtilsCH_GetVillager(2), _locQuestAreaD, 15, "true");

        string civVil1 = UtilsCH_GetVillager(1);
        string civVil3 = UtilsCH_GetVillager(3);
        // Player 3 is switched to player 1's villager type only when the two civs' villagers
        // differ. Equal types need no change.
        if (civVil1 != civVil3)
        {
            TriggerEffect_ForbidAndDisableUnit(3, civVil3);
            TriggerEffect_UnforbidAndEnableUnit(3, civVil1);
        }

        if (bIsLegendary)
        {            
            //make mainplayer's prime drone building stronger
            UtilsCT_ModifyUnitHealth(4, _player4InfBuilding, 25000f, 0);
            UtilsCT_ModifyUnitHealth(4, _player4ArcBuilding, 25000f, 0);

            // make p2 stronger
            // Every player 2 wall type gets the same health value, whatever the length of the
            // list.
            foreach (string wall in UtilsCH_GetListOfWalls(2))
            {
                UtilsCT_ModifyUnitHealth(2, wall, 30000f, 0);
            }
            UtilsCT_ModifyUnitHealth(2, _player2InfBuilding, 25000f, 0);
            UtilsCT_ModifyUnitHealth(2, _player2ArcBuilding, 25000f, 0);
            // cav melee dps
            UtilsCT_ModifyUnitHealth(8, "Gr_Cav_Hippikon", 3000f, 0);


            //Set this so unsubbuild or stonewall won't cross the cliff 
            TriggerEffect_QuestVarSet("legendary", 1);
            // reduce cav clubmen damage, weak against babylon units
            TriggerEffect_ModifyProtounit(8, "Gr_Cav_Hippikon", ModifyProtoUnitFields.HandAttackHack, 150);

        }


        if (RandomMap.GetPlayerCiv(_mainPlayerId) == "Babylonian")
        {
            armyNum = CreateArmy(3, "OxForBabylon");
            // The trigger is created after CreateArmy, so the deploy below attaches to this
            // trigger.
            CreateTrigger("oxforbabylon", true, true, false, 4, false, false);
            TriggerEffect_ArmyDeploy(3, armyNum, "Ba_Civ_OxCart", UtilsAH_ConvertAreaToTriggerString("Quest_Area_E"), 1, "true");
        }


        if (bIsCoopPlayerHuman)
        {
            CreateTrigger("CoopVillagers", true, true, false, 4, false, false);

            armyNum = CreateArmy(_coopPlayerId, "CoopStart");

            if (RandomMap.GetPlayerCiv(_coopPlayerId) == "Babylonian")
            {
                // Babylonian co-op players get one ox cart plus 2 villagers. Other civs get 3
                // villagers, so the starting unit count is 3 either way.
                TriggerEffect_ArmyDeploy(_coopPlayerId, armyNum, "Ba_Civ_OxCart", UtilsAH_ConvertAreaToTriggerString("Player1"), 1, "true");
                TriggerEffect_ArmyDeploy(_coopPlayerId, armyNum, UtilsCH_GetVillager(_coopPlayerId), UtilsAH_ConvertAreaToTriggerString("Player1"), 2, "false");
            }
            else
            {
                TriggerEffect_ArmyDeploy(_coopPlayerId, armyNum, UtilsCH_GetVillager(_coopPlayerId), UtilsAH_ConvertAreaToTriggerString("Player1"), 3, "true");
            }

            // Set this so the sparty cavalry scenario doesn't happen twice at start
            TriggerEffect_QuestVarSet("iscoop", 1);

            if (bIsRepeat)
            {
                // On repeat co-op runs, player 4's custom towers and guard towers get 5000 health,
                // and their ranged damage values are set to 0.5.
                UtilsCT_ModifyUnitHealth(4, "CustomTower", 5000, 0);
                UtilsCT_ModifyUnitRangedDPS(4, "CustomTower", 0, .5f, .5f, .5f);

                // for firetowers
                UtilsCT_ModifyUnitHealth(4, UtilsCH_GetGuardtower(4), 5000f, 0);
                UtilsCT_ModifyUnitRangedDPS(4, UtilsCH_GetGuardtower(4), 0, .5f, .5f, .5f);
            }
        }

        // Runs after all setup above, so building names, areas and _coopPlayerId are already
        // filled in when the wave triggers read them.
        Spawns(bIsRepeat, bIsElite, bIsLegendary, bIsCoopPlayerHuman);


    }

    private void BuffPlayer7()
    {
        CreateTrigger("BuffPlayer7", true, true, false, 4, false, false);

        // add some bonus to palintonon peasants
        TriggerEffect_ModifyProtounit(7, "Gr_Cav_Hetairoi_E", ModifyProtoUnitFields.HandBonusVsAbstractVillager, 10f);
        // add some bonus to palintonon peasants
        TriggerEffect_ModifyProtounit(7, "Gr_Cav_Hetairoi_E", ModifyProtoUnitFields.HandBonusVsAbstractSiege, 20f);
        // decrease fear
        TriggerEffect_ModifyProtounit(7, "Gr_Cav_Hetairoi_E", ModifyProtoUnitFields.HandBonusVsAbstractCavalry, -0.25f);
        // give advantages against swordmen behind walls
        TriggerEffect_ModifyProtounit(7, "Gr_Cav_Hetairoi_E", ModifyProtoUnitFields.HandBonusVsAbstractInfantry, 1f);
        // be beneficial against p4 toxotai
        TriggerEffect_ModifyProtounit(7, "Gr_Cav_Hetairoi_E", ModifyProtoUnitFields.HandBonusVsAbstractArcher, 3f);
    }


    private void Spawns(bool bIsRepeat, bool bIsElite, bool bIsLegendary, bool bIsCoop)
    {

        List<string> defaultPatrolLocList = new List<string>
            {
                "380, 0, 140",//top left
                "350, 0, 80",//middle manor
                "370, 0, 30",//lower left berry
                "300, 0, 40",//lower junction
                "160, 0, 25",// right of lower junction
                "100, 0, 15",//left of lower junction
                "150, 0, 100", //manor lower right
                "200, 0, 150"//upper west gold
            };


        List<UnitDataSet> unitDataSets = new List<UnitDataSet>
            {
                new UnitDataSet("Gr_Inf_Clubman", 3)
            };

        // On normal difficulty the first clubmen come at 120 with 3 repeats. On elite or legendary
        // they start at 240 and come only once.
        Player4SpawnPatrolLimitedLoopArmy(
            !bIsLegendary && !bIsElite ? 120 : 240,
            unitDataSets,
            defaultPatrolLocList,
            70,
            (!bIsLegendary && !bIsElite ? 3 : 1),
            _player4InfBuilding
        );

        unitDataSets = new List<UnitDataSet>
            {
                new UnitDataSet("Gr_Inf_Clubman", 4)
            };


        Player4SpawnPatrolLimitedLoopArmy(
            300,
            unitDataSets,
            defaultPatrolLocList,
            70,
            5,
            _player4InfBuilding
        );

        unitDataSets = GetRandomArmy(4, FactorySubType.ARC01, 1, 1, 2);
        Player4SpawnPatrolLimitedLoopArmy(
            420,
            unitDataSets,
            defaultPatrolLocList,
            70,
            3,
            _player4ArcBuilding
        );

        // In co-op every army is larger, e.g. 4 infantry become 6, to match the second human
        // player.
        unitDataSets = GetRandomArmy(4, FactorySubType.INF01, (!bIsCoop ? 4 : 6), 1, 3);
        Player4SpawnPatrolLimitedLoopArmy(
            600,
            unitDataSets,
            defaultPatrolLocList,
            70,
            6,
            _player4InfBuilding
        );

        unitDataSets = GetRandomArmy(4, FactorySubType.ARC01, (!bIsCoop ? 3 : 6), 1, 3);
        Player4SpawnPatrolLimitedLoopArmy(
            600,
            unitDataSets,
            defaultPatrolLocList,
            70,
            6,
            _player4ArcBuilding
        );

        unitDataSets = GetRandomArmy(4, FactorySubType.INF01, (!bIsCoop ? 5 : 8), 2, 4);
        // Unlike the limited loops above, these patrols keep repeating, growing up to 15 groups
        // every 400, for as long as the required building stands.
        Player4SpawnPatrolLoopArmy(
            900,
            unitDataSets,
            defaultPatrolLocList,
            70,
            _player4InfBuilding,
            15,
            400
        );
        
        unitDataSets = GetRandomArmy(4, FactorySubType.ARC01, (!bIsCoop ? 5 : 8), 2, 4);
        Player4SpawnPatrolLoopArmy(
            900,
            unitDataSets,
            defaultPatrolLocList,
            70,
            _player4ArcBuilding,
            15,
            400
        );

        if (bIsLegendary)
        {
            ///1vs2 target locations
            ///
            unitDataSets = GetRandomArmy(4, FactorySubType.INF01, 2, 1, 2);
            // Each legendary protect-area wave is registered once per human player, so each
            // player's units in the area are counted separately and can trigger their own wave.
            ProtectAreaPlayer4SpawnArmy(unitDataSets, 1, _player4InfBuilding, _mainPlayerId);
            if (bIsCoop)
            {
                ProtectAreaPlayer4SpawnArmy(unitDataSets, 1, _player4InfBuilding, _coopPlayerId);
            }
            unitDataSets = GetRandomArmy(4, FactorySubType.ARC01, 2, 1, 2);
            ProtectAreaPlayer4SpawnArmy(unitDataSets, 1, _player4ArcBuilding, _mainPlayerId);
            if (bIsCoop)
            {
                ProtectAreaPlayer4SpawnArmy(unitDataSets, 1, _player4ArcBuilding, _coopPlayerId);
            }

            unitDataSets = GetRandomArmy(4, FactorySubType.INF01, 3, 2, 3);
            ProtectAreaPlayer4SpawnArmy(unitDataSets, 10, _player4InfBuilding, _mainPlayerId);
            if (bIsCoop)
            {
                ProtectAreaPlayer4SpawnArmy(unitDataSets, 10, _player4InfBuilding, _coopPlayerId);
            }

            unitDataSets = GetRandomArmy(4, FactorySubType.ARC01, 3, 2, 3);
            ProtectAreaPlayer4SpawnArmy(unitDataSets, 10, _player4ArcBuilding, _mainPlayerId);
            if (bIsCoop)
            {
                ProtectAreaPlayer4SpawnArmy(unitDataSets, 10, _player4ArcBuilding, _coopPlayerId);
            }

            unitDataSets = GetRandomArmy(4, FactorySubType.INF01, 5, 3, 4);
            ProtectAreaPlayer4SpawnArmy(unitDataSets, 20, _player4InfBuilding, _mainPlayerId);
            if (bIsCoop)
            {
                ProtectAreaPlayer4SpawnArmy(unitDataSets, 20, _player4InfBuilding, _coopPlayerId);
            }

            unitDataSets = GetRandomArmy(4, FactorySubType.ARC01, 5, 3, 4);
            ProtectAreaPlayer4SpawnArmy(unitDataSets, 20, _player4ArcBuilding, _mainPlayerId);
            if (bIsCoop)
            {
                ProtectAreaPlayer4SpawnArmy(unitDataSets, 20, _player4ArcBuilding, _coopPlayerId);
            }


            ///Last minute stuff

            unitDataSets = GetRandomArmy(2, FactorySubType.INF01, (!bIsCoop ? 10 : 15), 2, 4);
            Player2ExtraArmy(unitDataSets, _player2InfBuilding);

            unitDataSets = GetRandomArmy(2, FactorySubType.ARC01, (!bIsCoop ? 10 : 15), 2, 4);
            Player2ExtraArmy(unitDataSets, _player2ArcBuilding);// technically they can rebuild it

            // Calls the overload without a building argument, so this army uses the one-shot
            // "player2punishment" trigger instead of the looping one.
            unitDataSets = GetRandomArmy(2, FactorySubType.INF01, 30, 2, 3);
            Player2ExtraArmy(unitDataSets);
        }
    }


    // We need this as ice levels don't have palintonon
    private void ProtectFromPalins(int playerId)
    {

        List<string> palLocList = new List<string>
            {
                "340, 0, 140",//29
                "360, 0, 140",//31
                "360, 0, 90"//41
            };

        List<string> areaCond = new List<string>
            {
                "310, 0, 240"//south spawn
            };

        // 20 palins will spawn at north spawn area
        // then wander off and make their way to location, if p6 has a peasant outside of community centre, then palins will ignore area spawns and just make way to locations, and garrison any GTs encountered
        // proximity used to 'instantiate' location code as locations outside of proximity will 'fast forward' to next waypoint location ignore proximity
        List<UnitDataSet> unitData = new List<UnitDataSet>
            {
                new UnitDataSet("Gr_Cav_Hetairoi_E", 20)
            };
        
        string civPalin = UtilsCH_GetCivPalintonon(playerId);
        // Spawns 20 units for player 7 after 10, at the south spawn point, and patrols them
        // through the three locations, looping every 40.
        UtilsWA_ConditionalSpawnPatrolLoop
        (
            10,            
            7,
            unitData,
            1,
            1,
            delegate (int thisTrigger)
            {
                // Conditions apply to whichever trigger is current, so the generated trigger must
                // be selected before they are added.
                RandomMap.SwitchToTrigger(thisTrigger);
                // The palintonon attack needs both the player to own at least one palintonon unit
                // and road attacks to be switched on through the quest variable.
                TriggerCondition_PlayerUnitCount(playerId, civPalin, ">=", 1);
                TriggerCondition_QuestVarCheck("roadattacks", "==", 1);
            },
            areaCond,
            palLocList,
            40
        );
    }

    private void Player2ExtraArmy(List<UnitDataSet> unitDataSets)
    {
        UtilsAA_ConditionalSpawnAIAttack
        (
            10,
            2,
            unitDataSets,
            delegate (int triggerId)
            {
                RandomMap.SwitchToTrigger(triggerId);
                // This one-shot wave has no building requirement. It is gated only by the quest
                // variable, so it fires whenever "player2punishment" is set to 1.
                TriggerCondition_QuestVarCheck("player2punishment", "==", 1);
            },
            _locQuestAreaD,
            null
        );
    }

    private void Player2ExtraArmy(List<UnitDataSet> unitDataSets, string requiredBuilding)
    {
        UtilsAA_ConditionalSpawnAIAttackLoop
        (
            60,
            2,
            unitDataSets,
            delegate (int triggerId)
            {
                RandomMap.SwitchToTrigger(triggerId);
                // Player 2's extra waves need the required player 2 building to stand and both
                // player 4 production buildings to be gone. They only start once player 4's
                // production is destroyed, and they stop if player 2 loses that building.
                TriggerCondition_QuestVarCheck("ENEMIES_DEFEATED", "==", 0);
                TriggerCondition_PlayerUnitCount(2, requiredBuilding, ">=", 1);
                TriggerCondition_PlayerUnitCount(4, _player4InfBuilding, "<=", 0);
                TriggerCondition_PlayerUnitCount(4, _player4ArcBuilding, "<=", 0);
            },
            60,
            _locQuestAreaD,
            null
        );
    }

    private void ProtectAreaPlayer4SpawnArmy(List<UnitDataSet> unitDataSets, int minPlayerUnitCountInArea, string requiredBuilding, int playerId)
    {
        UtilsAA_ConditionalSpawnAIAttackLoop
        (
            60,
            4,
            unitDataSets,
            delegate (int triggerId)
            {
                RandomMap.SwitchToTrigger(triggerId);
                TriggerCondition_QuestVarCheck("ENEMIES_DEFEATED", "==", 0);
                // Waves only fire while player 4 still owns at least one of the required building,
                // so destroying it stops this loop for good.
                TriggerCondition_PlayerUnitCount(4, requiredBuilding, ">=", 1);
                // The count of the chosen player's units inside Quest_Area_A must reach the
                // threshold. Callers use 1, 10 and 20, so larger incursions trigger bigger waves.
                TriggerCondition_UnitsInAreaOfPosition(_locQuestAreaA, playerId, "Unit", 15, ">=", minPlayerUnitCountInArea);
            },
            60,
            _locQuestAreaA,
            null
        );
    }

    private void Player4SpawnPatrolLoopArmy(float nDelay, List<UnitDataSet> unitData, List<string> patrolLocList, float loopInterval, string requiredBuilding, int upTo, float upToDelay)
    {
        UtilsWA_ConditionalSpawnPatrolLoop
        (
            nDelay,
            4,
            unitData,
            upTo,
            upToDelay,
            delegate (int triggerId)
            {
                RandomMap.SwitchToTrigger(triggerId);
                TriggerCondition_QuestVarCheck("ENEMIES_DEFEATED", "==", 0);
                TriggerCondition_PlayerUnitCount(4, requiredBuilding, ">=", 1);
            },
            new List<string>
            {
                _locQuestAreaA
            },
            patrolLocList,
            loopInterval
        );
    }

    private void Player4SpawnPatrolLimitedLoopArmy(float nDelay, List<UnitDataSet> unitData, List<string> patrolLocList, float loopInterval, int numOfLoop, string requiredBuilding)
    {
        UtilsWA_ConditionalSpawnPatrol
        (
            nDelay,
            4,
            unitData,
            numOfLoop,
            loopInterval,
            delegate (int triggerId)
            {
                RandomMap.SwitchToTrigger(triggerId);
                TriggerCondition_QuestVarCheck("ENEMIES_DEFEATED", "==", 0);
                TriggerCondition_PlayerUnitCount(4, requiredBuilding, ">=", 1);
            },
            new List<string>
            {
                _locQuestAreaA
            },
            patrolLocList
        );
    }

    private List<UnitDataSet> GetRandomArmy(int playerId, FactorySubType factorySubType, int unitCount, int minAge, int maxAge)
    {
        return GetRandomArmy(playerId, factorySubType, unitCount, minAge, maxAge, null);
    }
    
    private List<UnitDataSet> GetRandomArmy(int playerId, FactorySubType factorySubType, int unitCount, int minAge, int maxAge, List<string> excludeList)
    {
        return GetRandomArmy(playerId, new List<FactorySubType>{ factorySubType }, unitCount, minAge, maxAge, excludeList);
    }
    
    private List<UnitDataSet> GetRandomArmy(int playerId, List<FactorySubType> factorySubType, int unitCount, int minAge, int maxAge, List<string> excludeList)
    {
        // Repeated picks of the same unit merge into one entry with a higher count rather than
        // separate entries.
        Dictionary<string, int> unitSet = new Dictionary<string, int>();

        int limitCounter = 0;
        int index = 0;
        string unit;

        // index only advances on an accepted unit, so the result always holds exactly unitCount
        // units in total, grouped by name with duplicates counted.
        while (index < unitCount)
        {
            // Guard against an endless loop when every pick is excluded: after unitCount * 99
            // attempts with too few accepted units (e.g. 495 tries for 5 units), it throws instead
            // of spinning forever.
            if (limitCounter > (unitCount * 99))
            {
                throw new Exception("Failed to generate an Random Army with current params");
            }
            
            limitCounter++;

            // RandInt is called with an inclusive upper bound of Count - 1, so each listed factory
            // subtype can be picked. A single-element list always picks index 0.
            unit = Core_GetCivUnitBySubType(playerId, factorySubType[RandomMap.RandInt(0, factorySubType.Count - 1)], minAge, maxAge);

            if (excludeList != null)
            {
                if (excludeList.Contains(unit))
                {
                    continue;
                }
            }

            if (unitSet.ContainsKey(unit))
            {
                unitSet[unit] += 1;
            }
            else
            {
                unitSet.Add(unit, 1);
            }

            index++;
        }

        List<UnitDataSet> unitData = new List<UnitDataSet>();
        foreach (KeyValuePair<string, int> pair in unitSet)
        {
            // Each distinct unit type gets an equal share of the population left after reserving
            // 30. With m_MaxPopAllowed 180 and 3 types, each gets (180 - 30) / 3 = 50, using
            // integer division.
            unitData.Add(new UnitDataSet(pair.Key, pair.Value, (m_MaxPopAllowed - 30) / unitSet.Count));
        }

        return unitData;
    }


    //============================================================
    //============================================================
    //============================================================
    //---------------------------
    // Variable Declarations
    //---------------------------
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();

    private string m_PopupTextResourceBonus = "{61954}"; 

    //---CT-related variables---
    private int m_CurrentCTTriggerIndex = 1001; //CT helpers start with 1001 as the first trigger ID... just stick with that
    private int m_CurrentCHTriggerIndex = 1001; //Ditto for the CH helpers.

    //---AH-related constants---
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;


    //Use this array to unlock other specific technologies based on the player's civilization.
    //Not used for unlocking Advance Age techologies.
    private int[] m_TechData_Start = {
        74,
        113,
        780,
        833,
        1916,
        1420,
        1576,
        2364
    };

    //Use this array to unlock Advanced Age technologies.
    private int[,] m_TechData_Age = {
        //Starting Age  Tool Age  Bronze Age
        {    0,         1,        2     },  //Assyrian

                      //Early Wooden Age  Mature Wooden Age  Late Wooden Age
        {               110,               111,                  112          },  //Egyptian

        {                773,               774,                  775          },  //Greek

        {                830,               831,                  832          },  //Minoan

        {                1917,              1918,                 1919         },  //Persian

        {               1483,              1418,                 1419         },  //Phalanx

        {               1573,              1574,                 1575         },  //Phoenician

        {               2365,              2366,                 2367         }   //Romans
    };


    //Use this array to unlock champion age technoligies when advanced to the castle age.
    //The first column is 0 because that is the default tech ID for the tecnnology when a civ can't advance to that age... 
    //the champion technology needs to use it.
    private int[,] m_TechData_ChampionAge = {
        //     Castle Age, War Chariot, Logistica- CE defense increase
        {  0,      1498,         1179,         },  //Assyrian

        //Castle Age, War Chariot, War Elephant
        {  110,      111,           112          },  //Egyptian

        {  1777,     1499,          1181,        },  //Greek

        {  1757,     1500,          1180,        },  //Minoan

        {  1917,     1992,          1993,        },  //Persian

        { 1483,      1501,          1505,        },  //Phalanx

        { 1744,      1646,          1648,        },  //Phoenician

        { 2365,      2467,          2468,        }   //Romans
    };

    //Use this array to unlock dummy age technologies. That is, those civs that have two different Bronze Age techs that just go to the same unit lines.
    //For example, the Balanced archers tech and the Strong archers tech for Greeks both upgrade the Toxotes line.
    private int[,] m_TechData_DummyAge = {

        { -1,  -1,  -1  },  //Assyrian

        //     Improved Archery, Improved Archery,  Improved Archery                
        { 442,     443,              444           },  //Egyptian

        { -1,  -1,  -1  },  //Greek

        { -1,  -1,  -1  },  //Minoan

        { -1,  -1,  -1  },  //Persian

        { 1484,     -1,  -1  },  //Phalanx

        { -1,  -1,  -1  },  //Phoenician

        { -1,  -1,  -1  }   //Romans
    };

    //---GT-related variables---
    private int _gtCurrentTrackingIndex = 1001;
    /// <summary>
    /// The tables below are indexed by tier, from 0 to 4.
    /// </summary>
    private readonly int _gtLevelsPerTier = 5;
    private readonly int _gtMaxPlayerLevel = 40;
    private readonly float[] _gtNuggetHp = new[] { 150f, 180f, 225f, 450f, 700f };
    private readonly float[] _gtNuggetMeleeDps = new[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    private readonly float[] _gtNuggetRangedDps = new[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;

    //---General variables---
    private int m_CurrentCampIndex = 1001;
    private int m_CurrentGroupIndex = 1001;
    private int m_CurrentForceCompleteIndex = 1;
    private int m_CurrentObjectIndex = 1;
    private int m_CurrentAreaIndex = 1;

    //---Figure out better way to set pop cap for each layout!! Doesn't appear to be a way to find out layout size...
    private int m_MaxPopAllowed = 180;
}
//###End Script###
