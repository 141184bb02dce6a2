using UnityEngine;

/// <summary>
/// A production object. Once enabled, every two seconds it pays value eggs at the Enemy's egg value
/// in coins.
/// </summary>
public class ObjectRevenue : MonoBehaviour
{
    public bool enableObject;
    public float value;

    private float timer;
    private GameController myGameController;
    private Enemy myEnemy;

    // Start is called before the first frame update
    void Start()
    {
        myGameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        myEnemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<Enemy>();
    }

    // Update is called once per frame
    void Update()
    {
        if (enableObject)
        {
            timer += Time.deltaTime;
            if (timer >= 2)
            {
                timer -= 2;
                myGameController.AumentaCoin(value * myEnemy.eggValue);
            }
        }
    }
}
