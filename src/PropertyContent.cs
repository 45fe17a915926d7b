/*
 * Renders one purchasable property row and runs its purchase. onInit fills the labels, sets the
 * owned-count slider from GameManager.Instance.PropertyList and computes the current price. Buy
 * deducts coins and re-checks the buttons of all sibling rows. It then raises the owned count and
 * applies the income and happiness change, with a risk-based chance of reversing it. Finally it
 * saves the list and reprices this row.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropertyContent : MonoBehaviour
{
    public int id;
    public Button btn;
    public  Slider slider;
    public PropertyData propertyData;
    /// <summary>
    /// The cost of the next unit, which sibling rows read when Buy re-checks their buttons.
    /// </summary>
    public int truePrice;

    /// <summary>
    /// 初始化 商业内容
    /// </summary>
    /// <param name="id">商业ID</param>
    /// <param name="propertyData">商业数据</param>
    public void onInit(int id,PropertyData propertyData) 
    {
        this.id = id;
        this.propertyData = propertyData;

        //初始化显示内容
        transform.Find("name").GetComponent<Text>().text = propertyData.name;
        transform.Find("coinAdd").GetComponent<Text>().text = propertyData.coinAdd.ToString();
        transform.Find("happinessAdd").GetComponent<Text>().text = propertyData.happinesAdd.ToString();
        transform.Find("risk").GetComponent<Text>().text =propertyData.risk.ToString();

        slider = transform.Find("MaxPurchaseQuantity").GetComponent<Slider>();
        slider.maxValue = propertyData.MaxPurchaseQuantity;
        slider.value = GameManager.Instance.PropertyList[id];
        transform.Find("MaxPurchaseQuantity").Find("Text").GetComponent<Text>().text =GameManager.Instance.PropertyList[id].ToString()+"/"+ propertyData.MaxPurchaseQuantity.ToString();

        btn= transform.Find("buy").GetComponent<Button>();
        btn.onClick.AddListener(Buy);
        // Price grows linearly with units owned: Price × PriceIncrease × (owned + 1). With Price
        // 100, PriceIncrease 1.5 and 2 owned, the cast gives 450.
        truePrice =(int)( propertyData.Price * propertyData.PriceIncrease * (GameManager.Instance.PropertyList[id]+1));
        //初始化按钮状态
        PushButtonState(PlayerContorller.Instance.playerData.characterData.coin>=truePrice);
        transform.Find("buy").Find("Text").GetComponent<Text>().text = truePrice.ToString();


    }


    //购买按钮
    public void Buy()
    {
       

        // DeserializePropertyList runs before the cap check, and SerializePropertyList runs after
        // the purchase, so they bracket each change to PropertyList[id].
        GameManager.Instance.DeserializePropertyList();
        // At the cap, the purchase is refused with the False sound and no coins are taken.
        if (GameManager.Instance.PropertyList[id] < propertyData.MaxPurchaseQuantity)
        {
            truePrice = (int)(propertyData.Price * propertyData.PriceIncrease * (GameManager.Instance.PropertyList[id] + 1));
            PlayerContorller.Instance.playerData.characterData.coin -= truePrice;

            for (int i = 0; i < transform.parent.childCount; i++)//调整所有按钮
            {
                // Re-checks every sibling row against the new balance. Each child of the parent
                // must have a PropertyContent. This row is checked again at the end of Buy, once
                // its own price is refreshed.
                transform.parent.GetChild(i).GetComponent<PropertyContent>().PushButtonState(transform.parent.GetChild(i).GetComponent<PropertyContent>().truePrice <= PlayerContorller.Instance.playerData.characterData.coin);
            }
            // The count rises only after the sibling loop, so this row's truePrice during that
            // loop is still the old one.
            GameManager.Instance.PropertyList[id] += 1;
            int sign = 1;
            // risk is a 0–1 fraction. With risk 0.25, riskPercent is 25, and the int
            // Random.Range(0,100) returns 0–99. That means 25 of 100 values go negative, a 25% chance.
            int riskPercent = (int)(propertyData.risk * 100);
            if (Random.Range(0,100)<riskPercent)
            {
                sign = -1;
            }

            // A normal roll adds coinAdd to the player's coinAdd and adds happinesAdd to
            // currentHappiness. A reversed roll subtracts the same amounts. With a coinAdd of 5.8,
            // the cast gives 5 or -5.
            PlayerContorller.Instance.playerData.characterData.coinAdd += (int)(propertyData.coinAdd * sign);
            PlayerContorller.Instance.playerData.characterData.currentHappiness += (int)(propertyData.happinesAdd * sign);
            if (sign == -1)
            {
                AudioManager.Instance.PlayUISound(mAudioType.UI, "ONo");
            }
            else
            {
                AudioManager.Instance.PlayUISound(mAudioType.UI, "Coin");
            }

            transform.Find("MaxPurchaseQuantity").Find("Text").GetComponent<Text>().text = GameManager.Instance.PropertyList[id] + "/" + propertyData.MaxPurchaseQuantity.ToString();
            slider.maxValue = propertyData.MaxPurchaseQuantity;
            slider.value = GameManager.Instance.PropertyList[id];
            // The PropertyPanel three levels up refreshes its totals, so the row must sit at
            // exactly that depth under the panel.
            transform.parent.parent.parent.GetComponent<PropertyPanel>().PushText();
        }
        else
        {
            AudioManager.Instance.PlayUISound(mAudioType.UI, "False");
        }


        GameManager.Instance.SerializePropertyList();
        // After the count goes from 2 to 3, the price becomes Price × PriceIncrease × 4, and the
        // button greys out when the balance falls below it.
        truePrice= (int)(propertyData.Price * propertyData.PriceIncrease * (GameManager.Instance.PropertyList[id] + 1));
        transform.Find("buy").Find("Text").GetComponent<Text>().text = truePrice.ToString();
        PushButtonState(PlayerContorller.Instance.playerData.characterData.coin >= truePrice);
    }

    //按钮状态修改 true 按钮可操作，false 按钮变灰，并且不可操作
    public void PushButtonState(bool b)
    {
        // Disabling the Button component blocks clicks, while the Mask child shown over the button
        // greys it out.
        btn.enabled = b;
        btn.transform.Find("Mask").gameObject.SetActive(!b);
    }
}
