/*
 * Demo loop on the parent Effects component. After 0.333 s, it plays either a shield or a bubble
 * effect every 0.5–1 s at this object's local position, with even odds for each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effects3 : MonoBehaviour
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
            if (UnityEngine.Random.value > .5f) _effects.TriggerShield(_t.localPosition);
            else _effects.TriggerBubble(_t.localPosition);
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));
        }
    }
}
