//###Begin Script###

public partial class RMScript : RandomMap
{
    private void UtilsCT_ModifyUnitHealth(int playerId, string unit, float hitpoints, int delay)
    {
        CreateCTTrigger(delay);
        TriggerEffect_ModifyProtounit(playerId, unit, ModifyProtoUnitFields.Hitpoints, hitpoints);
    }

    private void UtilsCT_ModifyUnitRangedDPS(int playerId, string unit, int delay, float hack, float pierce, float crush)
    {
        CreateCTTrigger(delay);
        TriggerEffect_ModifyProtounit(playerId, unit, ModifyProtoUnitFields.RangedAttackHack, hack);
        TriggerEffect_ModifyProtounit(playerId, unit, ModifyProtoUnitFields.RangedAttackPierce, pierce);
        TriggerEffect_ModifyProtounit(playerId, unit, ModifyProtoUnitFields.RangedAttackCrush, crush);
    }

    // Each unit change gets a trigger of its own, which applies it after the delay in seconds.
    private void CreateCTTrigger(int delay)
    {
        CreateTrigger("CT" + m_CurrentCTTriggerIndex++, true, true, false, 4, false, false);
        TriggerCondition_Timer(delay, 0);
    }
}
//###End Script###
