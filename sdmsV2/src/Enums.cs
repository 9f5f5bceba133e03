namespace sdmsV2
{
    /// <summary>
    /// The edition the account's user group stands for; the server sends it as UserGroupIdent.
    /// </summary>
    public enum smallDMSVersion
    {
        Community = 0,
        Professional = 1
    }

    /// <summary>
    /// What happens to an imported file; the values are the indexes of the import combo box.
    /// </summary>
    public enum ImportProcess
    {
        Copy = 0,
        Move = 1
    }

    public enum ReminderIsDone
    {
        No = 0,
        Yes = 1
    }

    public enum NotificationType
    {
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// The kind of object a search filter stands for.
    /// </summary>
    public enum SearchFilterType
    {
        Address,
        DocumentType,
        Project
    }

    public enum versionStatus
    {
        Stable,
        Beta
    }
}
