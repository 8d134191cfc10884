/*
 * Demo loop on the parent Effects component. After 0.333 s, it plays either sparks or a consume
 * effect every 0.5–1 s at this object's local position, with even odds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effects5 : MonoBehaviour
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
            if (Random.value > .5f) _effects.TriggerSparks(_t.localPosition);
            else
            {
                // Nested coin flips give variants 0 and 1 a 25% chance each and variant 2 a 50%
                // chance.
                int r = Random.value > .5f ? Random.value > .5f ? 0 : 1 : 2;
                _effects.TriggerConsume(r, _t.localPosition);
            }
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));
        }

    }
}
