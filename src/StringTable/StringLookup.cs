namespace StringTable
{
    /// <summary>
    /// Stand-in for the product's hidden string table. Its texts are not decoded here: each id
    /// gives the marker "#id".
    /// </summary>
    public static class StringLookup
    {
        public static string GetString(int id)
        {
            return "#" + id;
        }
    }
}
