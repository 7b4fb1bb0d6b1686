using System;

public class CSVReader
{
	// grid[column,row]: a row for each line of the text (a final newline leaves an empty last line),
	// the columns split at commas, and one spare empty row after the last line.
	static public string[,]	SplitCsvGrid(string csvText)
	{
		string[]	lines	=csvText.Split('\n');
		int			width	=0;
		for(int y=0; y<lines.Length; y++)
		{
			width	=Math.Max(width,lines[y].Split(',').Length);
		}
		string[,]	grid	=new string[width,lines.Length+1];
		for(int y=0; y<lines.Length; y++)
		{
			string[]	row	=lines[y].Split(',');
			for(int x=0; x<row.Length; x++)
			{
				grid[x,y]	=row[x].Trim();
			}
		}
		return grid;
	}
}
