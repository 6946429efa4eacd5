using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.StarShow
{
    /// <summary>
    /// A row of the rank reward table: the last rank it covers, and the challenge and fan rewards.
    /// </summary>
    public class StarShowRankInfo : IStarShowRankInfo
    {
        public uint Index { get; set; }

        public IRewardBase SelectedReward { get; set; }

        public IRewardBase FansReward { get; set; }
    }

    /// <summary>
    /// A star show reward: items, money and bound money.
    /// </summary>
    public class StarShowReward : IRewardBase
    {
        public IList<IItemBriefInfo> RewardItems { get; set; } = new List<IItemBriefInfo>();

        public int Money { get; set; }

        public int BindMoney { get; set; }
    }

    /// <summary>
    /// An item of a star show reward: which, how many and how long it lasts.
    /// </summary>
    public class StarShowRewardItem : IItemBriefInfo
    {
        public uint ItemId { get; set; }

        public ushort Count { get; set; }

        public int Matune { get; set; }
    }
}
