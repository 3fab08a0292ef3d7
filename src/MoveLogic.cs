using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The wall grid of the loaded map, tile/world conversion and A* paths over it. Tile (x, y) has
/// world point (TileSizeW * x, TileSizeH * y); a world point belongs to the nearest tile.
/// </summary>
public static class MoveLogic
{
    public static int SizeW;
    public static int SizeH;
    public static int TileSizeW = 16;
    public static int TileSizeH = 16;

    static MyPathNode[,] nodes;

    /// <summary>
    /// Takes the map's nodes, indexed [x, y], width first. The second argument and the last three are not used.
    /// </summary>
    public static void SetaStar(MyPathNode[,] mapNodes, object unused, int width, int height, int tileW, int tileH, int nodeW, int nodeH, int rerolling)
    {
        nodes = mapNodes;
        SizeW = width;
        SizeH = height;
        TileSizeW = tileW;
        TileSizeH = tileH;
    }

    public static void Clear()
    {
        nodes = null;
        SizeW = 0;
        SizeH = 0;
    }

    static int Tile(float v, int size)
    {
        return Mathf.FloorToInt(v / size + 0.5f);
    }

    static bool IsWall(int x, int y)
    {
        return x < 0 || y < 0 || x >= SizeW || y >= SizeH || nodes[x, y].IsWall;
    }

    /// <summary>
    /// World point to its tile, kept inside the map.
    /// </summary>
    public static Vector2 MinMaxVector(Vector2 point)
    {
        int x = System.Math.Max(0, System.Math.Min(SizeW - 1, Tile(point.x, TileSizeW)));
        int y = System.Math.Max(0, System.Math.Min(SizeH - 1, Tile(point.y, TileSizeH)));
        return new Vector2(x, y);
    }

    /// <summary>
    /// Tile to its world point.
    /// </summary>
    public static Vector2 TilePositionVector(Vector2 tile)
    {
        return new Vector2(tile.x * TileSizeW, tile.y * TileSizeH);
    }

    /// <summary>
    /// Points outside the map count as walls.
    /// </summary>
    public static bool IsWallTile(Vector2 point, int tileSize)
    {
        return IsWall(Tile(point.x, tileSize), Tile(point.y, tileSize));
    }

    /// <summary>
    /// A* over the tiles, 8 directions without cutting wall corners. The path runs from the tile of
    /// from to the tile of to, both included, as world points; null when to is a wall or cannot be reached.
    /// </summary>
    public static LinkedList<MyPathNode> GetPath(Vector2 from, Vector2 to)
    {
        int tx = Tile(to.x, TileSizeW);
        int ty = Tile(to.y, TileSizeH);
        if (IsWall(tx, ty))
            return null;

        Vector2 startTile = MinMaxVector(from);
        int start = (int)startTile.y * SizeW + (int)startTile.x;

        int[,] g = new int[SizeW, SizeH];
        int[,] prev = new int[SizeW, SizeH];
        for (int x = 0; x < SizeW; x++)
            for (int y = 0; y < SizeH; y++)
                g[x, y] = int.MaxValue;
        g[start % SizeW, start / SizeW] = 0;

        var open = new PriorityQueue<int, int>();
        open.Enqueue(start, 0);
        while (open.TryDequeue(out int cur, out int f))
        {
            int cx = cur % SizeW;
            int cy = cur / SizeW;
            // A tile queued again with a lower cost leaves its old entry behind.
            if (f > g[cx, cy] + Estimate(cx, cy, tx, ty))
                continue;

            if (cx == tx && cy == ty)
            {
                var path = new LinkedList<MyPathNode>();
                for (int i = cur; ; i = prev[i % SizeW, i / SizeW])
                {
                    path.AddFirst(new MyPathNode { X = (i % SizeW) * TileSizeW, Y = (i / SizeW) * TileSizeH });
                    if (i == start)
                        return path;
                }
            }

            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    int nx = cx + dx;
                    int ny = cy + dy;
                    if ((dx == 0 && dy == 0) || IsWall(nx, ny))
                        continue;
                    if (dx != 0 && dy != 0 && (IsWall(nx, cy) || IsWall(cx, ny)))
                        continue;

                    int cost = g[cx, cy] + (dx != 0 && dy != 0 ? 14 : 10);
                    if (cost >= g[nx, ny])
                        continue;
                    g[nx, ny] = cost;
                    prev[nx, ny] = cur;
                    open.Enqueue(ny * SizeW + nx, cost + Estimate(nx, ny, tx, ty));
                }
            }
        }
        return null;
    }

    static int Estimate(int x, int y, int tx, int ty)
    {
        int dx = System.Math.Abs(x - tx);
        int dy = System.Math.Abs(y - ty);
        return 10 * (dx + dy) - 6 * System.Math.Min(dx, dy);
    }

    public static Vector2 GetFirstValue(LinkedList<MyPathNode> path)
    {
        return new Vector2(path.First.Value.X, path.First.Value.Y);
    }

    /// <summary>
    /// Drops the first node; false when none is left.
    /// </summary>
    public static bool RemoveFirstValue(LinkedList<MyPathNode> path)
    {
        path.RemoveFirst();
        return path.Count > 0;
    }
}
