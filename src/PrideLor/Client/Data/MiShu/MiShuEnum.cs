namespace PrideLor.Client.Data.MiShu
{
    /// <summary>
    /// The tabs of the assistant window.
    /// </summary>
    public enum MiShuType : byte
    {
        None = 0,
        PushFunc,
        DailyQuset,
        SideQuest,
    }

    /// <summary>
    /// The lists a quest belongs to: daily or side quests.
    /// </summary>
    public enum EQuestType : byte
    {
        EVERYDAY = 1,
        NORMAL = 2,
    }

    /// <summary>
    /// What a quest is about, as the quest filters offer it; None lists every kind.
    /// </summary>
    public enum EKindType : byte
    {
        None = 0,
        Dance,
        Social,
        Collect,
    }

    /// <summary>
    /// Where a quest or a new function jumps to; the cards' lobby and world checks are the targets
    /// of the same screens.
    /// </summary>
    public enum JumpType : byte
    {
        NoJump = 0,
        Target_Lobby,
        Target_World,
        Target_Mall,
        Target_SpecialMall,
        Target_StarShowMall,
        Target_LanternMall,
        Target_DancGroupMall,
        Target_DanceGroup,
        Target_Activity,
        Target_Amusement,
        Target_Setting,
        Target_SettingTutorial,
        Target_Ranking,
        Target_SignIn,
        Target_VIP,
        Target_Welfare,
        Target_Wedding,
        Target_SevenReward,
        Target_SevenGoal,
        Target_Puzzle,
        Target_MagicArray,
        Target_CatTreasure,
        Target_StarShow,
        JumpLobby = Target_Lobby,
        HouSe_Type = Target_Lobby,
        WorldMap = Target_World,
        Sence_Type = Target_World,
    }
}
