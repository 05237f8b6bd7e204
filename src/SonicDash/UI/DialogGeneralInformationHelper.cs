namespace SonicDash.UI
{
    public static class DialogGeneralInformationHelper
    {
        /// <summary>
        /// Shows the general information dialog now, or, when enqueued, after the dialogs already
        /// waiting.
        /// </summary>
        public static void OpenDialogGeneralInformation(DialogGeneralInformation.DisplayProperties properties, bool enqueue)
        {
            if (enqueue)
            {
                DialogSystem.Instance.EnqueuePage(DialogPageIdentifier.general_information, properties, null);
            }
            else
            {
                DialogSystem.Instance.ShowPage(DialogPageIdentifier.general_information, properties, null);
            }
        }
    }
}
