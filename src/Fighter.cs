using System.Collections;
using UnityEngine;

/// <summary>
/// What Player and Opponent share. Once started, it hits its foe once a second while both stand: a hit
/// adds its attack to the foe's damageTaken and calls BattleManager.Damaged, and a foe whose damage
/// reaches its hp is destroyed.
/// </summary>
public abstract class Fighter : MonoBehaviour
{
    public int hp;
    public int attackDamage;
    public int damageTaken = 0;

    protected abstract Fighter Foe();

    public void start()
    {
        StartCoroutine(Fight(Foe(), FindObjectOfType<BattleManager>()));
    }

    IEnumerator Fight(Fighter foe, BattleManager battleManager)
    {
        yield return new WaitForSeconds(1);
        while (foe != null)
        {
            foe.damageTaken += attackDamage;
            battleManager.Damaged();
            if (foe.damageTaken >= foe.hp)
            {
                Destroy(foe.gameObject);
            }
            yield return new WaitForSeconds(1);
        }
    }
}
