using PrideLor.Client.Logic.OneYuan;

/// <summary>
/// The one-yuan buy button: its red point follows the state of the offer.
/// </summary>
public class ShowEffectControl_oneyuan : ShowEffectControl
{
	public void RefreshUI()
	{
		ShowRedPoint(OneYuanData.IsShowIcon() && !OneYuanData.HasRead());
	}
}
