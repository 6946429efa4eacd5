namespace PrideLor.Client.Logic.Prefab
{
    /// <summary>
    /// The short message shown over the screen; it keeps the text it shows.
    /// </summary>
    public class ToastTips
    {
        public string Content { get; private set; }

        public void ShowToast(string content)
        {
            Content = content;
        }
    }

    /// <summary>
    /// Holds the views the client makes once and shows over every screen.
    /// </summary>
    public class DynamicPrefabMgr
    {
        private static readonly DynamicPrefabMgr m_Instance = new DynamicPrefabMgr();
        private readonly ToastTips m_ToastTips = new ToastTips();

        public static DynamicPrefabMgr Instance
        {
            get { return m_Instance; }
        }

        public ToastTips ToastTips
        {
            get { return m_ToastTips; }
        }
    }
}
