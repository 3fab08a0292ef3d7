using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A monster's drop table, found by the monster's DropIndex.
/// </summary>
public class DropItemGroup
{
    public int DropIndex;
    public List<DropItem> Items;

    /// <summary>
    /// The items that drop this time, each by its own per-mille chance.
    /// </summary>
    public List<DropItem> GetDropItem()
    {
        return Items.Where(i => Random.Range(0, 1000) < i.DropProb).ToList();
    }
}
