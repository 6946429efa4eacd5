namespace PrideLor.Client.Common
{
    /// <summary>
    /// What a window is opened with: its extra data, the window it opens over and the window to go
    /// back to when it closes.
    /// </summary>
    public class WndData
    {
        public WndData(object exData, UIFlag parentFlag, UIFlag returnFlag)
        {
            ExData = exData;
            ParentFlag = parentFlag;
            ReturnFlag = returnFlag;
        }

        public object ExData { get; private set; }

        public UIFlag ParentFlag { get; private set; }

        public UIFlag ReturnFlag { get; private set; }
    }
}
