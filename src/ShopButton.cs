/*
 * An upgrade shop entry whose purchase count (conta), price and effect value persist in
 * PlayerPrefs under "shopconta", "shopprice" and "shopvalue" followed by id. Start restores them,
 * falling back to the Inspector values, shows the price and level, and greys the buy button when
 * the boss-level requirement or the coin balance is unmet. It then re-applies the stored value:
 * egg count or egg size on Enemy, golden-hen percent on GameController, or an ObjectRevenue on
 * myObject for ids "o0" to "o3". BuyButton charges the current price, raises conta, adds an
 * increment to value, grows the price by 10%, applies and saves. StartUpdate recolours the button
 * against the current balance.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShopButton : MonoBehaviour
{
    [SerializeField]
    private int lvlRecuerd;
    [SerializeField]
    private string id;
    [SerializeField]
    private Image itemIcon;
    [SerializeField]
    private TextMeshProUGUI itemName;
    [SerializeField]
    private TextMeshProUGUI description;
    [SerializeField]
    private TextMeshProUGUI itemPrice;
    [SerializeField]
    private Image priceButtonImage;
    [SerializeField]
    private TextMeshProUGUI lavelTxt;
    [SerializeField]
    private GameObject myObject;
    

    /// <summary>
    /// The Inspector value is used only until a price has been saved for this id. After that, Start
    /// overwrites it from PlayerPrefs.
    /// </summary>
    public float price;
    public float value;

    /// <summary>
    /// Number of purchases made, shown as "N lvl". It is 0 until the first purchase.
    /// </summary>
    private int conta;
    private GameController myGameController;
    private Enemy myEnemy;
    private AudioManager myAudioManager;

    /// <summary>
    /// The button's original colour, captured before Start can grey it. StartUpdate restores it
    /// when the item is both unlocked and affordable.
    /// </summary>
    private Color32 backupColor;

    // Start is called before the first frame update
    void Start()
    {
        backupColor = priceButtonImage.color;
        // The second argument is the value returned when the key is absent, so a first run keeps
        // the field defaults (conta 0, Inspector price and value).
        conta = PlayerPrefs.GetInt("shopconta" + id, conta);
        price = PlayerPrefs.GetFloat("shopprice" + id, price);
        value = PlayerPrefs.GetFloat("shopvalue" + id, value);
        myGameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        myEnemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy>();
        myAudioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();
        itemPrice.text = AbbrevationUtility.AbbreviateNumber(price);
        lavelTxt.text = conta.ToString() + " lvl";
        // When locked, the price text is replaced by the requirement. For example, lvlRecuerd 3
        // with a boss count of 1 shows "3Lvl".
        if(myEnemy.GetBossConta() + 1 < lvlRecuerd)
        {
            itemPrice.text = lvlRecuerd.ToString() + "Lvl";
            priceButtonImage.color = new Color32(150, 150, 150, 255);
        }
        // Checked separately from the lock, so an unlocked but unaffordable item is grey too. An
        // unlocked, affordable item keeps its Inspector colour.
        if(myGameController.coins < price)
        {
            priceButtonImage.color = new Color32(150, 150, 150, 255);
        }
        switch (id)
        {
            case "1":
                description.text = AbbrevationUtility.AbbreviateNumber(value) + " egg per Hen";
                itemName.text = "Number of Egg";
                myEnemy.MyEggPerHen(value);
                break;
            case "2":
                description.text = AbbrevationUtility.AbbreviateNumber(value) + "Size of Egg";
                itemName.text = "Egg Size";
                myEnemy.MyEggValue(value);
                break;
            case "3":
                description.text = "Have" + AbbrevationUtility.AbbreviateNumber(value) + "% chance to make x1.5-4.5 more money";
                itemName.text = "Golden Hen";
                // The value is truncated to an int, so 2.7 becomes 2 percent.
                myGameController.MyGoldenPercent((int)value);
                break;
            case "o0":
                description.text = "+" + AbbrevationUtility.AbbreviateNumber(value) + "Egg per two seconds from Object";
                itemName.text = "Object";
                // The object is switched on only if it has been bought at least once. With conta
                // 0, myObject keeps whatever state the scene gave it.
                if(conta > 0)
                {
                    myObject.SetActive(true);
                    myObject.GetComponent<ObjectRevenue>().enableObject = true;
                    myObject.GetComponent<ObjectRevenue>().value = value;
                }
                break;
            case "o1":
                description.text = "+" + AbbrevationUtility.AbbreviateNumber(value) + "Egg per two seconds from Object";
                itemName.text = "Object";
                if(conta > 0)
                {
                    myObject.SetActive(true);
                    myObject.GetComponent<ObjectRevenue>().enableObject = true;
                    myObject.GetComponent<ObjectRevenue>().value = value;
                }
                break;
            case "o2":
                description.text = "+" + AbbrevationUtility.AbbreviateNumber(value) + "Egg per two seconds from Object";
                itemName.text = "Object";
                if (conta > 0)
                {
                    myObject.SetActive(true);
                    myObject.GetComponent<ObjectRevenue>().enableObject = true;
                    myObject.GetComponent<ObjectRevenue>().value = value;
                }
                break;
            case "o3":
                description.text = "+" + AbbrevationUtility.AbbreviateNumber(value) + "Egg per two seconds from Object";
                itemName.text = "Object";
                if (conta > 0)
                {
                    myObject.SetActive(true);
                    myObject.GetComponent<ObjectRevenue>().enableObject = true;
                    myObject.GetComponent<ObjectRevenue>().value = value;
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The nested ifs need both conditions. A locked or unaffordable click does nothing: no sound,
    /// no charge.
    /// </summary>
    public void BuyButton()
    {
        if(myEnemy.GetBossConta() + 1 >= lvlRecuerd)  
        if(myGameController.coins >= price)
            {
            conta++;
            // conta is saved at once, while price and value are saved only after the switch below.
            PlayerPrefs.SetInt("shopconta" + id, conta);
            lavelTxt.text = conta.ToString() + " lvl";
            myAudioManager.PlaySound("buy");
            // The price paid is the one checked and shown, before it grows below.
            myGameController.DiminuisciCoin(price);
            switch (id)
            {
                case "1":
                    // Tiers are chosen by the already incremented conta, so the first purchase
                    // counts as 1. Purchases 1–25 add 0.2, 26–50 add 0.4, 51–75 add 1.4, 76–100
                    // add 1.8, and later ones add 1.2.
                    if (conta <= 25)
                    {
                        value += 0.2f;
                    }
                    else if(conta <= 50)
                    {
                        value += 0.4f;
                    }
                    else if (conta <= 75)
                    {
                        value += 1.4f;
                    }
                    else if (conta <= 100)
                    {
                        value += 1.8f;
                    }
                    else
                    {
                        value += 1.2f;
                    }
                    // The price compounds by 10% per purchase: 100, then 110, then 121. It is
                    // stored as float.
                    price += price*0.1f;
                    myEnemy.MyEggPerHen(value);
                    itemPrice.text = AbbrevationUtility.AbbreviateNumber(price);
                    description.text = AbbrevationUtility.AbbreviateNumber(value) + " egg per Hen";
                    break;
                case "2":
                    // The same tier bounds apply, with increments 0.04, 0.12, 0.8, 0.2 and then
                    // 0.4.
                    if (conta <= 25)
                    {
                        value += 0.04f;
                    }
                    else if (conta <= 50)
                    {
                        value += 0.12f;
                    }
                    else if (conta <= 75)
                    {
                        value += 0.8f;
                    }
                    else if (conta <= 100)
                    {
                        value += 0.2f;
                    }
                    else
                    {
                         value += 0.4f;
                    }
                    
                    price += price*0.1f;
                    myEnemy.MyEggValue(value);
                    itemPrice.text = AbbrevationUtility.AbbreviateNumber(price);
                    description.text = AbbrevationUtility.AbbreviateNumber(value) + "per Egg";
                    break;
                case "3":
                    // The same tier bounds apply, with increments 0.5, 0.2, 0.3, 1.5 and then 0.4.
                    if (conta <= 25)
                    {
                         value += 0.5f;
                    }
                    else if (conta <= 50)
                    {
                        value += 0.2f;
                    }
                    else if (conta <= 75)
                    {
                        value += 0.3f;
                    }
                    else if (conta <= 100)
                    {
                        value += 1.5f;
                    }
                    else
                    {
                        value += 0.4f;
                    }
                    
                    price += price*0.1f;
                    // Truncation means that from a starting value of 0, the first purchase (0.5)
                    // still gives 0 percent and the second (1.0) gives 1.
                    myGameController.MyGoldenPercent((int)value);
                    itemPrice.text = AbbrevationUtility.AbbreviateNumber(price);
                    description.text ="Have" + AbbrevationUtility.AbbreviateNumber(value) + "% chance to make x1.5-4.5 more money";
                    break;
                case "o0":
                    // conta has just been incremented, so whenever it started at 0 or more this
                    // holds, and the first purchase activates the object.
                    if (conta > 0)
                    {
                        myObject.SetActive(true);
                        myObject.GetComponent<ObjectRevenue>().enableObject = true;
                    }
                    // The four object ids add a flat 0.5 per purchase, with no tiers.
                    value += 0.5f;
                    price += price * 0.1f;
                    // The new value is pushed to ObjectRevenue after activation, so the object
                    // runs at the value just bought.
                    myObject.GetComponent<ObjectRevenue>().value = value;
                    itemPrice.text = AbbrevationUtility.AbbreviateNumber(price);
                    description.text = "+" + AbbrevationUtility.AbbreviateNumber(value) + "Egg per two seconds from Object";
                    break;
                case "o1":
                    if (conta > 0)
                    {
                        myObject.SetActive(true);
                        myObject.GetComponent<ObjectRevenue>().enableObject = true;
                    }
                    value += 0.5f;
                    price += price * 0.1f;
                    myObject.GetComponent<ObjectRevenue>().value = value;
                    itemPrice.text = AbbrevationUtility.AbbreviateNumber(price);
                    description.text = "+" + AbbrevationUtility.AbbreviateNumber(value) + "Egg per two seconds from Object";
                    break;
                case "o2":
                    if (conta > 0)
                    {
                        myObject.SetActive(true);
                        myObject.GetComponent<ObjectRevenue>().enableObject = true;
                    }
                    value += 0.5f;
                    price += price * 0.1f;
                    myObject.GetComponent<ObjectRevenue>().value = value;
                    itemPrice.text = AbbrevationUtility.AbbreviateNumber(price);
                    description.text = "+" + AbbrevationUtility.AbbreviateNumber(value) + "Egg per two seconds from Object";
                    break;
                case "o3":
                    if (conta > 0)
                    {
                        myObject.SetActive(true);
                        myObject.GetComponent<ObjectRevenue>().enableObject = true;
                    }
                    value += 0.5f;
                    price += price * 0.1f;
                    myObject.GetComponent<ObjectRevenue>().value = value;
                    itemPrice.text = AbbrevationUtility.AbbreviateNumber(price);
                    description.text = "+" + AbbrevationUtility.AbbreviateNumber(value) + "Egg per two seconds from Object";
                    break;
            }
            // For an id outside the switch, coins and conta still change while price and value are
            // re-saved unchanged.
            PlayerPrefs.SetFloat("shopprice" + id, price);
            PlayerPrefs.SetFloat("shopvalue" + id, value);
        }
        
    }
    /// <summary>
    /// Runs three checks in order, and the last one wins when coins are short. An item that is
    /// locked but affordable is left as it was, keeping the lock text and grey colour. An unlocked,
    /// affordable item gets its price text and original colour back.
    /// </summary>
    public void StartUpdate()
    {
        if(myEnemy.GetBossConta() + 1 >= lvlRecuerd)
        {
            itemPrice.text = AbbrevationUtility.AbbreviateNumber(price);
        }
        if(myGameController.coins >= price && myEnemy.GetBossConta() + 1 >= lvlRecuerd)
        {
            priceButtonImage.color = backupColor;
        }
        if (myGameController.coins < price)
        {
            priceButtonImage.color = new Color32(150, 150, 150, 255);
        }
    }
}
