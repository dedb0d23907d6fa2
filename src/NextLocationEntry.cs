/*
 * Points at the next location's bundle and index. IsEmpty is true when none is set, the asset is
 * DOGS or the index is negative, so the defaults count as empty.
 */
using System;

[Serializable]
public class NextLocationEntry
{
    public AssetLoadingManager.Assets asset;
    public bool none = true;
    public int index = -100;

    public bool IsEmpty()
    {
        return none || asset == AssetLoadingManager.Assets.DOGS  || index < 0;
    }
}
