namespace PrideLor.Client.Logic.StarShow
{
    /// <summary>
    /// The steps of the star show guide.
    /// </summary>
    public enum StarShowGuideStep : byte
    {
        None = 0,
        EnterStarShow,
        End,
    }
}
