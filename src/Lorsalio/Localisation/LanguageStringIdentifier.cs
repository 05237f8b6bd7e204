namespace Lorsalio.Localisation
{
	/// <summary>
	/// Each name but None is the key of a string in the language files.
	/// </summary>
	public enum LanguageStringIdentifier
	{
		None,
		LOADING,
		LEAVE_APPLICATION_TITLE,
		LEAVE_APPLICATION_CONFIRMATION,
		LEAVE_APPLICATION_ACCEPT,
		LEAVE_APPLICATION_REFUSE,
		ACTION_REMOVE_FRIEND,
		LABEL_FRIEND_REMOVED,
		LABEL_FRIEND_NOT_FOUND,
		LABEL_FRIEND_ERROR,
		IAP_ERROR_NO_INTERNET_INFO,
		ACTION_DONE,
		ACTION_OK
	}
}
