namespace DataVille
{
    /// <summary>
    /// The sheet's columns in the order they unlock. The header of column i is the name of value i.
    /// </summary>
    public enum DataColumnNames
    {
        Name,
        Address,
        City,
        State,
        Zip,
        Phone,
        Email,
        Company
    }
}
