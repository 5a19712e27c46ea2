/*
 * Logs Firebase Analytics events when the object wakes: a Progress event at 100 percent and
 * app-open events. It also offers a content-selection event that callers can use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Analytics;
using Firebase;


public class FireBaseLogEvents : MonoBehaviour {

	void Awake()
	{
		// AnalyticsProgress also logs an app-open event, so together with EventAppOpen each Awake
		// records two app-open events.
		AnalyticsProgress(100.00f);
		EventAppOpen();
	}

	public void EventSelectContent(string contentType)
	{
		FirebaseAnalytics.LogEvent(
			  FirebaseAnalytics.EventSelectContent,
			   new Parameter[] {
				    new Parameter(FirebaseAnalytics.ParameterContentType, contentType),
				    new Parameter(FirebaseAnalytics.ParameterItemId, string.Empty) });
	}

	public void AnalyticsProgress(float percent)
	{
		// Logs a custom Progress event with a single float parameter named Percent.
		FirebaseAnalytics.LogEvent("Progress","Percent",percent);
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventAppOpen);
	}

	public void EventAppOpen()
	{
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventAppOpen);
	}

}
