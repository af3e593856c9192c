using System;
using System.Collections.Generic;
using System.Data;

namespace IxmeRen.Abstractions.Extensions;

public static class DataRowExtensions
{
    /// <summary>
    /// The row's value in the first of the accepted column names that its table has (names
    /// compared ignoring case), or null when it has none of them.
    /// </summary>
    public static string SelectColumnName(this DataRow row, IEnumerable<string> columnNames)
    {
        foreach (var name in columnNames)
        {
            if (row.Table.Columns.Contains(name))
            {
                return row[name] == DBNull.Value ? null : row[name]?.ToString();
            }
        }

        return null;
    }
}
