/*
 * Sets up one in-app purchase tile. At Start it finds the Purchaser on the object tagged
 * "GameController" and fills the title and description from a fixed table keyed by the serialized
 * id. The price label is not set at Start. It is filled only when IapShopButtonUpdate runs, which
 * PanelButtons.ShopButton calls for every tile tagged "IapButton" each time the shop tab opens.
 * Each id maps to one Purchaser product constant, whose price string is shown unchanged.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class IapShopButton : MonoBehaviour
{
    /// <summary>
    /// Must match one of the eight case labels exactly. Any other value leaves title, description
    /// and price text as they are in the scene, because neither switch has a default.
    /// </summary>
    [SerializeField]
    private string id;
    [SerializeField]
    private TextMeshProUGUI title;
    [SerializeField]
    private TextMeshProUGUI description;
    [SerializeField]
    private TextMeshProUGUI priceText;
    [SerializeField]
    private Image priceButtonImage;
    private Purchaser myPurchaser;
    
    // Start is called before the first frame update
    void Start()
    {
        // The object tagged "GameController" must carry a Purchaser. Otherwise myPurchaser is null
        // and the later price lookup fails.
        myPurchaser = GameObject.FindGameObjectWithTag("GameController").GetComponent<Purchaser>();
        switch (id)
        {
            case "180":
                title.text = "Pinch of Gems";
                description.text = "Get 180 Gems";
                break;
            case "500":
                title.text = "Pocketful of Gems";
                description.text = "Get 500 Gems";
                break;
            case "1200":
                title.text = "Pile of Gems";
                description.text = "Get 1.2k Gems";
                break;
            case "3100":
                title.text = "Case of Gems";
                description.text = "Get 3.1k Gems";
                break;
            case "6500":
                title.text = "Safe of Gems";
                description.text = "Get 6.5k Gems";
                break;
            case "14000":
                title.text = "Mountain of Gems";
                description.text = "Get 14k Gems";
                break;
            case "ads":
                title.text = "Ads Remove";
                description.text = "Remove Ads";
                break;
            case "treeMoney":
                title.text = "Money Tree";
                description.text = "Get Tree of Money";
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Depends on myPurchaser having been cached in Start. This method is reached from a shop-tab
    /// click, so the price is read fresh each time the tab opens.
    /// </summary>
    public void IapShopButtonUpdate()
    {
        switch (id)
        {
            case "180":
                priceText.text = myPurchaser.GetProductPrice(Purchaser.PRODUCT_180_GEMS);
                break;
            case "500":
                priceText.text = myPurchaser.GetProductPrice(Purchaser.PRODUCT_500_GEMS);
                break;
            case "1200":
                priceText.text = myPurchaser.GetProductPrice(Purchaser.PRODUCT_1200_GEMS);
                break;
            case "3100":
                priceText.text = myPurchaser.GetProductPrice(Purchaser.PRODUCT_3100_GEMS);
                break;
            case "6500":
                priceText.text = myPurchaser.GetProductPrice(Purchaser.PRODUCT_6500_GEMS);
                break;
            case "14000":
                priceText.text = myPurchaser.GetProductPrice(Purchaser.PRODUCT_14000_GEMS);
                break;
            case "ads":
                priceText.text = myPurchaser.GetProductPrice(Purchaser.PRODUCT_REMOVE_ADS);
                break;
            case "treeMoney":
                priceText.text = myPurchaser.GetProductPrice(Purchaser.PRODUCT_TREE_MONEY);
                break;

        }
}

}
