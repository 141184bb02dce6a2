using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Registers the real-money products with the store at Start and reads their prices for the shop
/// rows. Buying is not handled here.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    public const string PRODUCT_180_GEMS = "gems_180";
    public const string PRODUCT_500_GEMS = "gems_500";
    public const string PRODUCT_1200_GEMS = "gems_1200";
    public const string PRODUCT_3100_GEMS = "gems_3100";
    public const string PRODUCT_6500_GEMS = "gems_6500";
    public const string PRODUCT_14000_GEMS = "gems_14000";
    public const string PRODUCT_REMOVE_ADS = "remove_ads";
    public const string PRODUCT_TREE_MONEY = "tree_money";

    private IStoreController myStoreController;

    // Start is called before the first frame update
    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(PRODUCT_180_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_500_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_1200_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_3100_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_6500_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_14000_GEMS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_REMOVE_ADS, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_TREE_MONEY, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        myStoreController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    /// <summary>
    /// The store's localized price text, or an empty text while the store has not initialised.
    /// </summary>
    public string GetProductPrice(string id)
    {
        if (myStoreController == null)
        {
            return string.Empty;
        }
        return myStoreController.products.WithID(id).metadata.localizedPriceString;
    }
}
