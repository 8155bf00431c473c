/*
 * Turns semicolon-separated text into a 2D string grid with its rows in reverse order, and reads
 * 1-based columns from a stat dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public static class ExcelCSVParser
{
    public static string[,] GetCSVGrid(TextAsset csvFile)
    {
        if (csvFile == null)
        {
            Debug.Log("Archivo csv es null");
        }

        // Splits only on \r\n; a trailing \r\n adds an empty last line, stored as a row with "" in
        // column 0, which becomes row 0 after the reversal below.
        string[] lines = Regex.Split(csvFile.text, "\r\n");
        int maxColumn = 0;
        for (int i = 0; i < lines.Length; i++)
        {
            string[] lineValues = lines[i].Split(';');
            maxColumn = Mathf.Max(maxColumn, lineValues.Length);
        }

        // The grid is as wide as the longest line, so cells past a shorter line's end stay null.
        string[,] outputGrid = new string[lines.Length, maxColumn];
        for (int i = lines.Length - 1; i >= 0; i--)
        {
            string[] lineValues = lines[i].Split(';');

            for (int j = lineValues.Length - 1; j >= 0; j--)
            {
                if (lineValues[j] != null)
                {
                    outputGrid[i, j] = lineValues[j];
                }
            }
        }

        string[,] newArray = new string[lines.Length, maxColumn];

        // Row i is copied to row (rows - 1 - i) because contador drops by 2 per row: with 3 rows,
        // row 2 lands at 0, row 1 at 1 and row 0 at 2.
        int contador = outputGrid.GetLength(0) - 1;
        for (int i = outputGrid.GetLength(0) - 1; i >= 0; i--)
        {
            for (int j = 0; j < outputGrid.GetLength(1); j++)
            {
                newArray[i - contador, j] = outputGrid[i, j];
            }
            contador -= 2;
        }
        return newArray;
    }

    public static float RetrieveValueFromStatDictionary(Dictionary<string, List<float>> _dict, string _key, int _column)
    {

        // Column 1 reads index 0; a missing key returns 0, and a column outside 1 to Count throws
        // ArgumentOutOfRangeException.
        if(_dict.TryGetValue(_key, out List<float> _return))
        {
            return (_return[_column-1]);

        }
        return 0;
    }
}
