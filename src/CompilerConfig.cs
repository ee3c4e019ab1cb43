namespace Norvavan.Tracking
{
    /// <summary>
    /// Build-time feature switches; EMAIL != 0 builds the e-mail reporting in.
    /// </summary>
    public static class CompilerConfig
    {
        public const int EMAIL = 1;
    }
}
