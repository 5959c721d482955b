using System.Collections.Generic;

/// <summary>
/// A loaded table's records by their id, in the order of the file.
/// </summary>
public class DataTableType : Dictionary<int, object>
{
}
