using PrideLor.Client.Common;

namespace PrideLor.Client.Logic
{
    /// <summary>
    /// What the client reads of its own player.
    /// </summary>
    public static class CommonLogic
    {
        public static Sex_Type GetMainPlayerSexType()
        {
            return CommonLogicData.MainPlayer.RoleAttr.IsBoy ? Sex_Type.Male : Sex_Type.Female;
        }
    }
}
