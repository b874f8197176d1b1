/*
 * Restarts the game to check that collected items, rare items, drills and rubies are reloaded from
 * the save file. A second test checks that an ITEMSAVE blob holding another serialized type is
 * rejected with a logged SerializationException and loads no items.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void ItemsRareItemsDrillsAndRubiesSurviveARestart()
    {
        DataM.Instance.GetItem(3);
        DataM.Instance.GetItemRoyal(2);
        DataM.Instance.GetItemRoyalRange(5);
        DataM.Instance.DrillTypeMax_Save(4);
        GM.Instance.RubyUpdata(12);

        Restart("game");

        Assert.True(DataM.Instance.isItem[3]);
        Assert.Equal(1, DataM.Instance.HasItem);
        Assert.True(DataM.Instance.isItemRoyal[2]);
        // One call to GetItemRoyalRange(5) is expected to read back as 14 after the restart.
        Assert.Equal(14, DataM.Instance.ItemRoyalRange[5]);
        Assert.Equal(4, GM.Instance.DrillTypeMax);
        Assert.True(DataM.Instance.isDrill[4]);
        Assert.Equal(12, GM.Instance.RubyNum);
    }
}

public class SaveBinderTests : GameTest
{
    [Fact]
    public void SaveHoldingAnotherTypeIsRefused()
    {
        var stream = new MemoryStream();
        // A List<int> is serialized with BinaryFormatter and stored Base64-encoded under ITEMSAVE,
        // so loading meets a type it does not accept.
        new BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<int> { 1 });
        PlayerPrefs.SetString("ITEMSAVE", System.Convert.ToBase64String(stream.ToArray()));
        PlayerPrefs.Save();
        Restart("game");
        Assert.Contains("SerializationException: Unexpected type in save data", log.ToString());
        Assert.False(DataM.Instance.isItem[0]);
    }
}
