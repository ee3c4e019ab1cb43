namespace z8eIqhwlhGd8T1kqvt
{
    /// <summary>
    /// Called first in several constructors; it has nothing to do here.
    /// </summary>
    public static class YyfcvaLl3CtsLZruqw
    {
        public static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}
