/*
 * Chartboost options: status bar handling, deep-link click error codes, and level types.
 */
namespace ChartboostSDK {

	public enum CBStatusBarBehavior{Ignore, RespectButtons, Respect};

    /**
     * Error codes for deep link attempts
     */
    public enum CBClickError{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	};

	public enum CBLevelType{
		
		/// <summary>
		/// Level types are numbered explicitly from 1, so none of them has the value 0.
		/// </summary>
		HIGHEST_LEVEL_REACHED= 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	};

}
