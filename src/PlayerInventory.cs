using System.Collections.Generic;

namespace Json
{
    /// <summary>
    /// Item counts by key ("name_level"); saved with the account.
    /// </summary>
    public class PlayerInventory
    {
        public Dictionary<string, int> ItemInfos = new Dictionary<string, int>();
    }
}
