/*
 * Demo loop on the parent Effects component. After 0.333 s, it plays either a warp or an explosion
 * every 0.5–1 s at this object's local position. The explosion variant is 0–3, since integer Range
 * excludes 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effects9 : MonoBehaviour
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
            if (Random.value > .5f) _effects.TriggerWarp(_t.localPosition);
            else _effects.TriggerExplode(Random.Range(0, 4), _t.localPosition);
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));
        }
    }
}
