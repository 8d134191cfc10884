/*
 * Demo loop on the parent Effects component. After a third of a second, it plays an electric
 * effect every 0.5–1 s at this object's local position, and lightning as well on about half of
 * those passes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effects2 : MonoBehaviour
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
            if (UnityEngine.Random.value > .5f) _effects.TriggerLightning(_t.localPosition);
            _effects.TriggerElectric(_t.localPosition);
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));
        }

    }
}
