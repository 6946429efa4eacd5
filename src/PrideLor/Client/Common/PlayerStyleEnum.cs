namespace PrideLor.Client.Common
{
    /// <summary>
    /// The ways a song is played in a room.
    /// </summary>
    public enum SongMode : byte
    {
        None = 0,
        Tradition,
        Audition,
        Osu,
        SuperOsu,
        Rhythm,
    }

    /// <summary>
    /// The styles a player takes by scene or show.
    /// </summary>
    public enum PlayerStyleType : byte
    {
        BigMamaPlayer,
        CeremonyOut,
        Guide,
        StarShowHeadline,
    }

    /// <summary>
    /// How a player moves from place to place; the move clip is named for it.
    /// </summary>
    public enum PlayerMoveType : byte
    {
        Run,
        Walk,
    }

    /// <summary>
    /// The scenes whose moving script a style adds.
    /// </summary>
    public enum SceneMove : byte
    {
        BigMama,
        CeremonyOut,
    }
}
