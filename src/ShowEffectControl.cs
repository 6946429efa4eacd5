using UnityEngine;
using PrideLor.Client.Common;

/// <summary>
/// The marks of a main-city button: red point, particle, "new" sprite, and its content, hidden
/// while the button's unlock show is pending.
/// </summary>
public class ShowEffectControl : MonoBehaviour
{
	[SerializeField]
	private GameObject m_RedPoint;

	[SerializeField]
	private GameObject m_Particle;

	[SerializeField]
	private GameObject m_NewSprite;

	[SerializeField]
	private GameObject m_ChildObj;

	public void ShowRedPoint(bool isShow)
	{
		UIUtils.SetActive(m_RedPoint, isShow);
	}

	public void PlayParticle(bool isPlay)
	{
		UIUtils.SetActive(m_Particle, isPlay);
	}

	public void OpenNewSprite(bool isOpen)
	{
		UIUtils.SetActive(m_NewSprite, isOpen);
	}

	public void IsOpenChildObj(bool isOpen)
	{
		UIUtils.SetActive(m_ChildObj, isOpen);
	}
}
