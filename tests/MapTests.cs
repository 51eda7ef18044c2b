using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The engine stand-in keeps the running map in a static: one match at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MapTests
{
    private const string Patrols = "[\"380, 0, 140\", \"350, 0, 80\", \"370, 0, 30\", \"300, 0, 40\", \"160, 0, 25\", \"100, 0, 15\", \"150, 0, 100\", \"200, 0, 150\"]";

    private static RMScript Play(params string[] match)
    {
        // Each Name=Value pair is stored by key, so a later pair overrides an earlier one;
        // Quest_Area_A at 300,120 shows up in deploys as "300, 0, 120".
        return Runner.Play(new[] { "Quest_Area_A=300,120", "Quest_Area_D=100,200", "Quest_Area_E=50,60", "Player1=20,30" }.Concat(match).ToArray());
    }

    private static List<string> Lines(RMScript map, string trigger)
    {
        // Single fails when no trigger, or more than one, has this name.
        return map.Triggers.Single(t => t.Name == trigger).Lines;
    }

    // The triggers that a kind of helper made ("Patrol1001" but not "PatrolLoop1002") for a player.
    private static List<Trigger> Waves(RMScript map, string kind, int playerId)
    {
        // The anchored pattern allows only digits after the kind, so "Attack" leaves out
        // "AttackLoop12"; the comma after the player id keeps player 1 from matching
        // "ArmyDeploy(12,".
        return map.Triggers.Where(t => Regex.IsMatch(t.Name, "^" + kind + @"\d+$") && t.Lines.Any(l => l.StartsWith("TriggerEffect_ArmyDeploy(" + playerId + ","))).ToList();
    }

    // The unit changes, without the triggers' zero delays.
    private static List<string> UnitChanges(RMScript map)
    {
        // Only timer lines with zero delay and zero interval are dropped; any other timer line
        // would stay in the list.
        return map.Triggers.Where(t => t.Name.StartsWith("CT")).SelectMany(t => t.Lines).Where(l => l != "TriggerCondition_Timer(0, 0)").ToList();
    }

    private static Dictionary<string, int> Deployed(Trigger wave)
    {
        // From ArmyDeploy(4, 2, "Gr_Inf_Clubman", "300, 0, 120", 3, "true") this gives
        // Gr_Inf_Clubman mapped to 3; ToDictionary throws if one wave deploys the same unit twice.
        return wave.Lines.Select(l => Regex.Match(l, "^TriggerEffect_ArmyDeploy\\(\\d+, \\d+, \"([^\"]+)\", \"[^\"]+\", (\\d+)")).Where(m => m.Success)
            .ToDictionary(m => m.Groups[1].Value, m => int.Parse(m.Groups[2].Value));
    }

    [Fact]
    public void Settings_AreReadAndLogged()
    {
        // Absent flags read as false and an absent Region as empty text, and a match without
        // CoopPlayerID logs the line about defaulting to 6.
        Assert.Equal(new[]
        {
            "MAP SETTINGS: bIsREPEAT:[True], bIsELITE:[True], bIsLEGENDARY:[False], region:[Ice]",
            "No CoopPlayerID specified, defaulting to 6",
            "PLAYER INFO: MainPlayerID:[1]"
        }, Play("IsREPEAT=true", "IsELITE=true", "Region=Ice").InfoLines);

        // This match names co-op player 5, so the log shows that id and no defaulting line.
        Assert.Equal(new[]
        {
            "MAP SETTINGS: bIsREPEAT:[False], bIsELITE:[False], bIsLEGENDARY:[True], region:[]",
            "PLAYER INFO: MainPlayerID:[1], CoopPlayerID:[5]"
        }, Play("IsLEGENDARY=true", "CoopPlayerID=5", "Human5=true").InfoLines);
    }

    [Fact]
    public void Player2Village_SwitchesPlayer3ToPlayer1sVillagerOnlyWhenTheyDiffer()
    {
        // Every civ defaults to Greek; army 1 means no army was made before this one.
        string deploy = "TriggerEffect_ArmyDeploy(2, 1, \"Gr_Civ_Villager\", \"100, 0, 200\", 15, \"true\")";
        Assert.Equal(new[] { deploy }, Lines(Play(), "AIVillagers"));
        // With a Roman player 3 and a Greek player 1, player 3's own villager is forbidden and the
        // Greek one enabled; when the civs match, neither line is recorded.
        Assert.Equal(new[]
        {
            deploy,
            "TriggerEffect_ForbidAndDisableUnit(3, \"Ro_Civ_Villager\")",
            "TriggerEffect_UnforbidAndEnableUnit(3, \"Gr_Civ_Villager\")"
        }, Lines(Play("Civ3=Romans"), "AIVillagers"));
    }

    [Fact]
    public void LegendaryBuffs_OnlyOnLegendary()
    {
        // An Egyptian player 2 gives the "Eg_" names; Equal compares in order, so these nine
        // changes must be recorded exactly in this sequence.
        Assert.Equal(new[]
        {
            "TriggerEffect_ModifyProtounit(4, \"Gr_Bld_Barracks\", Hitpoints, 25000)",
            "TriggerEffect_ModifyProtounit(4, \"Gr_Bld_ArcheryRange\", Hitpoints, 25000)",
            "TriggerEffect_ModifyProtounit(2, \"Eg_Bld_Wall\", Hitpoints, 30000)",
            "TriggerEffect_ModifyProtounit(2, \"Eg_Bld_WallGate\", Hitpoints, 30000)",
            "TriggerEffect_ModifyProtounit(2, \"Eg_Bld_Barracks\", Hitpoints, 25000)",
            "TriggerEffect_ModifyProtounit(2, \"Eg_Bld_ArcheryRange\", Hitpoints, 25000)",
            "TriggerEffect_ModifyProtounit(8, \"Gr_Cav_Hippikon\", Hitpoints, 3000)",
            "TriggerEffect_QuestVarSet(\"legendary\", 1)",
            "TriggerEffect_ModifyProtounit(8, \"Gr_Cav_Hippikon\", HandAttackHack, 150)"
        }, UnitChanges(Play("IsLEGENDARY=true", "Civ2=Egyptian")));
        // The nine changes fall into seven CT triggers numbered consecutively from 1001, so some
        // of them hold more than one effect.
        Assert.Equal(Enumerable.Range(1001, 7).Select(n => "CT" + n), Play("IsLEGENDARY=true").Triggers.Where(t => t.Name.StartsWith("CT")).Select(t => t.Name));
        // Elite without legendary records no unit-change line at all.
        Assert.Empty(UnitChanges(Play("IsELITE=true")));
    }

    [Fact]
    public void BabylonianMainPlayer_GetsTheOxCart()
    {
        // A Babylonian player 1 gets one ox cart, deployed by player 3 at Quest_Area_E, 50,60, as
        // army 2; a Greek player 1 gets no such trigger.
        Assert.Equal(new[] { "TriggerEffect_ArmyDeploy(3, 2, \"Ba_Civ_OxCart\", \"50, 0, 60\", 1, \"true\")" }, Lines(Play("Civ1=Babylonian"), "oxforbabylon"));
        Assert.DoesNotContain(Play().Triggers, t => t.Name == "oxforbabylon");
    }

    [Fact]
    public void CoopStart_DependsOnTheCoopCiv_AndRepeatChangesPlayer4Towers()
    {
        // A human Babylonian co-op player 6 starts with an ox cart and then two villagers at the
        // Player1 position, 20,30.
        RMScript babylonian = Play("Human6=true", "Civ6=Babylonian");
        Assert.Equal(new[]
        {
            "TriggerEffect_ArmyDeploy(6, 2, \"Ba_Civ_OxCart\", \"20, 0, 30\", 1, \"true\")",
            "TriggerEffect_ArmyDeploy(6, 2, \"Ba_Civ_Villager\", \"20, 0, 30\", 2, \"false\")",
            "TriggerEffect_QuestVarSet(\"iscoop\", 1)"
        }, Lines(babylonian, "CoopVillagers"));
        // This normal, non-repeat match records no unit changes.
        Assert.Empty(UnitChanges(babylonian));

        // On repeat a Greek co-op player 5 gets three villagers instead, and player 4's towers are
        // changed.
        RMScript repeat = Play("CoopPlayerID=5", "Human5=true", "IsREPEAT=true");
        Assert.Equal(new[]
        {
            "TriggerEffect_ArmyDeploy(5, 2, \"Gr_Civ_Villager\", \"20, 0, 30\", 3, \"true\")",
            "TriggerEffect_QuestVarSet(\"iscoop\", 1)"
        }, Lines(repeat, "CoopVillagers"));
        // Both of player 4's tower types get 5000 hitpoints and 0.5 for each ranged damage type,
        // hitpoints first, in the order the helper records them.
        Assert.Equal(new[]
        {
            "TriggerEffect_ModifyProtounit(4, \"CustomTower\", Hitpoints, 5000)",
            "TriggerEffect_ModifyProtounit(4, \"CustomTower\", RangedAttackHack, 0.5)",
            "TriggerEffect_ModifyProtounit(4, \"CustomTower\", RangedAttackPierce, 0.5)",
            "TriggerEffect_ModifyProtounit(4, \"CustomTower\", RangedAttackCrush, 0.5)",
            "TriggerEffect_ModifyProtounit(4, \"Gr_Bld_GuardTower\", Hitpoints, 5000)",
            "TriggerEffect_ModifyProtounit(4, \"Gr_Bld_GuardTower\", RangedAttackHack, 0.5)",
            "TriggerEffect_ModifyProtounit(4, \"Gr_Bld_GuardTower\", RangedAttackPierce, 0.5)",
            "TriggerEffect_ModifyProtounit(4, \"Gr_Bld_GuardTower\", RangedAttackCrush, 0.5)"
        }, UnitChanges(repeat));

        // A repeat match without a human co-op player makes neither the co-op start nor any CT
        // trigger.
        Assert.DoesNotContain(Play("IsREPEAT=true").Triggers, t => t.Name == "CoopVillagers" || t.Name.StartsWith("CT"));
    }

    [Fact]
    public void Player4Patrols_ComeEarlierAndMoreOftenOnNormal_AndAreLargerInCoop()
    {
        RMScript normal = Play();
        List<Trigger> patrols = Waves(normal, "Patrol", 4);
        // Army 2, because army 1 went to player 2's villagers; the barracks condition ties the
        // wave to player 4's factory still standing.
        Assert.Equal(new[]
        {
            "TriggerCondition_Timer(120, 0)",
            "TriggerCondition_QuestVarCheck(\"ENEMIES_DEFEATED\", \"==\", 0)",
            "TriggerCondition_PlayerUnitCount(4, \"Gr_Bld_Barracks\", \">=\", 1)",
            "TriggerEffect_ArmyDeploy(4, 2, \"Gr_Inf_Clubman\", \"300, 0, 120\", 3, \"true\")",
            "TriggerEffect_ArmyPatrol(4, 2, " + Patrols + ")"
        }, patrols[0].Lines);
        Assert.Equal(new[] { "TriggerCondition_Timer(190, 0)", "TriggerCondition_Timer(260, 0)", "TriggerCondition_Timer(300, 0)" }, patrols.Skip(1).Take(3).Select(t => t.Lines[0]));
        // 23 fixed patrols, written as the sum of five groups.
        Assert.Equal(3 + 5 + 3 + 6 + 6, patrols.Count);

        List<Trigger> elite = Waves(Play("IsELITE=true"), "Patrol", 4);
        // Elite, like legendary, starts player 4's patrols later, at 240 seconds instead of 120.
        Assert.Equal(new[] { "TriggerCondition_Timer(240, 0)", "TriggerCondition_Timer(300, 0)" }, elite.Take(2).Select(t => t.Lines[0]));
        Assert.Equal("TriggerCondition_Timer(240, 0)", Waves(Play("IsLEGENDARY=true"), "Patrol", 4)[0].Lines[0]);

        // The growing loops: 15 groups, 400 apart, each repeating every 70 while its building stands.
        List<Trigger> loops = Waves(normal, "PatrolLoop", 4);
        // Only the first 15 of these 30 loops are checked for timing below.
        Assert.Equal(30, loops.Count);
        // The third flag is the loop flag, set because CreateWaveTrigger loops whenever
        // loopInterval is above zero.
        Assert.All(loops, t => Assert.Equal("True, True, True, 4, False, False", t.Flags));
        // Group g first fires at 900 + 400g seconds, so group 14 fires at 6500, and then every 70.
        Assert.Equal(Enumerable.Range(0, 15).Select(group => "TriggerCondition_Timer(" + (900 + group * 400) + ", 70)"), loops.Take(15).Select(t => t.Lines[0]));

        // The random armies: normal sizes, then co-op sizes.
        RMScript coop = Play("Human6=true");
        // Patrols from the ninth on hold random armies; summing the deployed counts checks their
        // size whichever units were drawn.
        Assert.Equal(new[] { 1, 1, 1, 4, 4, 4, 4, 4, 4, 3, 3, 3, 3, 3, 3 }, patrols.Skip(8).Select(t => Deployed(t).Values.Sum()));
        // In co-op the twelfth and eighteenth patrols hold 6 units each, where the normal sizes at
        // those places are 4 and 3.
        Assert.Equal(new[] { 6, 6 }, new[] { 11, 17 }.Select(i => Deployed(Waves(coop, "Patrol", 4)[i]).Values.Sum()));
        // The first loop group grows from 5 units to 8 in co-op.
        Assert.Equal(new[] { 5, 8 }, new[] { loops[0], Waves(coop, "PatrolLoop", 4)[0] }.Select(t => Deployed(t).Values.Sum()));
    }

    [Fact]
    public void LegendaryProtectAreaWaves_OncePerHumanPlayer()
    {
        // Without legendary there are no protect-area waves, even with a human co-op player.
        Assert.Empty(Waves(Play("Human6=true"), "AttackLoop", 4));

        List<Trigger> waves = Waves(Play("IsLEGENDARY=true", "Human6=true"), "AttackLoop", 4);
        // Players 1 and 6 alternate against thresholds of 1, 10 and 20 units within 15 of
        // Quest_Area_A; each pair of player and threshold appears twice, once for each factory.
        Assert.Equal(new[] { 1, 6, 1, 6, 1, 6, 1, 6, 1, 6, 1, 6 }.Zip(new[] { 1, 1, 1, 1, 10, 10, 10, 10, 20, 20, 20, 20 },
            (playerId, count) => "TriggerCondition_UnitsInAreaOfPosition(\"300, 0, 120\", " + playerId + ", \"Unit\", 15, \">=\", " + count + ")"),
            waves.Select(t => t.Lines[3]));
        // The third line names the player 4 factory that must still stand: barracks for the first
        // two waves, archery range for the next two.
        Assert.Equal(new[] { "Barracks", "Barracks", "ArcheryRange", "ArcheryRange" },
            waves.Take(4).Select(t => Regex.Match(t.Lines[2], "^TriggerCondition_PlayerUnitCount\\(4, \"Gr_Bld_(\\w+)\", \">=\", 1\\)$").Groups[1].Value));
        // A null target leaves the attack to player 4's AI.
        Assert.Matches("^TriggerEffect_ArmyAttack\\(4, \\d+, null\\)$", waves[0].Lines.Last());
        // The first wave comes after 60 seconds and then repeats every 60.
        Assert.Equal("TriggerCondition_Timer(60, 60)", waves[0].Lines[0]);

        // With only player 1 human, half of the twelve waves remain.
        Assert.Equal(6, Waves(Play("IsLEGENDARY=true"), "AttackLoop", 4).Count);
    }

    [Fact]
    public void LegendaryPlayer2Waves_LoopWhilePlayer4ProductionIsGone_AndPunishmentIsOneShot()
    {
        RMScript map = Play("IsLEGENDARY=true", "Civ2=Persian");
        List<Trigger> loops = Waves(map, "AttackLoop", 2);
        // One loop for each of player 2's own factories, Persian here, so the names start with
        // "Pe_".
        Assert.Equal(new[] { "Barracks", "ArcheryRange" }, loops.Select(t => t.Lines[2]).Select(l => Regex.Match(l, "Pe_Bld_(\\w+)").Groups[1].Value));
        // A loop needs player 2's own factory standing and both of player 4's factories gone, the
        // latter checked as counts of at most 0.
        Assert.Equal(new[]
        {
            "TriggerCondition_Timer(60, 60)",
            "TriggerCondition_QuestVarCheck(\"ENEMIES_DEFEATED\", \"==\", 0)",
            "TriggerCondition_PlayerUnitCount(2, \"Pe_Bld_Barracks\", \">=\", 1)",
            "TriggerCondition_PlayerUnitCount(4, \"Gr_Bld_Barracks\", \"<=\", 0)",
            "TriggerCondition_PlayerUnitCount(4, \"Gr_Bld_ArcheryRange\", \"<=\", 0)"
        }, loops[0].Lines.Take(5));

        // The "Attack" pattern leaves out "AttackLoop" names, so this is player 2's only one-shot
        // attack.
        Trigger punishment = Assert.Single(Waves(map, "Attack", 2));
        // The loop flag is False, so the punishment fires once.
        Assert.Equal("True, True, False, 4, False, False", punishment.Flags);
        // It fires only once the player2punishment quest var equals 1.
        Assert.Equal(new[] { "TriggerCondition_Timer(10, 0)", "TriggerCondition_QuestVarCheck(\"player2punishment\", \"==\", 1)" }, punishment.Lines.Take(2));
        Assert.Matches("^TriggerEffect_ArmyAttack\\(2, \\d+, null\\)$", punishment.Lines.Last());
        // The punishment draws only infantry from ages 2 to 3 of the factory table: spearman,
        // swordsman and hoplite.
        Assert.All(Deployed(punishment).Keys, unit => Assert.Contains(unit, new[] { "Pe_Inf_Spearman", "Pe_Inf_Swordsman", "Pe_Inf_Hoplite" }));
    }

    [Fact]
    public void RandomArmies_HoldTheAskedCount_OneEntryPerUnitWithItsPopulationShare()
    {
        // Seed 7 fixes the draw, so the check below that more than one unit type appears holds for
        // this seed.
        RMScript map = Play("IsLEGENDARY=true", "Human6=true", "Seed=7");
        Trigger punishment = Waves(map, "Attack", 2).Single();
        Dictionary<string, int> units = Deployed(punishment);
        Assert.Equal(30, units.Values.Sum());
        Assert.True(units.Count > 1);
        // Each drawn type gets a cap of 150 divided by the number of types, listed in deploy
        // order; 3 types give 50 each, and 4 give 37 by integer division.
        Assert.Equal(units.Keys.Select(unit => "TriggerCondition_PlayerUnitCount(2, \"" + unit + "\", \"<\", " + 150 / units.Count + ")"), punishment.Lines.Skip(2).Take(units.Count));
        // Only the first deploy passes "true", as CreateWaveTrigger does for index 0 alone; every
        // later deploy passes "false".
        Assert.Equal(new[] { "true" }.Concat(Enumerable.Repeat("false", units.Count - 1)),
            punishment.Lines.Where(l => l.StartsWith("TriggerEffect_ArmyDeploy")).Select(l => Regex.Match(l, "\"(\\w+)\"\\)$").Groups[1].Value));
        // Player 2's two loops hold 15 units each.
        Assert.Equal(new[] { 15, 15 }, Waves(map, "AttackLoop", 2).Select(t => Deployed(t).Values.Sum()));
    }

    [Fact]
    public void Player7_IsBuffed_AndPatrolsAgainstEachHumanPlayersPalintonon()
    {
        RMScript map = Play("Human6=true", "Civ6=Babylonian");
        // The buffs go to player 7's "Gr_Cav_Hetairoi_E" in a trigger of their own, with a
        // negative value against cavalry.
        Assert.Equal(new[]
        {
            "TriggerEffect_ModifyProtounit(7, \"Gr_Cav_Hetairoi_E\", HandBonusVsAbstractVillager, 10)",
            "TriggerEffect_ModifyProtounit(7, \"Gr_Cav_Hetairoi_E\", HandBonusVsAbstractSiege, 20)",
            "TriggerEffect_ModifyProtounit(7, \"Gr_Cav_Hetairoi_E\", HandBonusVsAbstractCavalry, -0.25)",
            "TriggerEffect_ModifyProtounit(7, \"Gr_Cav_Hetairoi_E\", HandBonusVsAbstractInfantry, 1)",
            "TriggerEffect_ModifyProtounit(7, \"Gr_Cav_Hetairoi_E\", HandBonusVsAbstractArcher, 3)"
        }, Lines(map, "BuffPlayer7"));

        List<Trigger> palins = Waves(map, "PatrolLoop", 7);
        // One loop per human player's palintonon: the Greek main player's first, then the
        // Babylonian co-op player's.
        Assert.Equal(new[] { "Gr_Sie_Palintonon", "Ba_Sie_Palintonon" }, palins.Select(t => Regex.Match(t.Lines[1], "\"(\\w+)\"").Groups[1].Value));
        // The co-op player's loop starts at 10 seconds and repeats every 40, while player 6 owns a
        // palintonon and roadattacks is 1.
        Assert.Equal(new[]
        {
            "TriggerCondition_Timer(10, 40)",
            "TriggerCondition_PlayerUnitCount(6, \"Ba_Sie_Palintonon\", \">=\", 1)",
            "TriggerCondition_QuestVarCheck(\"roadattacks\", \"==\", 1)"
        }, palins[1].Lines.Take(3));
        // Twenty Hetairoi deploy at "310, 0, 240", and the first deploy clears the army.
        Assert.Matches("^TriggerEffect_ArmyDeploy\\(7, \\d+, \"Gr_Cav_Hetairoi_E\", \"310, 0, 240\", 20, \"true\"\\)$", palins[1].Lines[3]);
        Assert.EndsWith(", [\"340, 0, 140\", \"360, 0, 140\", \"360, 0, 90\"])", palins[1].Lines[4]);

        // Without a human co-op player, only player 1's loop exists.
        Assert.Single(Waves(Play(), "PatrolLoop", 7));
    }
}
