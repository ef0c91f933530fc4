/*
 * Applies a function cell by cell to two-dimensional data and returns a new structure of the same
 * shape. The data is held either as rectangular arrays or as lists of row lists. Each overload
 * transforms one matrix, combines each cell with one fixed value, or combines the cells at
 * matching positions of two matrices. Shape is read from the first matrix only.
 */
using System;
using System.Collections.Generic;

namespace Functional
{
    public class MatrixMaps
    {

        public static T3[,] Map<T1, T2, T3>(T1[,] inMatrix, T2 inScalar, Func<T1, T2, T3> inFunction)
        {

            // GetUpperBound returns the last index, so adding one gives the count for zero-based
            // arrays. A 3 by 4 matrix has bounds 2 and 3, giving 3 rows and 4 columns.
            int rows = inMatrix.GetUpperBound(0) + 1;
            int columns = inMatrix.GetUpperBound(1) + 1;

            T3[,] returnMatrix = new T3[rows, columns];


            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    returnMatrix[i, j] = inFunction(inMatrix[i, j], inScalar);
                }
            }

            return returnMatrix;
        }

        

        public static T3[,] Map<T1, T2, T3>(T1[,] inMatrix1, T2[,] inMatrix2, Func<T1, T2, T3> inFunction)
        {

            // Dimensions come from inMatrix1 only, so inMatrix2 must be at least as large in each
            // dimension, and its extra cells are ignored.
            int rowsM1 = inMatrix1.GetUpperBound(0) + 1;
            int columnsM1 = inMatrix1.GetUpperBound(1) + 1;

            T3[,] returnMatrix = new T3[rowsM1,columnsM1];

            for (int i = 0; i < rowsM1; i++)
            {
                for (int j = 0; j < columnsM1; j++)
                {
                    returnMatrix[i, j] = inFunction(inMatrix1[i, j], inMatrix2[i, j]);
                }
            }

            return returnMatrix;

        }

        public static T2[,] Map<T1, T2>(T1[,] inMatrix, Func<T1, T2> inFunction)
        {

            int rows = inMatrix.GetUpperBound(0) + 1;
            int columns = inMatrix.GetUpperBound(1) + 1;

            T2[,] returnMatrix = new T2[rows, columns];

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    returnMatrix[i, j] = inFunction(inMatrix[i, j]);
                }
            }

            return returnMatrix;

        }



        public static List<List<T2>> Map<T1, T2>(List<List<T1>> inMatrix, Func<T1, T2> inFunction)
        {

            int rows = inMatrix.Count;
            // The column count comes from the first row and is used for every row. An empty outer
            // list throws here, each row needs at least that many items, and longer rows are cut
            // to the first row's length.
            int columns = inMatrix[0].Count;

            List<List<T2>> outList = new List<List<T2>>();


            for (int i = 0; i < rows; i++)
            {
                // A new row list is built for each row, so the output shares no row lists with the
                // input.
                List<T2> outRow = new List<T2>();
                List<T1> inRow = inMatrix[i];
                for (int j = 0; j < columns; j++)
                {
                    outRow.Add(inFunction(inRow[j]));
                }
                outList.Add(outRow);
            }

            return outList;

        }

        public static List<List<T3>> Map<T1, T2, T3>(List<List<T1>> inMatrix, T2 inScalar, Func<T1, T2, T3> inFunction)
        {

             int rows = inMatrix.Count;
            // Width is taken from the first row, as in the overload above, with the same rules for
            // empty and uneven input.
            int columns = inMatrix[0].Count;

            List<List<T3>> outList = new List<List<T3>>();

            for (int i = 0; i < rows; i++)
            {
                List<T3> outRow = new List<T3>();
                List<T1> inRow = inMatrix[i];
                for (int j = 0; j < columns; j++)
                {
                    outRow.Add(inFunction(inRow[j], inScalar));
                }
                outList.Add(outRow);
            }


            return outList;

        }


        public static List<List<T3>> Map<T1, T2, T3>(List<List<T1>> inMatrix1, List<List<T2>> inMatrix2, Func<T1, T2, T3> inFunction)
        {

            int rowsM1 = inMatrix1.Count;
            // Both matrices are walked using the first matrix's row count and its first row's
            // width. For rows [1, 2] and [3, 4] against [10, 20] and [30, 40] with addition, the
            // result is [11, 22] and [33, 44].
            int columnsM1 = inMatrix1[0].Count;

            List<List<T3>> outList = new List<List<T3>>();

            for (int i = 0; i < rowsM1; i++)
            {
                List<T3> outRow = new List<T3>();
                List<T1> inRow1 = inMatrix1[i];
                List<T2> inRow2 = inMatrix2[i];
                for (int j = 0; j < columnsM1; j++)
                {
                    outRow.Add(inFunction(inRow1[j], inRow2[j]));
                }
                outList.Add(outRow);
            }


            return outList;

        }


    }
}
