//###Begin Script###

public partial class RMScript : RandomMap
{
    //========================================
    //  Run()
    //========================================
    public override void Run()
    {
        // Player 1 is protected whether or not it is human; the co-op player only when the match
        // marks it human, so a computer co-op slot gets no palintonon patrol.
        PostInitSetup();

        BuffPlayer7();
        // Palintonon protection for each human player, as Spawns registers its protect-area waves.
        ProtectFromPalins(_mainPlayerId);
        if (IsPlayerHuman(_coopPlayerId))
        {
            ProtectFromPalins(_coopPlayerId);
        }
    }

    private void CommonMapSetup(bool bIsRepeat, bool bIsElite, bool bIsLegendary)
    {
        // Player 4's factory names take its civ's two-letter prefix, so a Greek player 4 gets
        // "Gr_Bld_ArcheryRange" and "Gr_Bld_Barracks".
        _player4ArcBuilding = UtilsCH_GetCivFactory_ARC01(4);
        _player4InfBuilding = UtilsCH_GetCivFactory_INF01(4);
    }

    //---------------------------
    // Variable Declarations
    //---------------------------
    private int _mainPlayerId = 1;
    /// <summary>
    /// Zero until setup assigns it; the tests expect 6 when the match names no co-op player.
    /// </summary>
    private int _coopPlayerId;

    private string _player2InfBuilding;
    private string _player2ArcBuilding;
    private string _player4InfBuilding;
    private string _player4ArcBuilding;

    private string _locQuestAreaA;
    private string _locQuestAreaD;
}
//###End Script###
