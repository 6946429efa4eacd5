namespace PrideLor.Client.Common
{
    /// <summary>
    /// Every window the client can open. A window of this program registers under its flag when it
    /// wakes; the others belong to parts of the client outside it.
    /// </summary>
    public enum UIFlag
    {
        None = 0,
        ui_world,
        ui_lobby,
        ui_mishu,
        ui_reward,
        ui_rewardwithvip,
        ui_tipsbox,
        ui_mall,
        ui_specialmall,
        ui_starshow_mall,
        ui_lanternshop,
        ui_dancegroupshop,
        ui_dancegrouphall,
        ui_activity,
        ui_activitycenter,
        ui_amusementhall,
        ui_allgamesetting,
        ui_ranking,
        ui_signin,
        ui_chat,
        ui_vip,
        ui_vipactivetips,
        ui_mail,
        ui_welfare,
        ui_weddinghall,
        ui_weddingring,
        ui_fresherreward,
        ui_fresherquest,
        ui_puzzle,
        ui_magicarray,
        ui_cattreasure,
        ui_firstrecharge,
        ui_rechargerebate,
        ui_recruit,
        ui_oneyuan,
        ui_lovefund,
        ui_guide,
        ui_guideaudition,
        ui_guideosu,
        ui_guidesuperosu,
        ui_guiderhythm,
        ui_starshow_signup,
    }
}
