/*
 * Drives a tabbed shop panel. panel4 is a strip slid horizontally so that one tab's content sits
 * in view: -5 for power-ups, -930 for eggs and -1810 for the shop. Each tab button resets every
 * image in g to teal and whitens the clicked one. Start collects the IapShopButton components of
 * objects tagged "IapButton", and the shop tab refreshes their prices each time it opens.
 * CloseButton slides panelMain out to x 900, returns panel4 to 0 and re-enables touch input.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PanelButtons : MonoBehaviour
{
    [SerializeField]
    private GameObject panelMain;
    [SerializeField]
    private GameObject panel4;
    [SerializeField]
    private Image[] g;

    private GameController myGameController;
    private AudioManager myAudioManager;
    private GameObject[] myIapButtonObjects;
    private IapShopButton[] myIapShopButtons;
    // Start is called before the first frame update
    void Start()
    {
        // Both arrays are built from the same lookup, so index i in each refers to the same
        // object, and their lengths are equal.
        myIapButtonObjects = GameObject.FindGameObjectsWithTag("IapButton");
        myIapShopButtons = new IapShopButton[myIapButtonObjects.Length];
        for (int i = 0; i < myIapButtonObjects.Length; i++)
        {
            myIapShopButtons[i] = myIapButtonObjects[i].GetComponent<IapShopButton>();
        }
        myGameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        myAudioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();
    }


    public void PowerUpButton(Image img)
    {
        panel4.transform.localPosition = new Vector3(-5, -181, 0);
        ReSetAllColor();
        img.color = new Color32(255, 255, 255, 255);
        myAudioManager.PlaySound("button");
    }
    public void EggButton(Image img)
    {
        panel4.transform.localPosition = new Vector3(-930, -181, 0);
        ReSetAllColor();
        img.color = new Color32(255, 255, 255, 255);
        myAudioManager.PlaySound("button");
    }
    public void ShopButton(Image img)
    {
        panel4.transform.localPosition = new Vector3(-1810, -181, 0);
        ReSetAllColor();
        img.color = new Color32(255, 255, 255, 255);
        myAudioManager.PlaySound("button");
        for(int i = 0; i<myIapButtonObjects.Length; i++)
        {
            // Each tile asks the Purchaser for its price here rather than at Start, so the label
            // reflects the Purchaser's string at the moment the tab opens.
            myIapShopButtons[i].IapShopButtonUpdate();
        }
    }
    private void ReSetAllColor()
    {
        for (int i = 0; i < g.Length; i++)
        {
            g[i].color = new Color32(0, 204, 195, 255);
        }
    }
    public void CloseButton()
    {
        ReSetAllColor();
        panelMain.transform.localPosition = new Vector3(900, 0, 0);
        panel4.transform.localPosition = new Vector3(0, -181, 0);
        // Indexes g directly, so g must hold at least one image or closing throws.
        g[0].color = new Color32(0, 204, 195, 255);
        myGameController.MyInputTouch(true);
        myAudioManager.PlaySound("button");
    }

}
