namespace PrideLor.Client.Common
{
    /// <summary>
    /// The page the settings window (ui_allgamesetting) opens on.
    /// </summary>
    public enum SettingType : byte
    {
        None = 0,
        Guide,
    }
}
