using UnityEngine;

/// <summary>
/// Holds the balances and the level. Coins, gems and level are kept in PlayerPrefs, so they survive
/// the reload of scene 0 that follows a level purchase, and a restart.
/// </summary>
public class GameController : MonoBehaviour
{
    [SerializeField]
    private GameObject[] lavelObjects;

    public float coins;
    public float gems;
    public int lavel;
    public bool inputTouch = true;
    public int goldenPercent;

    // Start is called before the first frame update
    void Start()
    {
        // The inspector values are the defaults for a first launch.
        coins = PlayerPrefs.GetFloat("ControllerCoins", coins);
        gems = PlayerPrefs.GetFloat("ControllerGems", gems);
        lavel = PlayerPrefs.GetInt("ControllerLavelObjects", lavel);
        ChangeLavel();
    }

    public void DiminuisciCoin(float amount)
    {
        coins -= amount;
        PlayerPrefs.SetFloat("ControllerCoins", coins);
    }

    /// <summary>
    /// ObjectRevenue pays its production here.
    /// </summary>
    public void AumentaCoin(float amount)
    {
        DiminuisciCoin(-amount);
    }

    public void DiminuisciGems(float amount)
    {
        gems -= amount;
        PlayerPrefs.SetFloat("ControllerGems", gems);
    }

    /// <summary>
    /// Shows the level object at index lavel and hides the others.
    /// </summary>
    public void ChangeLavel()
    {
        for (int i = 0; i < lavelObjects.Length; i++)
        {
            lavelObjects[i].SetActive(i == lavel);
        }
    }

    /// <summary>
    /// The game's touch input is off while the menu is open.
    /// </summary>
    public void MyInputTouch(bool enable)
    {
        inputTouch = enable;
    }

    public void MyGoldenPercent(int percent)
    {
        goldenPercent = percent;
    }
}
