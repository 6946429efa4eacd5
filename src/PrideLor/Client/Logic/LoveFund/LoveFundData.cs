using PrideLor.Client.Common;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.LoveFund
{
    /// <summary>
    /// The love fund the player can invest in, as the server syncs it.
    /// </summary>
    public static class LoveFundData
    {
        public static bool IsPlatformOpen;

        public static bool HasAllReward;

        /// <summary>
        /// Set once the player has opened the fund: it is no longer marked new.
        /// </summary>
        public static bool IsNewFund;

        /// <summary>
        /// The rewards ready to claim.
        /// </summary>
        public static int RewardCount;

        public static FundInvestState CurInvestState;
    }

    /// <summary>
    /// The love fund's requests to the server.
    /// </summary>
    public static class LoveFundLogic
    {
        public static void RequestInvestCount()
        {
            NetworkMgr.SendMsg(new GameMsgBase(GameMsgType.MSG_C2S_GetInvestCount));
        }

        /// <summary>
        /// Its answer is MSG_S2C_InvestorReceiveStateResult.
        /// </summary>
        public static void RequestRewardState()
        {
            NetworkMgr.SendMsg(new GameMsgBase(GameMsgType.MSG_C2S_GetInvestorReceiveState));
        }
    }
}
