/*
 * Demo loop on the parent Effects component. After 0.333 s, it plays a heal effect every 0.5–1 s
 * at this object's local position, with a random true or false variant flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effects8 : MonoBehaviour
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
        yield return new WaitForSeconds(0.333f);
        while(true)
        {
            _effects.TriggerHeal(Random.value > .5f, _t.localPosition);
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));
        }

    }
}
