/*
 * A level-selection card that unlocks with boss progress and can be paid for with either coins or
 * gems. Start caches GameController and Enemy by tag, writes the serialized name and description,
 * and calls UpdateBUtton to colour the two price buttons. It then hides both buttons if the
 * PlayerPrefs flag "LavelButton" plus id is 1. The unlock test is Enemy.GetBossConta() + 1 >=
 * lavelRequared, so with a boss count of 4 a card needing 5 is open. Both buy methods deduct the
 * price, set GameController.lavel, save "ControllerLavelObjects", call ChangeLavel and reload
 * scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class LavelButton : MonoBehaviour
{
    [SerializeField]
    private int id;
    [SerializeField]
    private int lavelRequared;
    [SerializeField]
    private string name;
    [SerializeField]
    private string description;
    [SerializeField]
    private TextMeshProUGUI nametxt;
    [SerializeField]
    private TextMeshProUGUI descriptiontxt;
    [SerializeField]
    private TextMeshProUGUI button1txt;
    [SerializeField]
    private TextMeshProUGUI button2txt;
    [SerializeField]
    private Image button1Image;
    [SerializeField]
    private Image button2Image;
    [SerializeField]
    private TextMeshProUGUI blockLvl;
    [SerializeField]
    private Image backImage;
    [SerializeField]
    private float priceCoin;
    [SerializeField]
    private float priceGem;

    private GameController myGameController;
    private Enemy myEnemy;
    // Start is called before the first frame update
    void Start()
    {
        myGameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        myEnemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy>();
        nametxt.text = name;
        descriptiontxt.text = description;
        UpdateBUtton();
        // The flag is written only by the two buy methods. Once it is set, only the name,
        // description and level text stay visible on later loads.
        if (PlayerPrefs.GetInt("LavelButton" + id.ToString(), 0) == 1)
        {
            button1Image.transform.gameObject.SetActive(false);
            button2Image.transform.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Has two states. When locked, it shows "N Lvl Required" and greys both buttons whatever the
    /// balance, while still printing both prices; backImage is left alone. When unlocked, it clears
    /// the lock text, turns backImage white and colours each button purple only if its balance
    /// covers its price. For example, 90 coins against a priceCoin of 100 gives a grey coin button.
    /// </summary>
    public void UpdateBUtton()
    {
        // The locked test is the exact negation of the test in both buy methods, so a grey lock
        // state always matches a buy that does nothing.
        if (myEnemy.GetBossConta() + 1 < lavelRequared)
        {
            blockLvl.text = lavelRequared.ToString() + " Lvl Required";
            button1Image.color = new Color32(150, 150, 150, 255);
            button2Image.color = new Color32(150, 150, 150, 255);
            button1txt.text = AbbrevationUtility.AbbreviateNumber(priceCoin);
            button2txt.text = AbbrevationUtility.AbbreviateNumber(priceGem);
        }
        else
        {
            button1txt.text = AbbrevationUtility.AbbreviateNumber(priceCoin);
            button2txt.text = AbbrevationUtility.AbbreviateNumber(priceGem);
            blockLvl.text = string.Empty;
            backImage.color = new Color32(255, 255, 255, 255);
            if (myGameController.coins >= priceCoin)
            {
                button1Image.color = new Color32(230, 114, 255, 255);
            }
            else
            {
                button1Image.color = new Color32(150, 150, 150, 255);
            }
            if(myGameController.gems >= priceGem)
            {
                button2Image.color = new Color32(230, 114, 255, 255);
            }
            else
            {
                button2Image.color = new Color32(150, 150, 150, 255);
            }
        }
    }
    /// <summary>
    /// Pays in coins, stores id as the current level under "ControllerLavelObjects", then reloads
    /// scene 0 so the chosen level is used. With the level requirement unmet or too few coins nothing
    /// happens.
    /// </summary>
    public void ButLavelCoin()
    {
        if(myEnemy.GetBossConta() + 1 >= lavelRequared && myGameController.coins >= priceCoin)
        {
            myGameController.DiminuisciCoin(priceCoin);
            myGameController.lavel = id;
            PlayerPrefs.SetInt("ControllerLavelObjects", id);
            myGameController.ChangeLavel();
            SceneManager.LoadScene(0);
            // SceneManager.LoadScene completes at the end of the frame, not at once, so this line
            // still runs and the purchase flag is saved.
            PlayerPrefs.SetInt("LavelButton" + id.ToString(), 1);
        }
    }
    /// <summary>
    /// Does the same as ButLavelCoin, but checks and deducts gems through DiminuisciGems.
    /// </summary>
    public void BuyLavelGem()
    {
        if(myEnemy.GetBossConta() + 1 >= lavelRequared && myGameController.gems >= priceGem)
        {
            myGameController.DiminuisciGems(priceGem);
            myGameController.lavel = id;
            PlayerPrefs.SetInt("ControllerLavelObjects", id);
            myGameController.ChangeLavel();
            SceneManager.LoadScene(0);
            PlayerPrefs.SetInt("LavelButton" + id.ToString(), 1);
        }
    }
}
