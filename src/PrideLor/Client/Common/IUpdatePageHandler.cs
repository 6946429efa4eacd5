namespace PrideLor.Client.Common
{
    /// <summary>
    /// Told by a paged grid which page it shows, out of how many.
    /// </summary>
    public interface IUpdatePageHandler
    {
        void OnUpdatePage(int curPage, int totalPage);
    }
}
