/*
 * Tests the property, skin and question screens opened from the game panel after New Game. A
 * panel's rows are the children of its ScrollView/viewport, and a row's buy state is read from its
 * Button's enabled flag and its Mask. Tests set coins on Data directly, and they write save
 * strings on the player's data before NewGame to start from a chosen set of skins or answers.
 * UISound reads the clip on the second AudioSource, which these tests expect to hold the last
 * effect played.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The screens behind the game screen's Property, Skin and Answer buttons.
/// </summary>
public class ScreensTests : GameTest
{
    static Transform Rows(string panel) { return Find(panel + "/ScrollView/viewport").transform; }

    static string RowText(Transform row, string name) { return row.Find(name).GetComponent<Text>().text; }

    /// <summary>
    /// Reads Button.enabled, not whether the button is interactable.
    /// </summary>
    static bool Enabled(Transform row) { return row.Find("buy").GetComponent<Button>().enabled; }

    static void Buy(Transform row)
    {
        Engine.Click(row.Find("buy").gameObject);
        Engine.Step();
    }

    static string UISound() { return Find("AudioSource(GameObject)").GetComponents<AudioSource>()[1].clip.name; }

    [Fact]
    public void BusinessesListWithPriceAndCountAndABuyMovesCoinsIncomeAndHappiness()
    {
        NewGame();
        Data.coin = 100;
        Click("Property");
        Transform rows = Rows("PropertyPanel(Clone)");
        // With 100 coins, row 0 costs 50, shows 0 of 3 bought and is buyable. The last row, 18, is
        // not buyable and shows its Mask.
        Assert.Equal(19, rows.childCount);
        Transform row = rows.GetChild(0);
        Assert.Equal("柠檬水摊", RowText(row, "name"));
        Assert.Equal("50", RowText(row, "buy/Text"));
        Assert.Equal("0/3", RowText(row, "MaxPurchaseQuantity/Text"));
        Assert.True(Enabled(row));
        Assert.False(Enabled(rows.GetChild(18)));
        Assert.True(rows.GetChild(18).Find("buy/Mask").gameObject.activeSelf);
        Assert.False(row.Find("buy/Mask").gameObject.activeSelf);

        // Buying pays 50 (100 to 50) and raises the count to 1/3 and the next price to 100. It
        // adds 1 to coinAdd and 2 to happiness and saves id 1 as 1 in propertyList. The row is
        // then disabled, since 50 is below 100.
        Buy(row);
        Assert.Equal(50, Data.coin);
        Assert.Equal("1/3", RowText(row, "MaxPurchaseQuantity/Text"));
        Assert.Equal("100", RowText(row, "buy/Text"));
        Assert.Equal(1, Data.coinAdd);
        Assert.Equal(2, Data.currentHappiness);
        Assert.Equal("1,1^2,0", Data.propertyList.Substring(0, 7));
        Assert.Equal("金钱：50", TextOf("Property/coin"));
        Assert.False(Enabled(row));
        Assert.Equal("Coin", UISound());
    }

    [Fact]
    public void ARiskRollReversesTheGainsAndAFullRowRefuses()
    {
        NewGame();
        Data.coin = 1000;
        Click("Property");
        Transform rows = Rows("PropertyPanel(Clone)");
        // Finds the first seed whose first Random.Range(0, 100) is below 50 and reseeds with it.
        // The test expects the row-1 buy that follows to take the losing roll: coinAdd -2,
        // happiness -3 and the ONo sound.
        int seed = Enumerable.Range(0, 100).First(s => { Random.InitState(s); return Random.Range(0, 100) < 50; });
        Random.InitState(seed);
        Buy(rows.GetChild(1));
        Assert.Equal(-2, Data.coinAdd);
        Assert.Equal(-3, Data.currentHappiness);
        Assert.Equal("ONo", UISound());

        long coins = Data.coin;
        // Prices rise by 50 per purchase: 50, 100 and 150. A fourth buy at 3/3 leaves the coins
        // unchanged and plays False.
        for (int i = 0; i < 3; i++) Buy(rows.GetChild(0));
        Assert.Equal(coins - 50 - 100 - 150, Data.coin);
        Buy(rows.GetChild(0));
        Assert.Equal(coins - 300, Data.coin);
        Assert.Equal("3/3", RowText(rows.GetChild(0), "MaxPurchaseQuantity/Text"));
        Assert.Equal("False", UISound());
    }

    static void AssertWorn(int hair, int top, int bottom)
    {
        // Checks the item shown in each of Hair, Top and Bottom, and that exactly one of
        // Hair/Item0 to Item3 is active.
        Assert.True(IsActive("Hair/Item" + hair) && IsActive("Top/Item" + top) && IsActive("Bottom/Item" + bottom));
        Assert.Equal(1, Enumerable.Range(0, 4).Count(i => IsActive("Hair/Item" + i)));
    }

    [Fact]
    public void TheSkinShopBrowsesBothWaysBuysWearsAndRestoresTheWornSkin()
    {
        // Skin 1 is marked Y and skin 10 C, and the shop opens on skin 10 as worn. The string
        // changes below show C moving to the skin being worn and the skin worn before becoming Y.
        PlayerContorller.Instance.playerData.characterData.skinPropertyList = "1,Y^2,N^3,N^4,N^5,N^6,N^7,N^8,N^9,N^10,C";
        NewGame();
        AssertWorn(3, 3, 3);
        Click("Skin");
        Assert.Equal("明星华服", TextOf("skinName"));
        Assert.Equal("穿戴中", TextOf("buyButton/Text"));

        // Next from the last skin wraps to skin 1, which is owned. Last goes back to skin 10, and
        // two nexts reach skin 2, unowned at 100, whose clothes are previewed.
        Click("nextButton");
        Assert.Equal("日常便装", TextOf("skinName"));
        Assert.Equal("穿戴", TextOf("buyButton/Text"));
        Click("lastButton");
        Assert.Equal("明星华服", TextOf("skinName"));
        Click("nextButton");
        Click("nextButton");
        Assert.Equal("运动套装", TextOf("skinName"));
        Assert.Equal("购买100", TextOf("buyButton/Text"));
        AssertWorn(1, 0, 0);

        // With 0 coins the buy changes nothing. With 100 coins it pays, wears skin 2 and marks it
        // C.
        Click("buyButton");
        Assert.Equal("购买100", TextOf("buyButton/Text"));
        Assert.Equal(0, Data.coin);

        Data.coin = 100;
        Click("buyButton");
        Assert.Equal(0, Data.coin);
        Assert.Equal("穿戴中", TextOf("buyButton/Text"));
        Assert.Equal("1,Y^2,C^3,N^4,N^5,N^6,N^7,N^8,N^9,N^10,Y", Data.skinPropertyList);

        // Wearing skin 1 again moves C back to it. Previewing skin 3 changes the clothes, and
        // closing the shop restores skin 1's clothes (0, 1, 2) and returns to the game panel.
        Click("lastButton");
        Click("buyButton");
        Assert.Equal("1,C^2,Y", Data.skinPropertyList.Substring(0, 7));
        Click("nextButton");
        Click("nextButton");
        AssertWorn(0, 2, 1);
        Click("SkinPropertyPanel(Clone)/CloseButton");
        AssertWorn(0, 1, 2);
        Assert.True(IsActive("GamePanel(Clone)"));
    }

    [Fact]
    public void QuestionsUnlockByLevelAndAnAnswerIsStoredAndCounted()
    {
        NewGame();
        Click("Answer");
        Transform rows = Rows("HappinessPanel(Clone)");
        // At the starting level 28 questions are listed, with only the first open and the second
        // locked, and none answered yet.
        Assert.Equal(28, rows.childCount);
        Assert.True(rows.GetChild(0).Find("answerButton").gameObject.activeSelf);
        Assert.False(rows.GetChild(0).Find("Lock").gameObject.activeSelf);
        Assert.True(rows.GetChild(1).Find("Lock").gameObject.activeSelf);
        Assert.False(rows.GetChild(1).Find("answerButton").gameObject.activeSelf);
        Assert.Equal("0/28", TextOf("answerCount/Text"));

        // Answering A closes the question panel, stores A for id 1 in the manager and the save
        // string, and counts 1/28. The personality button stays disabled, with its Image shown.
        Engine.Click(rows.GetChild(0).Find("answerButton").gameObject);
        Engine.Step();
        Assert.Equal("约朋友出去玩", TextOf("anwserA"));
        Assert.Equal("A", Get<Image>("QuestionsPanel(Clone)/A").sprite.name);
        Click("QuestionsPanel(Clone)/A");
        Assert.False(IsActive("QuestionsPanel(Clone)"));
        Assert.Equal("A", GameManager.Instance.PersonalityList[1]);
        Assert.StartsWith("1,A^2,N", Data.personalityList);
        Assert.Equal("1/28", TextOf("answerCount/Text"));
        Assert.False(Get<Button>("personalityButton").enabled);
        Assert.True(IsActive("personalityButton/Image"));
    }

    [Fact]
    public void AllAnswersGiveTheTypeWithItsFeaturesAndOccupations()
    {
        // 28 answers, in four blocks of seven, are written as 1,A^2,A^... before New Game. With
        // all answered the count reads 28/28, and this set gives ENTJ with the features and
        // occupations at [0] and [1] of its parsed entry.
        string answers = "AAAAAAA" + "AAAAAAA" + "BBBBBBB" + "AAABBBA";
        PlayerContorller.Instance.playerData.characterData.personalityList =
            string.Join("^", answers.Select((a, i) => (i + 1) + "," + a));
        NewGame();
        Click("Answer");
        Assert.Equal("28/28", TextOf("answerCount/Text"));
        Click("personalityButton");
        Assert.Equal("ENTJ", TextOf("Type/Text"));
        string[] expected = JsonParse.ParsePersonalitJson()["ENTJ"];
        Assert.Equal(expected[0], TextOf("Features/Text"));
        Assert.Equal(expected[1], TextOf("Occupation/Text"));
    }

    [Fact]
    public void ASkinPartTakesTheClothesMeshAndMaterialsAndResets()
    {
        // SetClothes copies the clothes' mesh and the same materials array onto the part's
        // renderer. ResetClothes re-applies defaultClothes; with none set, it clears
        // currentClothes, the mesh and the materials.
        SkinPart part = new GameObject("Part").AddComponent<SkinPart>();
        SkinnedMeshRenderer renderer = part.gameObject.AddComponent<SkinnedMeshRenderer>();
        GameObject hat = new GameObject("Hat");
        hat.AddComponent<MeshFilter>().sharedMesh = new Mesh();
        hat.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material() };
        GameObject cap = new GameObject("Cap");
        cap.AddComponent<MeshFilter>().sharedMesh = new Mesh();
        cap.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material() };

        part.SetClothes(hat);
        Assert.Same(hat.GetComponent<MeshFilter>().sharedMesh, renderer.sharedMesh);
        Assert.Same(hat.GetComponent<MeshRenderer>().sharedMaterials, renderer.sharedMaterials);

        part.defaultClothes = cap;
        part.ResetClothes();
        Assert.Same(cap.GetComponent<MeshFilter>().sharedMesh, renderer.sharedMesh);

        part.defaultClothes = null;
        part.ResetClothes();
        Assert.Null(part.currentClothes);
        Assert.Null(renderer.sharedMesh);
        Assert.Empty(renderer.sharedMaterials);
    }
}
