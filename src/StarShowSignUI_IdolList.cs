/// <summary>
/// The paged list of the star show sign-up views: cells of fans or idols from the view's DataList.
/// </summary>
public class StarShowSignUI_IdolList : UIOverlappedGrid
{
    /// <summary>
    /// Whether a cell is filling its page.
    /// </summary>
    public bool IsLoading { get; set; }
}
