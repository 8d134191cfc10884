/*
 * Demo loop on the parent Effects component. After 0.333 s, it plays one of fire, earth, ice or
 * water every 0.5–1 s at this object's local position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effects7 : MonoBehaviour
{
    private Transform _t;
    private Effects _effects;

    private void Awake()
    {
        _t = transform;
        _effects = GetComponentInParent<Effects>();
    }

    private void Start()
    {
        StartCoroutine(Test());
    }

    IEnumerator Test()
    {
        yield return new WaitForSeconds(.333f);

        while(true)
        {
        // Range(0, 4) returns 0 to 3, so each element has a 25% chance.
        int r = Random.Range(0, 4);
if (r == 0) _effects.TriggerFire(_t.localPosition);
else if (r == 1) _effects.TriggerEarth(_t.localPosition);
else if (r == 2) _effects.TriggerIce(_t.localPosition);
else if (r == 3) _effects.TriggerWater(_t.localPosition);
yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));
        }


    }
}
