namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Language of the texts (ID_LANGUAGE). The numeric value is the id of the matching row in the database; the code states none, so the members keep their declared order.
    /// </summary>
    public enum Language
    {
        English,
        Polish,
        French,
        Russian,
        Serbian,
        Spanish
    }
}
