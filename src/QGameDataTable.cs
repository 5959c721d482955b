using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// One data table: tab-separated text whose first row names the columns; each later row is an
/// ArrayList of its cells, read by column name.
/// </summary>
public class QGameDataTable
{
	Dictionary<string, int> m_Columns = new Dictionary<string, int>();
	List<ArrayList> m_Rows = new List<ArrayList>();

	public QGameDataTable(string text)
	{
		string[] lines = text.Replace("\r", "").Split('\n');
		bool header = true;
		foreach (string line in lines)
		{
			if (line.Trim().Length == 0)
			{
				continue;
			}
			string[] cells = line.Split('\t');
			if (header)
			{
				for (int i = 0; i < cells.Length; ++i)
				{
					m_Columns[cells[i].Trim()] = i;
				}
				header = false;
				continue;
			}
			m_Rows.Add(new ArrayList(cells));
		}
	}

	public List<ArrayList> Rows
	{
		get { return m_Rows; }
	}

	/// <summary>
	/// The cell of the named column; a column the header lacks throws.
	/// </summary>
	public string GetDataByString(ArrayList arrayData, string column)
	{
		int index;
		if (!m_Columns.TryGetValue(column, out index))
		{
			throw new KeyNotFoundException("Data table has no column " + column);
		}
		return index < arrayData.Count ? ((string)arrayData[index]).Trim() : string.Empty;
	}

	/// <summary>
	/// The cell as a whole number; an empty cell reads 0.
	/// </summary>
	public int GetDataByInt(ArrayList arrayData, string column)
	{
		string cell = GetDataByString(arrayData, column);
		return cell.Length == 0 ? 0 : int.Parse(cell, CultureInfo.InvariantCulture);
	}

	public float GetDataByFloat(ArrayList arrayData, string column)
	{
		string cell = GetDataByString(arrayData, column);
		return cell.Length == 0 ? 0f : float.Parse(cell, CultureInfo.InvariantCulture);
	}
}
