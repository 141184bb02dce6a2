using UnityEngine;

/// <summary>
/// The hens' side of the game as the menus see it: bosses beaten, eggs per hen and an egg's worth.
/// </summary>
public class Enemy : MonoBehaviour
{
    [SerializeField]
    private int bossConta;

    public float eggPerHen;
    public float eggValue;

    public int GetBossConta()
    {
        return bossConta;
    }

    public void MyEggPerHen(float value)
    {
        eggPerHen = value;
    }

    /// <summary>
    /// Sets what one egg is worth in coins.
    /// </summary>
    public void MyEggValue(float value)
    {
        eggValue = value;
    }
}
