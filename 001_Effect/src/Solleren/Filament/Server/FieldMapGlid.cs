/*
 * Holds a 256 by 256 grid of random 0/1 cells and maps between cells and world positions, with row
 * y as world z and column x as world x.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

namespace Solleren.Filament.Server
{
    /// <summary>
    /// フィールドのMapglidクラス
    /// </summary>
    class FieldMapGlid
    {
        public const int FieldGlid_WidthMax = 256;
        public const int FieldGlid_HeightMax = 256;

        public ushort[,] grid = new ushort[FieldGlid_WidthMax,FieldGlid_HeightMax];
        private System.Random Random = new System.Random();

        public FieldMapGlid()
        {
            RandomSet();
        }

        public void RandomSet()
        {
            for (int y = 0; y < FieldGlid_HeightMax; y++)
            {
                for (int x = 0; x < FieldGlid_WidthMax; x++)
                {
                    // Next(0, 2) excludes 2, so each cell is 0 or 1.
                    grid[y, x] = (ushort)Random.Next(0, 2);
                }
            }
        }

        public Vector3 FindGlid(ushort gridparam)
        {
            int x, y;
            // Random cells are drawn until one equals gridparam. The loop ends only if some cell
            // holds that value, and after RandomSet that means 0 or 1.
            while (true)
            {
                x = Random.Next(0, FieldGlid_WidthMax);
                y = Random.Next(0, FieldGlid_HeightMax);
                if (grid[y,x] == gridparam)
                {
                    break;
                }
            }

            // Height is fixed at 10. Example: a hit at grid[200,37] returns (37,10,200).
            return new Vector3(x, 10, y);
        }

        public ushort Grid(Vector3 position)
        {
            // Coordinates are truncated toward zero, so (37.9,·,200.4) reads grid[200,37]; values
            // that truncate outside 0 to 255 throw IndexOutOfRangeException.
            return grid[(int)position.z, (int)position.x];
        }
    }

}
