/*
 * Forwards button presses to the shared AdsManager so each network's show path can be triggered by
 * hand. It depends on AdsManager.Instance having been set by an earlier Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AdsTest : MonoBehaviour {


	public void AdmobInt()
	{
		AdsManager.Instance.ShowAdmobInterstitial();
	}

	public void Unity()
	{
		AdsManager.Instance.ShowUnityAd();
	}

	public void Heyzap()
	{
		AdsManager.Instance.ShowHeyzapVideo();
	}

	public void ChartboostInt()
	{
		AdsManager.Instance.ShowChartboostInterstitial();
	}

	public void ChartboostVideo()
	{
		AdsManager.Instance.ShowChartbosstVideo();
	}

}
