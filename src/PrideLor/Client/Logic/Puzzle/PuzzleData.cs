using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Puzzle
{
    public static class PuzzleData
    {
        public static bool m_PuzzleOpen;

        public static readonly List<PuzzleInfo> m_PuzzleList = new List<PuzzleInfo>();
    }

    /// <summary>
    /// A puzzle: the pieces (normal or special) that complete it, and when it was completed (0 while not).
    /// </summary>
    public class PuzzleInfo
    {
        public RewardItemElem m_NormalItem = new RewardItemElem();
        public RewardItemElem m_SpecialItem = new RewardItemElem();
        public int m_CompleteTime;
    }
}
