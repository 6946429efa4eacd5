using UnityEngine;
using PrideLor.Client.Data.Tips;

/// <summary>
/// A label showing one of its texts (tips keys), chosen by index.
/// </summary>
public class SelectLabel : MonoBehaviour
{
	[SerializeField]
	private UILabel m_Label;

	[SerializeField]
	private string[] m_TipsKeys;

	public void SetText(int index)
	{
		m_Label.text = SystemTips.GetTipsContent(m_TipsKeys[index]);
	}
}
