/*
 * Builds the tile map for the current stage and keeps only tiles near the selected player visible.
 * Initialize reads the stage's map name and light. CreateTileObject then parses a comma-separated
 * map asset into tile entities, object entities and an A* node grid handed to MoveLogic. Each
 * Execute either rebuilds the stored map when the static isReload flag is set, or runs RenderHide.
 * RenderHide hides the tile window around the last focus point and shows the window around the
 * player.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class System_CreateMap : IExecuteSystem, IInitializeSystem
{
    readonly GameContext game;

    /// <summary>
    /// One tile entity per map cell, kept in the order CreateTileObject creates them.
    /// </summary>
    List<GameEntity> tiles = new List<GameEntity>();
    /// <summary>
    /// Object entities indexed [row, column]; cells without an object stay null.
    /// </summary>
    GameEntity[,] objects;

    /// <summary>
    /// Set from outside to have the next Execute rebuild the map; Execute clears it before
    /// rebuilding.
    /// </summary>
    public static bool isReload = false;

    public System_CreateMap(Contexts contexts)
    {
        game = contexts.game;
    }

    /// <summary>
    /// Player ID and position the visible window was last built around; they start as -1 and zero.
    /// </summary>
    public int focusID = -1;
    public Vector2 focusPos = Vector2.zero;

    void IInitializeSystem.Initialize()
    {
        int mapIndex = System_PlayerInit.g_AccountInfo.StageNumber;
        StageInfo info = InGameDataManager.GetStage(mapIndex);

        string mapName = info.MapName;
        loadMapName = mapName;
        // Stage light is divided by 1000, e.g. 750 becomes 0.75.
        GameController.LightValue = info.StageLight / 1000.0f;

        CreateTileObject(mapName);

        // Loading is marked finished only after the map and path grid are built.
        LoadingManager.IsLoading = false;
    }

    public void Execute()
    {
        if (isReload)
        {
            isReload = false;
            CreateTileObject(loadMapName);
        }
        else
        {
            RenderHide();
        }
    }

    public Vector2[] MinMaxOffsetTile(Vector2 TilePos)
    {
        // Half-window sizes in cells: 11 columns and 13 rows on each side of the centre, clamped
        // to the map. E.g. centre (5, 20) on a 100 by 100 map gives columns 0 to 16 and rows 7 to
        // 33.
        int w = 11;
        int h = 13;

        float startX = TilePos.x - w;
        if (startX < 0)
            startX = 0;

        float endX = TilePos.x + w;
        if (endX >= MoveLogic.SizeW)
            endX = MoveLogic.SizeW - 1;

        float startY = TilePos.y - h;
        if (startY < 0)
            startY = 0;

        float endY = TilePos.y + h;
        if (endY >= MoveLogic.SizeH)
            endY = MoveLogic.SizeH - 1;

        Vector2 min = new Vector2(startX, startY);
        Vector2 max = new Vector2(endX, endY);

        return new Vector2[2] { min, max };
    }

    public void RenderHide()
    {
        int playId = System_PlayerInit.GetSelectPlayer();

        GameEntity selectEntity = EntityGenerator.GetEntity(playId);

        if(selectEntity == null)
        {
            return;
        }

        if (!selectEntity.hasPosition)
        {
            return;
        }

        Vector2 curPoint = selectEntity.position.value;

        // While the focus player is unchanged, nothing is redone until the player has moved at
        // least 50 from the last focus position.
        if (focusID == playId)
        {
            float dist = CommonMathLogic.GetDist(curPoint, focusPos);
            if (dist < 50)
            {
                return;
            }
        }

        bool indexModify = false;

        // Both positions are converted by MoveLogic.MinMaxVector, and the results are used as the
        // centre cells of the old and new windows.
        Vector2 oldCur = MoveLogic.MinMaxVector(focusPos);
        Vector2 newCur = MoveLogic.MinMaxVector(curPoint);

        // focusPos moves on every update that gets this far, even when focusID is left unchanged.
        focusPos = curPoint;

        Vector2[] oldMinMax = MinMaxOffsetTile(oldCur);
        Vector2 oldMin = oldMinMax[0];
        Vector2 oldMax = oldMinMax[1];

        // The end bounds are inclusive, like the start bounds.
        for (int y = (int)oldMin.y; y <= oldMax.y; y++)
        {
            for (int x = (int)oldMin.x; x <= oldMax.x; x++)
            {
                // tiles is filled row by row with the row length taken from the map width (SizeW),
                // and the same index math is used to show tiles again below.
                int index = (y * MoveLogic.SizeW) + x;
                GameEntity tile = tiles[index];
                if (tile.hasView && tile.view.gameObject != null)
                {
                    if (tile.view.gameObject.activeInHierarchy)
                        tile.view.gameObject.SetActive(false);
                }

                if (objects[y, x] != null && objects[y, x].hasView && objects[y, x].view.gameObject != null)
                {
                    if (objects[y, x].view.gameObject.activeInHierarchy)
                        objects[y, x].view.gameObject.SetActive(false);
                }
            }
        }


        Vector2[] minMaxOffsetTile = MinMaxOffsetTile(newCur);
        Vector2 min = minMaxOffsetTile[0];
        Vector2 max = minMaxOffsetTile[1];

        // Showing runs after hiding, so cells that lie in both windows are hidden and then shown
        // again.
        for (int y = (int)min.y; y <= max.y; y++)
        {
            for (int x = (int)min.x; x <= max.x; x++)
            {
                int index = (y * MoveLogic.SizeW) + x;
                GameEntity tile = tiles[index];
                if (tile.hasView && tile.view.gameObject != null)
                {
                    if (!tile.view.gameObject.activeInHierarchy)
                    {
                        indexModify = true;
                        tile.view.gameObject.SetActive(true);
                    }
                }

                if (objects[y, x] != null && objects[y, x].hasView && objects[y, x].view.gameObject != null)
                {
                    if (!objects[y, x].view.gameObject.activeInHierarchy)
                        objects[y, x].view.gameObject.SetActive(true);
                }
            }
        }

        // focusID changes only when some tile had to be turned on, which includes overlap cells
        // hidden just above.
        if (indexModify)
        {
            focusID = playId;
        }

    }



    void CreateTileObject(string MapFileName)
    {
        // Old tiles and objects are removed first. The object loop uses MoveLogic's current sizes,
        // so it has to run before MoveLogic is reset for the new map.
        if (tiles.Count > 0)
        {
            foreach (GameEntity entity in tiles)
            {
                entity.Remove();
            }
            tiles.Clear();
        }

        if (objects != null)
        {
            for (int y = 0; y < MoveLogic.SizeH; y++)
            {
                for (int x = 0; x < MoveLogic.SizeW; x++)
                {
                    if (objects[y, x] != null)
                    {
                        objects[y, x].Remove();
                    }
                }
            }
            objects = null;
        }

        int sizeW = 0;
        int sizeH = 0;
        int[][] tileInfo = null;
        int[][] attInfo = null;
        int[][] objectInfo = null;

        int readIndex = 0;

        // Map asset format: width and height, then three width-by-height grids in row order (tile
        // numbers, attributes, object numbers), with one value skipped after each grid. A 3 by 2
        // map reads 2 + 3 × (6 + 1) = 23 values. A missing asset or too few values throws.
        TextAsset textAsset = (TextAsset)Resources.Load("Map/" + MapFileName, typeof(TextAsset));
        string readString = textAsset.text;

        string[] lines = readString.Split(',');

        sizeW = int.Parse(lines[readIndex++]);
        sizeH = int.Parse(lines[readIndex++]);

        tileInfo = new int[sizeH][];
        for (int y = 0; y < sizeH; y++)
        {
            tileInfo[y] = new int[sizeW];
            for (int x = 0; x < sizeW; x++)
            {
                int tileNumber = int.Parse(lines[readIndex++]);
                tileInfo[y][x] = tileNumber;
            }
        }
        ++readIndex;

        attInfo = new int[sizeH][];
        for (int y = 0; y < sizeH; y++)
        {
            attInfo[y] = new int[sizeW];
            for (int x = 0; x < sizeW; x++)
            {
                int attNumber = int.Parse(lines[readIndex++]);
                attInfo[y][x] = attNumber;
            }
        }
        ++readIndex;

        objectInfo = new int[sizeH][];
        for (int y = 0; y < sizeH; y++)
        {
            objectInfo[y] = new int[sizeW];
            for (int x = 0; x < sizeW; x++)
            {
                int objectNumber = int.Parse(lines[readIndex++]);
                objectInfo[y][x] = objectNumber;
            }
        }
        ++readIndex;

        int mapWidth = sizeW;
        int mapHeight = sizeH;

        // Cells are 16 units square, so cell (i, j) sits at (i × 16, j × 16).
        int gridWidth = 16;
        int gridHeight = 16;

        // The node grid is indexed [x, y], while objects and the parsed grids are [y, x].
        MyPathNode[,] nodes = new MyPathNode[mapWidth, mapHeight];
        objects = new GameEntity[mapHeight, mapWidth];

        int rerollingIndex = 0;

        for (int j = 0; j < mapHeight; j++)
        {
            for (int i = 0; i < mapWidth; i++)
            {
                //타일 생성
                GameEntity t = game.CreateEntity();
                // Tiles are added row by row, so cell (i, j) is at index j × width + i, which is
                // the index RenderHide uses.
                tiles.Add(t);

                t.AddPosition(new Vector2(i * gridWidth, j * gridHeight));
                t.AddResource(false, Prefab.Tile_01, tileInfo[j][i]);

                // Only a non-zero object number creates an object entity, and that entity is
                // placed on the ordered layer.
                if (objectInfo[j][i] != 0)
                {
                    GameEntity o = game.CreateEntity();
                    objects[j, i] = o;
                    o.AddPosition(new Vector2(i * gridWidth, j * gridHeight));
                    o.AddResource(false, (Prefab)(171 + objectInfo[j][i]), 0);
                    o.isOrderLayer = true;
                }

                bool isWall = false;
                // Any non-zero attribute marks the cell as a wall for path finding.
                if (attInfo[j][i] != 0)
                {
                    isWall = true;
                }
                nodes[i, j] = new MyPathNode { IsWall = isWall, X = i, Y = j };
            }
        }

        // The previous path grid is cleared before the new nodes are installed.
        MoveLogic.Clear();

        MoveLogic.SetaStar(nodes, null, mapWidth, mapHeight, gridWidth, gridHeight, gridWidth, gridHeight, rerollingIndex);

        // Visibility is updated at once for the new map.
        RenderHide();
    }

    /// <summary>
    /// Static, so it keeps the map name that Execute reloads when isReload is set.
    /// </summary>
    public static string loadMapName = string.Empty;
}
