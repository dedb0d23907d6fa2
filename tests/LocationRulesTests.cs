using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LocationRulesTests
{
    static LocationVersionEntry Entry(params int[] googlePlayVersion)
    {
        // Makes one Google Play entry per given number; no numbers gives an empty list.
        var versions = googlePlayVersion.Select(v => new PlatformVersionEntry { platform = Platforms.GOOGLE_PLAY, version = v });
        return new LocationVersionEntry { location = new GameObject().AddComponent<LocationData>(), version = versions.ToList() };
    }

    static UniLocationData Uni(params LocationVersionEntry[] locations)
    {
        var uni = new GameObject().AddComponent<UniLocationData>();
        uni.locations = locations;
        return uni;
    }

    /// <summary>
    /// Ids 0 and 101 go to LOCATION0, while 1, 100 and -1 go to LOCATION1, so both ends of 1 to 100
    /// and a negative id are covered.
    /// </summary>
    [Theory]
    [InlineData(0, AssetLoadingManager.Assets.LOCATION0)]
    [InlineData(1, AssetLoadingManager.Assets.LOCATION1)]
    [InlineData(100, AssetLoadingManager.Assets.LOCATION1)]
    [InlineData(101, AssetLoadingManager.Assets.LOCATION0)]
    [InlineData(-1, AssetLoadingManager.Assets.LOCATION1)]
    public void GetAssetSplitsTheIdsBetweenTheLocationBundles(int id, AssetLoadingManager.Assets bundle)
    {
        Assert.Equal(bundle, AbstractLocationData.GetAsset(id));
    }

    [Fact]
    public void NextLocationIsEmptyWhenNoneDogsOrNegative()
    {
        Assert.True(new NextLocationEntry().IsEmpty());
        Assert.True(new NextLocationEntry { none = false, asset = AssetLoadingManager.Assets.DOGS, index = 1 }.IsEmpty());
        Assert.True(new NextLocationEntry { none = false, asset = AssetLoadingManager.Assets.LOCATION1, index = -1 }.IsEmpty());
        Assert.False(new NextLocationEntry { none = false, asset = AssetLoadingManager.Assets.LOCATION1, index = 1 }.IsEmpty());
    }

    [Fact]
    public void VersionIsTheGooglePlayOneElseNever()
    {
        Assert.Equal(7, Entry(7).CurrentVesion);
        Assert.Equal(int.MaxValue, Entry().CurrentVesion);
    }

    [Fact]
    public void LocationIsTheLastVersionAtOrBelowTheGame()
    {
        new GameObject().AddComponent<DBController>();
        UniLocationData uni = Uni(Entry(1), Entry(DBController.GAME_VERSION), Entry(DBController.GAME_VERSION + 1));
        // Of versions 1, GAME_VERSION and GAME_VERSION + 1, the one at index 1 is picked, the
        // highest not above the game's. With only a higher one, none is picked.
        Assert.Same(uni.locations[1].location, uni.location);
        Assert.Null(Uni(Entry(DBController.GAME_VERSION + 1)).location);
    }

    [Fact]
    public void CollectionsListEachOnceAndSkipItemsWithout()
    {
        Collection a = new Collection(), b = new Collection();
        var uni = new GameObject().AddComponent<UniLocationData>();
        uni.locationItems = new[] { a, null, a, b }.Select(c =>
        {
            var item = new GameObject().AddComponent<LocationItemData>();
            item.collection = c;
            return item;
        }).ToArray();
        // The items hold a, null, a and b. Ordering by c == b puts a first, so the comparison
        // ignores the order that Collections returns.
        Assert.Equal(new[] { a, b }, uni.Collections.OrderBy(c => c == b));
    }

    [Fact]
    public void MainLocationIsItselfOrTheAdditiveOnesMain()
    {
        new GameObject().AddComponent<DBController>();
        AbstractLocationData plain = Entry(1).location, additive = Entry(1).location;
        additive.IsAdditiveLocation = true;
        additive.mainLocationData = Uni(Entry(1));
        Assert.Same(plain, plain.mainLocation);
        Assert.Same(additive.mainLocationData.locations[0].location, additive.mainLocation);
    }

    [Fact]
    public void InitThrowsWithoutDBController()
    {
        Engine.Reset();
        // Reset destroys every object, including any DBController an earlier test added, so Init
        // runs with none in the world.
        Assert.Throws<NullReferenceException>(() => new GameObject().AddComponent<LevelController>().Init());
    }
}
