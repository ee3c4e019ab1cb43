namespace IntelliLock.Licensing
{
    /// <summary>
    /// The two expired states tell an ended evaluation from an ended full license.
    /// </summary>
    public enum LicenseStatus
    {
        Licensed,
        EvaluationMode,
        EvaluationExpired,
        FullVersionExpired
    }
}
