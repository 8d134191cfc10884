/*
 * Demo loop on the parent Effects component. After 0.333 s, it plays a random slash, claw or blood
 * splatter every 0.5–1 s at this object's local position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effects4 : MonoBehaviour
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
            // Integer Range excludes its maximum, so r is 0, 1 or 2 with equal odds. The slash
            // variant is likewise 0–2, and the claw flag is a coin flip.
            int r = Random.Range(0, 3);
            if (r == 0) _effects.TriggerSlash(Random.Range(0, 3), _t.localPosition);
            else if (r == 1) _effects.TriggerClaw(Random.value > .5f, _t.localPosition);
            else if (r == 2) _effects.TriggerSplatterBlood(_t.localPosition);

            yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1f));
        }

    }
}
