// Stand-in for the CSVReader helper script the game takes from outside: the parsing is handed
// to the CsvHelper package.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;

public class CSVReader
{
	/// <summary>
	/// The cells as grid[column, row]; blank lines are skipped, missing cells are null.
	/// </summary>
	public static string[,] SplitCsvGrid(string csvText)
	{
		var rows = new List<string[]>();
		var config = new CsvConfiguration(CultureInfo.InvariantCulture) { HasHeaderRecord = false, IgnoreBlankLines = true };
		using (var parser = new CsvParser(new StringReader(csvText), config)) {
			while (parser.Read()) { rows.Add(parser.Record); }
		}
		var grid = new string[rows.Count == 0 ? 0 : rows.Max(r => r.Length), rows.Count];
		for (int y = 0; y < rows.Count; ++y) {
			for (int x = 0; x < rows[y].Length; ++x) { grid[x, y] = rows[y][x]; }
		}
		return grid;
	}
}
