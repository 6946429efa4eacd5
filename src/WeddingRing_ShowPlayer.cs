using UnityEngine;
using PrideLor.Client.Data.ActionEffect;

/// <summary>
/// The preview model of the wedding ring window: it plays a ring's action effect and command. The
/// renderer is not rebuilt: it keeps the effect and command it shows.
/// </summary>
public class WeddingRing_ShowPlayer : MonoBehaviour
{
    public ActionEffectBaseInfo EffectInfo { get; private set; }

    public int Commend { get; private set; }

    public void ShowPreView(ActionEffectBaseInfo effectInfo, int commend)
    {
        EffectInfo = effectInfo;
        Commend = commend;
        gameObject.SetActive(true);
    }
}
