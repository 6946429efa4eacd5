using System.Collections.Generic;

namespace PrideLor.Client.Data.ActionEffect
{
    /// <summary>
    /// One variant of an action effect.
    /// </summary>
    public class ActionEffectBaseInfo
    {
    }

    /// <summary>
    /// An action effect, with its variant for each sex.
    /// </summary>
    public class ActionEffectDataInfo
    {
        public ActionEffectBaseInfo MaleInfo { get; set; }

        public ActionEffectBaseInfo FemaleInfo { get; set; }
    }

    /// <summary>
    /// The action effect table by id, as the static data loader fills it.
    /// </summary>
    public static class ActtionEffectMgr
    {
        public static readonly Dictionary<uint, ActionEffectDataInfo> m_ActionEffectDic = new Dictionary<uint, ActionEffectDataInfo>();

        public static ActionEffectDataInfo GetAcitonEffectInfoByID(uint id)
        {
            return m_ActionEffectDic.GetValueOrDefault(id);
        }
    }
}
