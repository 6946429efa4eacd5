namespace PrideLor.Client.Logic.Puzzle
{
    public static class PuzzleData
    {
        public static bool m_PuzzleOpen;
    }
}
