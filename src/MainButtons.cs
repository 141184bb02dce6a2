/*
 * Opens the shop. MainMenuButton moves shopMenu to its local origin, passes false to
 * GameController.MyInputTouch and plays the "button" sound. The close path in PanelButtons passes
 * true back.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MainButtons : MonoBehaviour
{
    [SerializeField]
    private GameObject shopMenu;
    private GameController myGameController;
    private AudioManager myAudioManager;
    // Start is called before the first frame update
    void Start()
    {
        myGameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        myAudioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();
    }

    
    public void MainMenuButton()
    {
        shopMenu.transform.localPosition = new Vector3(0, 0, 0);
        myGameController.MyInputTouch(false);
        myAudioManager.PlaySound("button");
    }
}
