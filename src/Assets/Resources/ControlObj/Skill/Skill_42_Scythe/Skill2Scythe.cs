/*
 * Copies the inspector damage into both Vacham components on start.
 */
using UnityEngine;

public class Skill2Scythe : MonoBehaviour
{
    public int damage;
    public Vacham vacham1;
    public Vacham vacham2;

    void Start()
    {
        vacham1.damage = damage;
        vacham2.damage = damage;
    }
}
